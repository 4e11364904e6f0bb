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
}
