using UnityEngine;

/// <summary>
/// The player's choices and progress, kept in PlayerPrefs. Everything is read when the state is first
/// used; each Save*Data method writes its own group, and the prefs reach the disk on the next scene load.
/// </summary>
public class PlayerState
{
	/// <summary>
	/// Stages in the game, and the most challenges a stage has (StageSettingConfig).
	/// </summary>
	private const int STAGE_COUNT = 20;
	private const int MAX_CHALLENGE_COUNT = 3;

	private static PlayerState instance;

	public Language language;
	public bool isMusicOn;
	public bool isSoundOn;
	public Difficulty difficulty;
	public ControlType controlType;
	/// <summary>
	/// How many gallery items are unlocked.
	/// </summary>
	public int galleryCompleted;
	/// <summary>
	/// How many stages are cleared: stage i is open while i is at most this.
	/// </summary>
	public int stageCompleted;
	/// <summary>
	/// How many help parts were shown, counted over the stages in order.
	/// </summary>
	public int helpCompleted;
	/// <summary>
	/// The stage being played, from 0; its scene is "Stage" + (indexStage + 1).
	/// </summary>
	public int indexStage;
	/// <summary>
	/// The mode being played; not saved.
	/// </summary>
	public GameMode gameMode;
	/// <summary>
	/// Per stage: the best score and the difficulty it was made on, the challenges completed.
	/// </summary>
	public int[] stageScore = new int[STAGE_COUNT];
	public Difficulty[] stageDifficultyCompleted = new Difficulty[STAGE_COUNT];
	public int[] challengeCompleted = new int[STAGE_COUNT];
	public bool[][] isChallengeCompleted = new bool[STAGE_COUNT][];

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
		isMusicOn = PlayerPrefs.GetInt("IsMusicOn", 1) == 1;
		isSoundOn = PlayerPrefs.GetInt("IsSoundOn", 1) == 1;
		difficulty = (Difficulty)PlayerPrefs.GetInt("Difficulty", (int)Difficulty.NONE);
		controlType = (ControlType)PlayerPrefs.GetInt("ControlType", (int)ControlType.DIRECTIONAL_PAD);
		galleryCompleted = PlayerPrefs.GetInt("GalleryCompleted", 0);
		stageCompleted = PlayerPrefs.GetInt("StageCompleted", 0);
		helpCompleted = PlayerPrefs.GetInt("HelpCompleted", 0);
		for (int i = 0; i < STAGE_COUNT; i++) {
			stageScore[i] = PlayerPrefs.GetInt("StageScore" + i, 0);
			stageDifficultyCompleted[i] = (Difficulty)PlayerPrefs.GetInt("StageDifficultyCompleted" + i, (int)Difficulty.NONE);
			challengeCompleted[i] = PlayerPrefs.GetInt("ChallengeCompleted" + i, 0);
			isChallengeCompleted[i] = new bool[MAX_CHALLENGE_COUNT];
			for (int j = 0; j < MAX_CHALLENGE_COUNT; j++) {
				isChallengeCompleted[i][j] = PlayerPrefs.GetInt("IsChallengeCompleted" + i + "-" + j, 0) == 1;
			}
		}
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

	/// <summary>
	/// The choices the menu's options change.
	/// </summary>
	public void SaveMenuData() {
		SaveLanguageData();
		PlayerPrefs.SetInt("IsMusicOn", isMusicOn ? 1 : 0);
		PlayerPrefs.SetInt("IsSoundOn", isSoundOn ? 1 : 0);
		SaveDifficultyData();
		PlayerPrefs.SetInt("ControlType", (int)controlType);
	}

	/// <summary>
	/// Progress, scores and challenges after a single player stage.
	/// </summary>
	public void SaveSinglePlayerGameplayData() {
		PlayerPrefs.SetInt("StageCompleted", stageCompleted);
		PlayerPrefs.SetInt("HelpCompleted", helpCompleted);
		for (int i = 0; i < STAGE_COUNT; i++) {
			PlayerPrefs.SetInt("StageScore" + i, stageScore[i]);
			PlayerPrefs.SetInt("StageDifficultyCompleted" + i, (int)stageDifficultyCompleted[i]);
			PlayerPrefs.SetInt("ChallengeCompleted" + i, challengeCompleted[i]);
			for (int j = 0; j < MAX_CHALLENGE_COUNT; j++) {
				PlayerPrefs.SetInt("IsChallengeCompleted" + i + "-" + j, isChallengeCompleted[i][j] ? 1 : 0);
			}
		}
	}

	/// <summary>
	/// A race changes only the help shown.
	/// </summary>
	public void SaveLocalSpeedraceGameplayData() {
		PlayerPrefs.SetInt("HelpCompleted", helpCompleted);
	}

	public void SaveOnlineSpeedraceGameplayData() {
		PlayerPrefs.SetInt("HelpCompleted", helpCompleted);
	}
}
