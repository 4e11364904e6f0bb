/// <summary>
/// Localization keys that are picked by an enum value.
/// </summary>
public static class LocalizationKey
{
	/// <summary>
	/// One key per Difficulty value, in the enum's order.
	/// </summary>
	public static readonly string[] DIFFICULTY = { "DifficultyNone", "DifficultyEasy", "DifficultyNormal", "DifficultyHard" };
}
