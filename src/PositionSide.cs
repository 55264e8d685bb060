/// <summary>A side of a selectable, for the navigation setters and the selection events.</summary>
public enum PositionSide
{
	Up,
	Down,
	Left,
	Right,
}
