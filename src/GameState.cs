/// <summary>
/// Build-wide switches: the debug flags and the device kind.
/// </summary>
public class GameState
{
	private static GameState instance;

	/// <summary>
	/// Skips the stage number and name at the start of a stage.
	/// </summary>
	public bool isDebug;
	/// <summary>
	/// Keeps choices and progress in memory only: nothing is saved.
	/// </summary>
	public bool isDebugPlayerState;
	public DeviceType deviceType = DeviceType.HANDHELD;

	public static GameState Instance {
		get {
			if (instance == null) {
				instance = new GameState();
			}
			return instance;
		}
	}
}
