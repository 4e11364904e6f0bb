using System.Collections;
using UnityEngine;

/// <summary>
/// The first-run language picker: twelve buttons on the main camera, in four columns and three rows,
/// each a plane with its language's name written in that language and drawn with that script's font.
/// The buttons show at once; only the pressed one twitches.
/// </summary>
public class LanguageSettingInterface
{
	private const float BUTTON_DEPTH = 5.0f;

	/// <summary>
	/// Names in the Language enum's order, written in their own language.
	/// </summary>
	private static readonly string[] LANGUAGE_NAME = { "English", "Deutsch", "Nederlands", "Français", "Italiano", "Español", "Português (BR)", "Pусский", "日本語", "한국어", "中文 (简体)", "中文 (繁體)" };
	private static readonly string[] BUTTON_NAME = { "LanguageEnglish", "LanguageGerman", "LanguageDutch", "LanguageFrench", "LanguageItalian", "LanguageSpanish", "LanguageBrazilianPortuguese", "LanguageRussian", "LanguageJapanese", "LanguageKorean", "LanguageSimplifiedChinese", "LanguageTraditionalChinese" };

	private Transform[] buttonTransform = new Transform[LANGUAGE_NAME.Length];
	private int[] buttonInstanceID = new int[LANGUAGE_NAME.Length];
	private Vector3 buttonScale;

	public void CreateInterface() {
		Camera mainCamera = Camera.main;
		GameObject tempPlane = (GameObject)Resources.Load("Geometry/ModifiedPlane");
		buttonScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.18f, 0.08f, 1.0f);
		Vector3 textScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		for (int i = 0; i < LANGUAGE_NAME.Length; i++) {
			GameObject button = Object.Instantiate(tempPlane);
			button.name = BUTTON_NAME[i];
			button.GetComponent<Renderer>().material = (Material)Resources.Load("LanguageSetting/LanguageButton");
			buttonTransform[i] = button.transform;
			buttonTransform[i].parent = mainCamera.transform;
			// Columns at 0.2, 0.4, 0.6 and 0.8 of the width, rows at 0.7, 0.5 and 0.3 of the height,
			// in the enum's order.
			buttonTransform[i].localPosition = MultiresolutionUtility.CalculatePosition(BUTTON_DEPTH, new Vector2(0.2f * (i % 4 + 1), 0.7f - 0.2f * (i / 4)), mainCamera);
			buttonTransform[i].localRotation = Quaternion.identity;
			buttonTransform[i].localScale = buttonScale;
			button.layer = 5;
			// The collider fits the plane, so the whole button takes the touch.
			buttonInstanceID[i] = button.AddComponent<BoxCollider>().GetInstanceID();

			GameObject label = new GameObject(BUTTON_NAME[i] + "Text");
			TextMesh labelTextMesh = label.AddComponent<TextMesh>();
			if (i == (int)Language.RUSSIAN) {
				labelTextMesh.font = LocalizationManager.Instance.GetCyrillicFont();
			} else if (i >= (int)Language.JAPANESE) {
				labelTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
			} else {
				labelTextMesh.font = LocalizationManager.Instance.GetLatinFont();
			}
			labelTextMesh.anchor = TextAnchor.MiddleCenter;
			labelTextMesh.alignment = TextAlignment.Center;
			labelTextMesh.text = LANGUAGE_NAME[i];
			labelTextMesh.color = Color.white;
			label.GetComponent<Renderer>().material = labelTextMesh.font.material;
			Transform labelTransform = label.transform;
			labelTransform.parent = buttonTransform[i];
			// Just in front of the plane; the scale undoes the plane's so the text keeps the size of
			// the other interface texts.
			labelTransform.localPosition = new Vector3(0.0f, 0.0f, -0.1f);
			labelTransform.localRotation = Quaternion.identity;
			labelTransform.localScale = new Vector3(textScale.x / buttonScale.x, textScale.y / buttonScale.y, 1.0f);
			label.layer = 5;
		}
	}

	public int GetEnglishInstanceID() {
		return buttonInstanceID[(int)Language.ENGLISH];
	}

	public int GetGermanInstanceID() {
		return buttonInstanceID[(int)Language.GERMAN];
	}

	public int GetDutchInstanceID() {
		return buttonInstanceID[(int)Language.DUTCH];
	}

	public int GetFrenchInstanceID() {
		return buttonInstanceID[(int)Language.FRENCH];
	}

	public int GetItalianInstanceID() {
		return buttonInstanceID[(int)Language.ITALIAN];
	}

	public int GetSpanishInstanceID() {
		return buttonInstanceID[(int)Language.SPANISH];
	}

	public int GetBrazilianPortugueseInstanceID() {
		return buttonInstanceID[(int)Language.BRAZILIAN_PORTUGUESE];
	}

	public int GetRussianInstanceID() {
		return buttonInstanceID[(int)Language.RUSSIAN];
	}

	public int GetJapaneseInstanceID() {
		return buttonInstanceID[(int)Language.JAPANESE];
	}

	public int GetKoreanInstanceID() {
		return buttonInstanceID[(int)Language.KOREAN];
	}

	public int GetSimplifiedChineseInstanceID() {
		return buttonInstanceID[(int)Language.SIMPLIFIED_CHINESE];
	}

	public int GetTraditionalChineseInstanceID() {
		return buttonInstanceID[(int)Language.TRADITIONAL_CHINESE];
	}

	public IEnumerator TwitchEnglish() {
		return Twitch(Language.ENGLISH);
	}

	public IEnumerator TwitchGerman() {
		return Twitch(Language.GERMAN);
	}

	public IEnumerator TwitchDutch() {
		return Twitch(Language.DUTCH);
	}

	public IEnumerator TwitchFrench() {
		return Twitch(Language.FRENCH);
	}

	public IEnumerator TwitchItalian() {
		return Twitch(Language.ITALIAN);
	}

	public IEnumerator TwitchSpanish() {
		return Twitch(Language.SPANISH);
	}

	public IEnumerator TwitchBrazilianPortuguese() {
		return Twitch(Language.BRAZILIAN_PORTUGUESE);
	}

	public IEnumerator TwitchRussian() {
		return Twitch(Language.RUSSIAN);
	}

	public IEnumerator TwitchJapanese() {
		return Twitch(Language.JAPANESE);
	}

	public IEnumerator TwitchKorean() {
		return Twitch(Language.KOREAN);
	}

	public IEnumerator TwitchSimplifiedChinese() {
		return Twitch(Language.SIMPLIFIED_CHINESE);
	}

	public IEnumerator TwitchTraditionalChinese() {
		return Twitch(Language.TRADITIONAL_CHINESE);
	}

	private IEnumerator Twitch(Language language) {
		return InterfaceUtility.Twitch(buttonTransform[(int)language], buttonScale);
	}
}
