/// <summary>
/// How the hero is steered on a touch screen: the four arrow buttons, or a joystick dragged from a touch.
/// </summary>
public enum ControlType
{
	DIRECTIONAL_PAD,
	JOYSTICK
}
