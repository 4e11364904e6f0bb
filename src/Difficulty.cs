/// <summary>
/// Game difficulty. NONE means not chosen yet; arrays are indexed by these values.
/// </summary>
public enum Difficulty
{
	NONE,
	EASY,
	NORMAL,
	HARD
}
