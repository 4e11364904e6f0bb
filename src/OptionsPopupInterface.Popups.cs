/*
 * Fades the options screen's popups in and out. Each Show coroutine first sets isPopupCreated and
 * activates its objects. It then whitens the text of the setting stored in PlayerState or
 * GraphicsState, raises every listed material's alpha over a time-driven loop and pins it at 1.
 * Each Hide coroutine runs the reverse fade, pins alpha at 0, deactivates the same objects and
 * only then clears isPopupCreated. All fades use the shared tempColor field as scratch space to
 * copy a material color, change its alpha and write it back, while the getters hand out stored
 * instance ID integers without changing anything.
 */
using UnityEngine;
using System.Collections;

public partial class OptionsPopupInterface : MonoBehaviour {

	/*=========================
	GETTERS
	==========================*/
	
	public int GetMusicOnInstanceID() {
		// These getters only return the stored instance ID fields; no method in this file assigns
		// them, so each returns whatever the field holds at the moment of the call.
		return (musicOnInstanceID);
	}
	
	public int GetMusicOffInstanceID() {
		return (musicOffInstanceID);
	}
	
	public int GetSoundOnInstanceID() {
		return (soundOnInstanceID);
	}
	
	public int GetSoundOffInstanceID() {
		return (soundOffInstanceID);
	}
	
	public int GetDifficultyEasyInstanceID() {
		return (difficultyEasyInstanceID);
	}
	
	public int GetDifficultyNormalInstanceID() {
		return (difficultyNormalInstanceID);
	}
	
	public int GetDifficultyHardInstanceID() {
		return (difficultyHardInstanceID);
	}
	
	public int GetBloomOnInstanceID() {
		// The bloom, crease shading, shadow resolution, ambient occlusion, default and apply
		// getters leave the graphics prefix out of the method name but read the graphics-prefixed
		// fields.
		return (graphicsBloomOnInstanceID);
	}
	
	public int GetBloomOffInstanceID() {
		return (graphicsBloomOffInstanceID);
	}
	
	public int GetCreaseShadingOnInstanceID() {
		return (graphicsCreaseShadingOnInstanceID);
	}
	
	public int GetCreaseShadingOffInstanceID() {
		return (graphicsCreaseShadingOffInstanceID);
	}
	
	public int GetShadowResolutionHighInstanceID() {
		return (graphicsShadowResolutionHighInstanceID);
	}
	
	public int GetShadowResolutionMediumInstanceID() {
		return (graphicsShadowResolutionMediumInstanceID);
	}
	
	public int GetShadowResolutionLowInstanceID() {
		return (graphicsShadowResolutionLowInstanceID);
	}
	
	public int GetAmbientOcclusionOnInstanceID() {
		return (graphicsAmbientOcclusionOnInstanceID);
	}
	
	public int GetAmbientOcclusionOffInstanceID() {
		return (graphicsAmbientOcclusionOffInstanceID);
	}
	
	public int GetGraphicsDefaultInstanceID() {
		return (graphicsDefaultInstanceID);
	}
	
	public int GetGraphicsApplyInstanceID() {
		return (graphicsApplyInstanceID);
	}
	
	public int GetControlsDirectionalPadInstanceID() {
		return (controlsDirectionalPadInstanceID);
	}
	
	public int GetControlsJoystickInstanceID() {
		return (controlsJoystickInstanceID);
	}
	
	public int GetLanguageEnglishInstanceID() {
		return (languageEnglishInstanceID);
	}
	
	public int GetLanguageGermanInstanceID() {
		return (languageGermanInstanceID);
	}
	
	public int GetLanguageDutchInstanceID() {
		return (languageDutchInstanceID);
	}
	
	public int GetLanguageFrenchInstanceID() {
		return (languageFrenchInstanceID);
	}
	
	public int GetLanguageItalianInstanceID() {
		return (languageItalianInstanceID);
	}
	
	public int GetLanguageSpanishInstanceID() {
		return (languageSpanishInstanceID);
	}
	
	public int GetLanguageBrazilianPortugueseInstanceID() {
		return (languageBrazilianPortugueseInstanceID);
	}
	
