// Stand-in for the game's analytics reports (not an analytics service): there is no analytics
// service here, so each report prints itself.
using UnityEngine;

public class AnalyticsManager
{
	private static AnalyticsManager instance;

	public static AnalyticsManager Instance {
		get {
			if (instance == null) {
				instance = new AnalyticsManager();
			}
			return instance;
		}
	}

	public void SendStartAttemptAnalytics() {
		Engine.Print("analytics start attempt stage " + (PlayerState.Instance.indexStage + 1) + ", attempt " + AnalyticsState.Instance.attemptCount);
	}

	public void SendFailedAttemptAnalytics() {
		Engine.Print("analytics failed attempt stage " + (PlayerState.Instance.indexStage + 1));
	}

	public void SendDeathShatteringPhaseAnalytics() {
		Engine.Print("analytics death stage " + (PlayerState.Instance.indexStage + 1));
	}

	public void SendStageCompletionAnalytics() {
		Engine.Print("analytics completion stage " + (PlayerState.Instance.indexStage + 1) + ", attempt " + AnalyticsState.Instance.attemptCount);
	}
}
