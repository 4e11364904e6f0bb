/// <summary>
/// What is being played: the stages alone, a race on one device, or a race online.
/// </summary>
public enum GameMode
{
	SINGLE_PLAYER,
	LOCAL_SPEEDRACE,
	ONLINE_SPEEDRACE
}
