/// <summary>
/// The second story's music: Story1Music with the clip Resources/Music/Story2.
/// </summary>
public class Story2Music : Story1Music
{
	public Story2Music() : base("Music/Story2") {
	}
}
