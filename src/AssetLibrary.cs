/// <summary>
/// Resource paths of art picked by an index.
/// </summary>
public static class AssetLibrary
{
	/// <summary>
	/// Gallery artworks, one per gallery item: the first story, one for each pair of stages, then the
	/// second story.
	/// </summary>
	public static readonly string[] GALLERY = {
		"Gallery/Gallery01", "Gallery/Gallery02", "Gallery/Gallery03", "Gallery/Gallery04",
		"Gallery/Gallery05", "Gallery/Gallery06", "Gallery/Gallery07", "Gallery/Gallery08",
		"Gallery/Gallery09", "Gallery/Gallery10", "Gallery/Gallery11"
	};

	/// <summary>
	/// Help images per stage, one per help part of StageSettingConfig; null for a stage without help.
	/// </summary>
	public static readonly string[][] HELP = {
		new string[] { "Help/Help1-1", "Help/Help1-2" }, new string[] { "Help/Help2-1" }, null, new string[] { "Help/Help4-1" },
		null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null
	};
}
