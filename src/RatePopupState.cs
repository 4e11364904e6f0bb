using UnityEngine;

/// <summary>
/// When the rate popup shows: on the stage popupIndexStage, until it is done. Kept in PlayerPrefs.
/// </summary>
public class RatePopupState
{
	private const int FIRST_POPUP_INDEX_STAGE = 4;

	private static RatePopupState instance;

	public bool isRatePopupDone;
	public int popupIndexStage;

	public static RatePopupState Instance {
		get {
			if (instance == null) {
				instance = new RatePopupState();
			}
			return instance;
		}
	}

	private RatePopupState() {
		isRatePopupDone = PlayerPrefs.GetInt("IsRatePopupDone", 0) == 1;
		popupIndexStage = PlayerPrefs.GetInt("PopupIndexStage", FIRST_POPUP_INDEX_STAGE);
	}

	public void SaveRatePopupData() {
		PlayerPrefs.SetInt("IsRatePopupDone", isRatePopupDone ? 1 : 0);
		PlayerPrefs.SetInt("PopupIndexStage", popupIndexStage);
	}
}
