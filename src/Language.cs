/// <summary>
/// The languages the game is translated to. English doubles as the unset language.
/// </summary>
public enum Language
{
	ENGLISH,
	GERMAN,
	DUTCH,
	FRENCH,
	ITALIAN,
	SPANISH,
	BRAZILIAN_PORTUGUESE,
	RUSSIAN,
	JAPANESE,
	KOREAN,
	SIMPLIFIED_CHINESE,
	TRADITIONAL_CHINESE
}
