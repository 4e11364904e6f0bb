using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Texts and fonts of the selected language. Each language's texts are one file under
/// Resources/Localization (key, tab, text a line); a language without its own file reads English.
/// </summary>
public class LocalizationManager
{
	private static LocalizationManager instance;

	private Language selectedLanguage;
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	public static LocalizationManager Instance {
		get {
			if (instance == null) {
				instance = new LocalizationManager();
				instance.SetLanguage(PlayerState.Instance.language);
			}
			return instance;
		}
	}

	public void SetLanguage(Language language) {
		selectedLanguage = language;
		TextAsset textAsset = (TextAsset)Resources.Load("Localization/" + language);
		if (textAsset == null) {
			textAsset = (TextAsset)Resources.Load("Localization/" + Language.ENGLISH);
		}
		texts.Clear();
		StringReader reader = new StringReader(textAsset.text);
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
			int tab = line.IndexOf('\t');
			if (tab > 0) {
				// "\n" in a text stands for a line break.
				texts[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
			}
		}
	}

	/// <summary>
	/// A key without a text reads as the key itself.
	/// </summary>
	public string GetText(string key) {
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	/// <summary>
	/// The font that draws the selected language's script.
	/// </summary>
	public Font GetSelectedLanguageFont() {
		if (selectedLanguage == Language.RUSSIAN) {
			return GetCyrillicFont();
		} else if (selectedLanguage >= Language.JAPANESE) {
			return GetLogographicFont();
		}
		return GetLatinFont();
	}

	public Font GetLatinFont() {
		return (Font)Resources.Load("Font/Latin");
	}

	public Font GetCyrillicFont() {
		return (Font)Resources.Load("Font/Cyrillic");
	}

	public Font GetLogographicFont() {
		return (Font)Resources.Load("Font/Logographic");
	}
}
