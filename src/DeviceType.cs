/// <summary>
/// The kind of device the game runs on; the interface sizes its buttons by it.
/// </summary>
public enum DeviceType
{
	HANDHELD
}
