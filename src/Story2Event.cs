/// <summary>
/// The events of the second story, in the order of the rows of Config/Story2EventConfig.
/// </summary>
public enum Story2Event
{
	BELL,
	SHOCK,
	LOOK_BEHIND,
	FEAR,
	ALERT,
	CURIOUS,
	DESPAIR,
	WHISPER,
	CALL,
	SCENE_END
}
