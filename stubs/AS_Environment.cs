// Stand-in for the sniper kit's environment that AS_SniperKit holds. Nothing in src/ reads a
// member of it, so it has none.

/// <summary>
/// The sniper kit's environment settings.
/// </summary>
public class AS_Environment
{
}
