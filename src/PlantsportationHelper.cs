using System.Collections;

/// <summary>
/// The hint on the stage where the action button first shows: once help is closed, a line beside
/// the button tells how to pick a block.
/// </summary>
public class PlantsportationHelper
{
	private const float HELPER_DELAY = 0.5f;
	private const float HELPER_DURATION = 4.0f;

	private string helperText;

	public void CreateHelper() {
		helperText = LocalizationManager.Instance.GetText("GameplayPlantsportationTargetHelper");
	}

	public IEnumerator ShowPlantsportationTargetHelper() {
		yield return GameplayState.Instance.gameplayInterface.ShowHideAdditionalHelp(HELPER_DELAY, HELPER_DURATION, helperText);
	}
}
