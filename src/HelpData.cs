using System.Collections.Generic;

/// <summary>
/// One stage's help: its parts (pages), each a title and an info text, as localization keys.
/// </summary>
public class HelpData
{
	private List<string> titleKey = new List<string>();
	private List<string> infoKey = new List<string>();

	public void AddPart(string title, string info) {
		titleKey.Add(title);
		infoKey.Add(info);
	}

	public int GetPartCount() {
		return titleKey.Count;
	}

	public string GetHelpTitle(int part) {
		return LocalizationManager.Instance.GetText(titleKey[part]);
	}

	public string GetHelpInfo(int part) {
		return LocalizationManager.Instance.GetText(infoKey[part]);
	}
}
