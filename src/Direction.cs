/// <summary>
/// Grid directions: NORTH is +z and EAST is +x; the diagonals come from the joystick.
/// </summary>
public enum Direction
{
	NORTH,
	EAST,
	SOUTH,
	WEST,
	NORTH_EAST,
	SOUTH_EAST,
	SOUTH_WEST,
	NORTH_WEST
}
