using UnityEngine;

/// <summary>
/// The player's choices and progress, kept in PlayerPrefs. Everything is read when the state is first
/// used; each Save*Data method writes its own group, and the prefs reach the disk on the next scene load.
/// </summary>
public class PlayerState
{
	private static PlayerState instance;

	public Language language;
	public bool isSoundOn;
	public Difficulty difficulty;
	/// <summary>
	/// How many gallery items are unlocked.
	/// </summary>
	public int galleryCompleted;
	/// <summary>
	/// The stage being played, from 0; its scene is "Stage" + (indexStage + 1).
	/// </summary>
	public int indexStage;

	public static PlayerState Instance {
		get {
			if (instance == null) {
				instance = new PlayerState();
			}
			return instance;
		}
	}

	private PlayerState() {
		LoadLanguageData();
		isSoundOn = PlayerPrefs.GetInt("IsSoundOn", 1) == 1;
		difficulty = (Difficulty)PlayerPrefs.GetInt("Difficulty", (int)Difficulty.NONE);
		galleryCompleted = PlayerPrefs.GetInt("GalleryCompleted", 0);
	}

	/// <summary>
	/// An unset language reads as English, which the opening scenes take as not chosen yet.
	/// </summary>
	public void LoadLanguageData() {
		language = (Language)PlayerPrefs.GetInt("Language", (int)Language.ENGLISH);
	}

	public void SaveLanguageData() {
		PlayerPrefs.SetInt("Language", (int)language);
	}

	public void SaveDifficultyData() {
		PlayerPrefs.SetInt("Difficulty", (int)difficulty);
	}

	public void SaveGalleryData() {
		PlayerPrefs.SetInt("GalleryCompleted", galleryCompleted);
	}
}
