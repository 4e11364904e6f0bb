/// <summary>
/// The second story's interface: Story1Interface's skip button and subtitles, with the texts
/// "Story2SubtitleN" and the times of Config/Story2SubtitleConfig.
/// </summary>
public class Story2Interface : Story1Interface
{
	public Story2Interface() : base("Story2") {
	}
}
