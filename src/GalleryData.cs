/// <summary>
/// The gallery items that are stories, as the menu's gallery index of each: the first story opens the
/// gallery, the second closes it (items 1 to 9 between are the stages' artworks).
/// </summary>
public enum GalleryData
{
	STORY_1 = 0,
	STORY_2 = 10
}
