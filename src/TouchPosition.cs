/// <summary>
/// Nine named screen positions, numbered 0 to 8 in order.
/// </summary>
public enum TouchPosition{
	Top = 0,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight,
}
