using UnityEngine;

/// <summary>
/// What the analytics reports need across runs, kept in PlayerPrefs. A new player is one whose
/// first difficulty choice was recorded: only those players' attempts are reported.
/// </summary>
public class AnalyticsState
{
	private static AnalyticsState instance;

	public Difficulty firstSelectedDifficulty;
	public bool isNewPlayerAnalytics;
	/// <summary>
	/// Attempts at the furthest stage since the last one was cleared.
	/// </summary>
	public int attemptCount;

	public static AnalyticsState Instance {
		get {
			if (instance == null) {
				instance = new AnalyticsState();
			}
			return instance;
		}
	}

	private AnalyticsState() {
		isNewPlayerAnalytics = PlayerPrefs.HasKey("FirstSelectedDifficulty");
		firstSelectedDifficulty = (Difficulty)PlayerPrefs.GetInt("FirstSelectedDifficulty", (int)Difficulty.NONE);
		attemptCount = PlayerPrefs.GetInt("AttemptCount", 0);
	}

	public void SaveFirstSelectedDifficultyData() {
		PlayerPrefs.SetInt("FirstSelectedDifficulty", (int)firstSelectedDifficulty);
		isNewPlayerAnalytics = true;
	}

	public void SaveStageAttemptData() {
		PlayerPrefs.SetInt("AttemptCount", attemptCount);
	}
}
