/// <summary>
/// Shadow map quality of the graphics options.
/// </summary>
public enum ShadowResolution
{
	HIGH,
	MEDIUM,
	LOW
}