	public int GetLanguageRussianInstanceID() {
		return (languageRussianInstanceID);
	}
	
	public int GetLanguageJapaneseInstanceID() {
		return (languageJapaneseInstanceID);
	}
	
	public int GetLanguageKoreanInstanceID() {
		return (languageKoreanInstanceID);
	}
	
	public int GetLanguageSimplifiedChineseInstanceID() {
		return (languageSimplifiedChineseInstanceID);
	}
	
	public int GetLanguageTraditionalChineseInstanceID() {
		return (languageTraditionalChineseInstanceID);
	}
	

	/*=========================
	PUBLIC FUNCTIONS
	==========================*/
	
	public IEnumerator ShowMusicPopup() {
		
		// Set before anything is shown so the flag already reads true during the whole fade-in;
		// only the matching Hide coroutine clears it again, after its fade-out has finished.
		isPopupCreated = true;
		
		// The objects are activated before the fade starts, because inactive objects are not
		// rendered and the alpha changes made by the loop would not be seen.
		musicTitle.SetActive(true);
		musicOn.SetActive(true);
		musicOff.SetActive(true);
		
		// Only the text of the current choice is set to white; the other option's text color is
		// not touched here and keeps whatever color it already had.
		if (PlayerState.Instance.isMusicOn == true) {
			musicOnTextMesh.color = Color.white;
		} else {
			musicOffTextMesh.color = Color.white;
		}
		
		// i is fade progress from 0 toward 1, not a frame count: after each wait of 0.01 s it
		// grows by Time.deltaTime times 2.5. At 60 frames per second, with each wait lasting one
		// frame, that is about 0.0417 per pass, so the fade takes about 24 passes or roughly 0.4
		// s. At 30 frames per second it takes about 12 passes for the same time.
		for (float i = 0.0f; i < 1.0f; ) {
			
			// Material.color returns a Color struct, so the alpha is changed on the copy held in
			// tempColor and the whole color is assigned back; setting .a on the getter's result
			// directly would not compile.
			tempColor = musicTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			musicTitleMaterial.color = tempColor;
			
			tempColor = musicOnMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			musicOnMaterial.color = tempColor;
			
			tempColor = musicOffMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			musicOffMaterial.color = tempColor;
			
			// Because the wait comes before the increment, the first pass always writes the value
			// for progress 0 and each pass uses i before it is advanced.
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// The last value written inside the loop came from an i below 1, so these steps pin every
		// material to fully opaque; without them the popup could stay slightly translucent.
		tempColor = musicTitleMaterial.color;
		tempColor.a = 1.0f;
		musicTitleMaterial.color = tempColor;
		
		tempColor = musicOnMaterial.color;
		tempColor.a = 1.0f;
		musicOnMaterial.color = tempColor;
		
		tempColor = musicOffMaterial.color;
		tempColor.a = 1.0f;
		musicOffMaterial.color = tempColor;
	}//end function
	
	/// <summary>
	/// Reverse of ShowMusicPopup: the fade always starts at progress 0 with 1.0 as its start value,
	/// whatever alpha the materials have right now, and advances at the same Time.deltaTime times
	/// 2.5 per pass.
	/// </summary>
	public IEnumerator HideMusicPopup() {
		
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = musicTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			musicTitleMaterial.color = tempColor;
			
			tempColor = musicOnMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			musicOnMaterial.color = tempColor;
			
			tempColor = musicOffMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			musicOffMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins alpha at exactly 0, since the last in-loop value came from an i below 1.
		tempColor = musicTitleMaterial.color;
		tempColor.a = 0.0f;
		musicTitleMaterial.color = tempColor;
		
		tempColor = musicOnMaterial.color;
		tempColor.a = 0.0f;
		musicOnMaterial.color = tempColor;
		
		tempColor = musicOffMaterial.color;
		tempColor.a = 0.0f;
		musicOffMaterial.color = tempColor;
		
		// Deactivation comes only after alpha reaches 0, so the objects vanish while already
		// transparent; the zero alpha stays on the materials until the next Show coroutine writes
		// them.
		musicTitle.SetActive(false);
		musicOn.SetActive(false);
		musicOff.SetActive(false);
		
		// Cleared last, so the flag stays true for the whole fade-out and only drops once all
		// three objects are inactive.
		isPopupCreated = false;
	}//end function
		
	/// <summary>
	/// Same sequence as ShowMusicPopup, applied to the sound title and its two options.
	/// </summary>
	public IEnumerator ShowSoundPopup() {
		
		isPopupCreated = true;
		
		soundTitle.SetActive(true);
		soundOn.SetActive(true);
		soundOff.SetActive(true);
		
		// A false isSoundOn whitens the Off text; whichever option is not chosen keeps its
		// previous text color.
		if (PlayerState.Instance.isSoundOn == true) {
			soundOnTextMesh.color = Color.white;
		} else {
			soundOffTextMesh.color = Color.white;
		}
		
		// Same progress step as every other popup here, so this fade also lasts about 0.4 s at 60
		// frames per second when each wait spans one frame.
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = soundTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			soundTitleMaterial.color = tempColor;
			
			tempColor = soundOnMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			soundOnMaterial.color = tempColor;
			
			tempColor = soundOffMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			soundOffMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Forces full opacity after the loop, since the final in-loop value used an i below 1.
		tempColor = soundTitleMaterial.color;
		tempColor.a = 1.0f;
		soundTitleMaterial.color = tempColor;
		
		tempColor = soundOnMaterial.color;
		tempColor.a = 1.0f;
		soundOnMaterial.color = tempColor;
		
		tempColor = soundOffMaterial.color;
		tempColor.a = 1.0f;
		soundOffMaterial.color = tempColor;
	}//end function
	
	/// <summary>
	/// Fades the three sound materials from a start value of 1 regardless of their current alpha,
	/// then pins them at 0 before deactivating.
	/// </summary>
	public IEnumerator HideSoundPopup() {
		
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = soundTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			soundTitleMaterial.color = tempColor;
			
			tempColor = soundOnMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			soundOnMaterial.color = tempColor;
			
			tempColor = soundOffMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			soundOffMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		tempColor = soundTitleMaterial.color;
		tempColor.a = 0.0f;
		soundTitleMaterial.color = tempColor;
		
		tempColor = soundOnMaterial.color;
		tempColor.a = 0.0f;
		soundOnMaterial.color = tempColor;
		
		tempColor = soundOffMaterial.color;
		tempColor.a = 0.0f;
		soundOffMaterial.color = tempColor;
		
		// The same three objects activated in ShowSoundPopup are deactivated here, after they are
		// fully transparent.
		soundTitle.SetActive(false);
		soundOn.SetActive(false);
		soundOff.SetActive(false);
		
		// Cleared only after the fade and deactivation, mirroring where ShowSoundPopup sets it.
		isPopupCreated = false;
	}//end function
	
	/// <summary>
	/// Four objects instead of three: a title and one entry each for easy, normal and hard
	/// difficulty.
	/// </summary>
	public IEnumerator ShowDifficultyPopup() {
		
		isPopupCreated = true;
		
		difficultyTitle.SetActive(true);
		difficultyEasy.SetActive(true);
		difficultyNormal.SetActive(true);
		difficultyHard.SetActive(true);
		
		// The branches compare against EASY, NORMAL and HARD in turn; if the stored difficulty is
		// any other value, no option text is whitened and all three keep their previous colors.
		if (PlayerState.Instance.difficulty == Difficulty.EASY) {
			difficultyEasyTextMesh.color = Color.white;
		} else if (PlayerState.Instance.difficulty == Difficulty.NORMAL) {
			difficultyNormalTextMesh.color = Color.white;
		} else if (PlayerState.Instance.difficulty == Difficulty.HARD) {
			difficultyHardTextMesh.color = Color.white;
		}
		
		// All four materials take their alpha from the same i in each pass, so the title and
		// options fade together.
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = difficultyTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			difficultyTitleMaterial.color = tempColor;
			
			tempColor = difficultyEasyMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			difficultyEasyMaterial.color = tempColor;
			
			tempColor = difficultyNormalMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			difficultyNormalMaterial.color = tempColor;
			
			tempColor = difficultyHardMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			difficultyHardMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins all four materials at full opacity because the loop stops before i reaches 1.
		tempColor = difficultyTitleMaterial.color;
		tempColor.a = 1.0f;
		difficultyTitleMaterial.color = tempColor;
		
		tempColor = difficultyEasyMaterial.color;
		tempColor.a = 1.0f;
		difficultyEasyMaterial.color = tempColor;
		
		tempColor = difficultyNormalMaterial.color;
		tempColor.a = 1.0f;
		difficultyNormalMaterial.color = tempColor;
		
		tempColor = difficultyHardMaterial.color;
		tempColor.a = 1.0f;
		difficultyHardMaterial.color = tempColor;
	}//end function
	
	/// <summary>
	/// Fades the four difficulty materials from a start value of 1 at the shared rate, whatever
	/// alpha they currently hold.
	/// </summary>
	public IEnumerator HideDifficultyPopup() {
		
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = difficultyTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			difficultyTitleMaterial.color = tempColor;
			
			tempColor = difficultyEasyMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			difficultyEasyMaterial.color = tempColor;
			
			tempColor = difficultyNormalMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			difficultyNormalMaterial.color = tempColor;
			
			tempColor = difficultyHardMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			difficultyHardMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins all four at exactly 0 before the objects are deactivated below.
		tempColor = difficultyTitleMaterial.color;
		tempColor.a = 0.0f;
		difficultyTitleMaterial.color = tempColor;
		
		tempColor = difficultyEasyMaterial.color;
		tempColor.a = 0.0f;
		difficultyEasyMaterial.color = tempColor;
		
		tempColor = difficultyNormalMaterial.color;
		tempColor.a = 0.0f;
		difficultyNormalMaterial.color = tempColor;
		
		tempColor = difficultyHardMaterial.color;
		tempColor.a = 0.0f;
		difficultyHardMaterial.color = tempColor;
		
		// Deactivates exactly the four objects ShowDifficultyPopup activated, only after their
		// materials are transparent.
		difficultyTitle.SetActive(false);
		difficultyEasy.SetActive(false);
		difficultyNormal.SetActive(false);
		difficultyHard.SetActive(false);
		
		// Cleared last so the flag covers the whole fade-out.
		isPopupCreated = false;
	}//end function
	
	/// <summary>
	/// The largest popup, with sixteen objects: a main title, four section titles, nine option
	/// entries across bloom, crease shading, shadow resolution and ambient occlusion, plus the
	/// default and apply entries.
	/// </summary>
	public IEnumerator ShowGraphicsPopup() {
		
		isPopupCreated = true;
		
		// Nothing yields between these calls, so all sixteen objects become active in the same
		// frame before the fade starts.
		graphicsTitle.SetActive(true);
		graphicsBloomTitle.SetActive(true);
		graphicsBloomOn.SetActive(true);
		graphicsBloomOff.SetActive(true);
		graphicsCreaseShadingTitle.SetActive(true);
		graphicsCreaseShadingOn.SetActive(true);
		graphicsCreaseShadingOff.SetActive(true);
		graphicsShadowResolutionTitle.SetActive(true);
		graphicsShadowResolutionHigh.SetActive(true);
		graphicsShadowResolutionMedium.SetActive(true);
		graphicsShadowResolutionLow.SetActive(true);
        graphicsAmbientOcclusionTitle.SetActive(true);
		graphicsAmbientOcclusionOn.SetActive(true);
		graphicsAmbientOcclusionOff.SetActive(true);
        graphicsDefault.SetActive(true);
		graphicsApply.SetActive(true);
		
		// Unlike the other popups, each graphics group sets every option's text color: white for
		// the stored choice and a 50 percent grey for the rest. The three-argument Color
		// constructor leaves alpha at 1, so unchosen text is dimmed but not faded.
		if (GraphicsState.Instance.isBloomOn == true) {
			graphicsBloomOnTextMesh.color = Color.white;
			graphicsBloomOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		} else {
			graphicsBloomOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsBloomOffTextMesh.color = Color.white;
		}
		
		if (GraphicsState.Instance.isCreaseShadingOn == true) {
			graphicsCreaseShadingOnTextMesh.color = Color.white;
			graphicsCreaseShadingOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		} else {
			graphicsCreaseShadingOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsCreaseShadingOffTextMesh.color = Color.white;
		}
		
		// If shadowResolution matches none of HIGH, MEDIUM and LOW, none of the three texts is
		// recolored and each keeps its previous color.
		if (GraphicsState.Instance.shadowResolution == ShadowResolution.HIGH) {
			graphicsShadowResolutionHighTextMesh.color = Color.white;
			graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		} else if (GraphicsState.Instance.shadowResolution == ShadowResolution.MEDIUM) {
			graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color = Color.white;
			graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		} else if (GraphicsState.Instance.shadowResolution == ShadowResolution.LOW) {
			graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color = Color.white;
		}
		
		// Ambient occlusion follows the same two-way rule as bloom and crease shading.
		if (GraphicsState.Instance.isAmbientOcclusionOn == true) {
			graphicsAmbientOcclusionOnTextMesh.color = Color.white;
			graphicsAmbientOcclusionOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		} else {
			graphicsAmbientOcclusionOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsAmbientOcclusionOffTextMesh.color = Color.white;
		}
		
		// All sixteen materials take their alpha from the same i within one pass, so the popup
		// fades in as a single block.
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = graphicsTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsTitleMaterial.color = tempColor;
			
			tempColor = graphicsBloomTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsBloomTitleMaterial.color = tempColor;
			
			tempColor = graphicsBloomOnMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsBloomOnMaterial.color = tempColor;
			
			tempColor = graphicsBloomOffMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsBloomOffMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsCreaseShadingTitleMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingOnMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsCreaseShadingOnMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingOffMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsCreaseShadingOffMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsShadowResolutionTitleMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionHighMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsShadowResolutionHighMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionMediumMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsShadowResolutionMediumMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionLowMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsShadowResolutionLowMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsAmbientOcclusionTitleMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionOnMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsAmbientOcclusionOnMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionOffMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsAmbientOcclusionOffMaterial.color = tempColor;
			
			tempColor = graphicsDefaultMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsDefaultMaterial.color = tempColor;
			
			tempColor = graphicsApplyMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			graphicsApplyMaterial.color = tempColor;
			
			
			// Any new graphics element must get
			// its own alpha step inside this loop and a final opaque step after it.
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins each of the sixteen materials at full opacity, in the same order as the loop, since
		// the last in-loop value used an i below 1.
		tempColor = graphicsTitleMaterial.color;
		tempColor.a = 1.0f;
		graphicsTitleMaterial.color = tempColor;
		
		tempColor = graphicsBloomTitleMaterial.color;
		tempColor.a = 1.0f;
		graphicsBloomTitleMaterial.color = tempColor;
		
		tempColor = graphicsBloomOnMaterial.color;
		tempColor.a = 1.0f;
		graphicsBloomOnMaterial.color = tempColor;
		
		tempColor = graphicsBloomOffMaterial.color;
		tempColor.a = 1.0f;
		graphicsBloomOffMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingTitleMaterial.color;
		tempColor.a = 1.0f;
		graphicsCreaseShadingTitleMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingOnMaterial.color;
		tempColor.a = 1.0f;
		graphicsCreaseShadingOnMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingOffMaterial.color;
		tempColor.a = 1.0f;
		graphicsCreaseShadingOffMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionTitleMaterial.color;
		tempColor.a = 1.0f;
		graphicsShadowResolutionTitleMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionHighMaterial.color;
		tempColor.a = 1.0f;
		graphicsShadowResolutionHighMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionMediumMaterial.color;
		tempColor.a = 1.0f;
		graphicsShadowResolutionMediumMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionLowMaterial.color;
		tempColor.a = 1.0f;
		graphicsShadowResolutionLowMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionTitleMaterial.color;
		tempColor.a = 1.0f;
		graphicsAmbientOcclusionTitleMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionOnMaterial.color;
		tempColor.a = 1.0f;
		graphicsAmbientOcclusionOnMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionOffMaterial.color;
		tempColor.a = 1.0f;
		graphicsAmbientOcclusionOffMaterial.color = tempColor;
		
		tempColor = graphicsDefaultMaterial.color;
		tempColor.a = 1.0f;
		graphicsDefaultMaterial.color = tempColor;
		
		tempColor = graphicsApplyMaterial.color;
		tempColor.a = 1.0f;
		graphicsApplyMaterial.color = tempColor;
	}//end function
	
	/// <summary>
	/// Fades the same sixteen materials from a start value of 1 toward 0 at the shared rate of
	/// Time.deltaTime times 2.5 per pass.
	/// </summary>
	public IEnumerator HideGraphicsPopup() {
		
		for (float i = 0.0f; i < 1.0f; ) {
		
			tempColor = graphicsTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsTitleMaterial.color = tempColor;
			
			tempColor = graphicsBloomTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsBloomTitleMaterial.color = tempColor;
			
			tempColor = graphicsBloomOnMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsBloomOnMaterial.color = tempColor;
			
			tempColor = graphicsBloomOffMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsBloomOffMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsCreaseShadingTitleMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingOnMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsCreaseShadingOnMaterial.color = tempColor;
			
			tempColor = graphicsCreaseShadingOffMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsCreaseShadingOffMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsShadowResolutionTitleMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionHighMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsShadowResolutionHighMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionMediumMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsShadowResolutionMediumMaterial.color = tempColor;
			
			tempColor = graphicsShadowResolutionLowMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsShadowResolutionLowMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsAmbientOcclusionTitleMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionOnMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsAmbientOcclusionOnMaterial.color = tempColor;
			
			tempColor = graphicsAmbientOcclusionOffMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsAmbientOcclusionOffMaterial.color = tempColor;
			
			tempColor = graphicsDefaultMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsDefaultMaterial.color = tempColor;
			
			tempColor = graphicsApplyMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			graphicsApplyMaterial.color = tempColor;
			
			
			// Waits about 0.01 s, in practice at least until the next frame, before progress
			// advances by that frame's delta.
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins every graphics material at exactly 0 before deactivation.
		tempColor = graphicsTitleMaterial.color;
		tempColor.a = 0.0f;
		graphicsTitleMaterial.color = tempColor;
		
		tempColor = graphicsBloomTitleMaterial.color;
		tempColor.a = 0.0f;
		graphicsBloomTitleMaterial.color = tempColor;
		
		tempColor = graphicsBloomOnMaterial.color;
		tempColor.a = 0.0f;
		graphicsBloomOnMaterial.color = tempColor;
		
		tempColor = graphicsBloomOffMaterial.color;
		tempColor.a = 0.0f;
		graphicsBloomOffMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingTitleMaterial.color;
		tempColor.a = 0.0f;
		graphicsCreaseShadingTitleMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingOnMaterial.color;
		tempColor.a = 0.0f;
		graphicsCreaseShadingOnMaterial.color = tempColor;
		
		tempColor = graphicsCreaseShadingOffMaterial.color;
		tempColor.a = 0.0f;
		graphicsCreaseShadingOffMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionTitleMaterial.color;
		tempColor.a = 0.0f;
		graphicsShadowResolutionTitleMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionHighMaterial.color;
		tempColor.a = 0.0f;
		graphicsShadowResolutionHighMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionMediumMaterial.color;
		tempColor.a = 0.0f;
		graphicsShadowResolutionMediumMaterial.color = tempColor;
		
		tempColor = graphicsShadowResolutionLowMaterial.color;
		tempColor.a = 0.0f;
		graphicsShadowResolutionLowMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionTitleMaterial.color;
		tempColor.a = 0.0f;
		graphicsAmbientOcclusionTitleMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionOnMaterial.color;
		tempColor.a = 0.0f;
		graphicsAmbientOcclusionOnMaterial.color = tempColor;
		
		tempColor = graphicsAmbientOcclusionOffMaterial.color;
		tempColor.a = 0.0f;
		graphicsAmbientOcclusionOffMaterial.color = tempColor;
		
		tempColor = graphicsDefaultMaterial.color;
		tempColor.a = 0.0f;
		graphicsDefaultMaterial.color = tempColor;
		
		tempColor = graphicsApplyMaterial.color;
		tempColor.a = 0.0f;
		graphicsApplyMaterial.color = tempColor;
		
		// This list has to match the activation list in ShowGraphicsPopup, so that no object stays
		// active with a zero-alpha material after the popup is hidden.
		graphicsTitle.SetActive(false);
		graphicsBloomTitle.SetActive(false);
		graphicsBloomOn.SetActive(false);
		graphicsBloomOff.SetActive(false);
		graphicsCreaseShadingTitle.SetActive(false);
		graphicsCreaseShadingOn.SetActive(false);
		graphicsCreaseShadingOff.SetActive(false);
		graphicsShadowResolutionTitle.SetActive(false);
		graphicsShadowResolutionHigh.SetActive(false);
		graphicsShadowResolutionMedium.SetActive(false);
		graphicsShadowResolutionLow.SetActive(false);
		graphicsAmbientOcclusionTitle.SetActive(false);
		graphicsAmbientOcclusionOn.SetActive(false);
		graphicsAmbientOcclusionOff.SetActive(false);
		graphicsDefault.SetActive(false);
		graphicsApply.SetActive(false);
		
		// Cleared only after all sixteen objects are inactive.
		isPopupCreated = false;
	}//end function
	
	/// <summary>
	/// Same sequence as the music and sound popups, applied to the controls title and its two
	/// options.
	/// </summary>
	public IEnumerator ShowControlsPopup() {
		
		isPopupCreated = true;
		
		controlsTitle.SetActive(true);
		controlsDirectionalPad.SetActive(true);
		controlsJoystick.SetActive(true);
		
		// Any control type other than DIRECTIONAL_PAD, not just a joystick value, whitens the
		// joystick text.
		if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
			controlsDirectionalPadTextMesh.color = Color.white;
		} else {
			controlsJoystickTextMesh.color = Color.white;
		}
		
		// Fades the three controls materials in at the shared rate of about 0.4 s at 60 frames per
		// second.
		for (float i = 0.0f; i < 1.0f; ) {
			
			tempColor = controlsTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			controlsTitleMaterial.color = tempColor;
			
			tempColor = controlsDirectionalPadMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			controlsDirectionalPadMaterial.color = tempColor;
			
			tempColor = controlsJoystickMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			controlsJoystickMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins the three materials at full opacity after the loop.
		tempColor = controlsTitleMaterial.color;
		tempColor.a = 1.0f;
		controlsTitleMaterial.color = tempColor;
		
		tempColor = controlsDirectionalPadMaterial.color;
		tempColor.a = 1.0f;
		controlsDirectionalPadMaterial.color = tempColor;
		
		tempColor = controlsJoystickMaterial.color;
		tempColor.a = 1.0f;
		controlsJoystickMaterial.color = tempColor;
	}//end function
	
	/// <summary>
	/// Fades the three controls materials from a start value of 1 toward 0, whatever alpha they
	/// currently hold.
	/// </summary>
	public IEnumerator HideControlsPopup() {
		
		for (float i = 0.0f; i < 1.0f; ) {
		
			tempColor = controlsTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			controlsTitleMaterial.color = tempColor;
			
			tempColor = controlsDirectionalPadMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			controlsDirectionalPadMaterial.color = tempColor;
			
			tempColor = controlsJoystickMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			controlsJoystickMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}//end for loop
		
		// Pins alpha at exactly 0, since the loop stops with i just under or at 1.
		tempColor = controlsTitleMaterial.color;
		tempColor.a = 0.0f;
		controlsTitleMaterial.color = tempColor;
		
		tempColor = controlsDirectionalPadMaterial.color;
		tempColor.a = 0.0f;
		controlsDirectionalPadMaterial.color = tempColor;
		
		tempColor = controlsJoystickMaterial.color;
		tempColor.a = 0.0f;
		controlsJoystickMaterial.color = tempColor;
		
		// Deactivates only after the materials are transparent, matching the three objects
		// ShowControlsPopup activated.
		controlsTitle.SetActive(false);
		controlsDirectionalPad.SetActive(false);
		controlsJoystick.SetActive(false);
		
		// Cleared last, so the flag stays true until the controls popup is fully hidden.
		isPopupCreated = false;
	}//end function
}//end class
