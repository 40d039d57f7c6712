// Stand-in for the waypoint mover that walks terrorists and civilians along their paths. It walks
// no path here; Stop halts it by switching it off.
using UnityEngine;

/// <summary>
/// Moves its object along a path until stopped.
/// </summary>
public class hoMove : MonoBehaviour
{
    /// <summary>
    /// Halts the movement for good.
    /// </summary>
    public void Stop()
    {
        enabled = false;
    }
}
