/*
 * Shows native mobile dialogs through one lazily created shared instance: a rate prompt whose
 * answer updates and saves the shared rate-prompt state, and an exit confirmation that quits the
 * application on Yes. After either dialog closes, its handler hides the navigation UI again.
 */
using UnityEngine;

public class PopupManager {
	
	/// <summary>
	/// Added to popupIndexStage on each "Ask me later" answer, so a value of 3 becomes 5.
	/// </summary>
	private const int INTERVAL_RATE_STAGE = 2;
	
	private const string androidAppUrl = "https://play.google.com/store/apps/details?id=com.galledex.almightree";
	private static PopupManager instance = null;
	/// <summary>
	/// Set true when the exit dialog is built, and cleared only when the player answers No.
	/// </summary>
	public bool isPopUpCreated = false;
	
	public PopupManager () {
		
	}
	
	public static PopupManager Instance {
		get {
			// Created on first access, and every later call returns that same object.
			if(instance==null) {
				instance = new PopupManager();
			}
			
			return instance;
		}
	}
	
	public void CreateRatePopup() {
		MobileNativeRateUs rate = new MobileNativeRateUs( "Enjoying our game?","Please put some stars for our game. Your support will favor us greatly.","Rate now","Ask me later","No, thanks" );
		rate.SetAndroidAppUrl (androidAppUrl);
		// subscribe on dialog close event
		rate.OnComplete += delegate (MNDialogResult result) {			
			switch(result) {
				case MNDialogResult.RATED:				
					RatePopupState.Instance.isRatePopupDone = true;
					new MobileNativeMessage( "Special note from the developer","Thank you for your stars! :)");
				break;
				case MNDialogResult.REMIND:
					RatePopupState.Instance.popupIndexStage = RatePopupState.Instance.popupIndexStage + INTERVAL_RATE_STAGE;
				break;
				case MNDialogResult.DECLINED:				
					RatePopupState.Instance.isRatePopupDone = true;
				break;
			}
			
			// Runs for any result, including ones the switch ignores, so the state is written
			// whenever the dialog closes.
			RatePopupState.Instance.SaveRatePopupData();
			ImmersiveModeAndroid.DisableNavUI();
		};
		
		rate.Start();
	}
	
	public void CreateExitPopup() {
		MobileNativeDialog dialog = new MobileNativeDialog ("Application Exit", "Are you sure you want to exit?", "Yes", "No");
		dialog.OnComplete += delegate (MNDialogResult result) {
			switch(result) {
			case MNDialogResult.YES:
				Application.Quit();
				break;
			case MNDialogResult.NO:
				isPopUpCreated = false;
				ImmersiveModeAndroid.DisableNavUI();
				break;
			}
			ImmersiveModeAndroid.DisableNavUI();
		};
		isPopUpCreated = true;
	}
}
