/*
 * Fades the language chooser of the options popup in and out, and plays the press animation of its
 * option buttons. The show, hide and Twitch methods are Unity coroutines, so none of their code
 * runs until a caller passes them to StartCoroutine. Showing activates the title and twelve
 * language objects, whitens the label of the current PlayerState language, then raises every
 * material's alpha from 0 to 1. Hiding lowers the alphas to 0 and only then deactivates the
 * objects. The isPopupCreated flag stays true from the first step of showing until the last step
 * of hiding, and IsPopupCreated reports it. Each Twitch coroutine swells one label and shrinks it
 * back; most of them also recolour the whole option group at the peak, the chosen label white and
 * the rest grey.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class OptionsPopupInterface {

	/// <summary>
	/// Runs over several frames. The popup is only fully opaque once the coroutine has finished, so
	/// a caller that needs the finished state has to yield on this coroutine.
	/// </summary>
	public IEnumerator ShowLanguagePopup() {
		// The flag is raised on the first step, before any fading. IsPopupCreated therefore
		// reports true for the whole fade-in as well as while the popup is open.
		isPopupCreated = true;
		
		// Inactive GameObjects are not rendered, so the objects must be switched on before their
		// alpha is raised. Otherwise the fade-in would play invisibly.
		languageTitle.SetActive(true);
		languageEnglish.SetActive(true);
		languageGerman.SetActive(true);
		languageDutch.SetActive(true);
		languageFrench.SetActive(true);
		languageItalian.SetActive(true);
		languageSpanish.SetActive(true);
		languageBrazilianPortuguese.SetActive(true);
		languageRussian.SetActive(true);
		languageJapanese.SetActive(true);
		languageKorean.SetActive(true);
		languageSimplifiedChinese.SetActive(true);
		languageTraditionalChinese.SetActive(true);
		
		// Only the label matching PlayerState.Instance.language is set to white here. Every other
		// label keeps the colour it already has. A language value not listed in this chain whitens
		// nothing.
		if(PlayerState.Instance.language == Language.ENGLISH) {
			languageEnglishTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.GERMAN) {
			languageGermanTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.DUTCH) {
			languageDutchTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.FRENCH) {
			languageFrenchTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.ITALIAN) {
			languageItalianTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.SPANISH) {
			languageSpanishTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.BRAZILIAN_PORTUGUESE) {
			languageBrazilianPortugueseTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.RUSSIAN) {
			languageRussianTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.JAPANESE) {
			languageJapaneseTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.KOREAN) {
			languageKoreanTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.SIMPLIFIED_CHINESE) {
			languageSimplifiedChineseTextMesh.color = Color.white;
		} else if(PlayerState.Instance.language == Language.TRADITIONAL_CHINESE) {
			languageTraditionalChineseTextMesh.color = Color.white;
		}
		
		// The progress i advances by deltaTime × 2.5, so the fade lasts about 0.4 s whatever the
		// frame rate. At 60 fps the step is about 0.0417, which takes roughly 24 frames to pass 1.
		for(float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			// Material.color returns a Color struct by value, so the alpha is changed on a copy in
			// the shared tempColor field and then written back. Each read-modify-write finishes
			// before the next yield, so another coroutine using tempColor cannot interleave with
			// it.
			tempColor = languageTitleMaterial.color;
			// Alpha follows Mathfx.Linear from 0 to 1 at progress i. All thirteen materials
			// receive the same value, so they fade together.
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageTitleMaterial.color = tempColor;
			
			tempColor = languageEnglishMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageEnglishMaterial.color = tempColor;
			
			tempColor = languageGermanMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageGermanMaterial.color = tempColor;
			
			tempColor = languageDutchMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageDutchMaterial.color = tempColor;
			
			tempColor = languageFrenchMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageFrenchMaterial.color = tempColor;

			tempColor = languageItalianMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageItalianMaterial.color = tempColor;
			
			tempColor = languageSpanishMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageSpanishMaterial.color = tempColor;
			
			tempColor = languageBrazilianPortugueseMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageBrazilianPortugueseMaterial.color = tempColor;
			
			tempColor = languageRussianMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageRussianMaterial.color = tempColor;
			
			tempColor = languageJapaneseMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageJapaneseMaterial.color = tempColor;
			
			tempColor = languageKoreanMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageKoreanMaterial.color = tempColor;

			tempColor = languageSimplifiedChineseMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageSimplifiedChineseMaterial.color = tempColor;

			tempColor = languageTraditionalChineseMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, i);
			languageTraditionalChineseMaterial.color = tempColor;

			// WaitForSeconds(0.01f) resumes on a later frame. At ordinary frame rates that is
			// usually the next frame. The progress step itself comes from Time.deltaTime, not from
			// this wait.
			yield return new WaitForSeconds(0.01f);
		}
		
		// The loop exits as soon as i reaches or passes 1, so its last written alpha can fall
		// short of 1. These assignments snap every material to fully opaque.
		tempColor = languageTitleMaterial.color;
		tempColor.a = 1f;
		languageTitleMaterial.color = tempColor;
		
		tempColor = languageEnglishMaterial.color;
		tempColor.a = 1f;
		languageEnglishMaterial.color = tempColor;
		
		tempColor = languageGermanMaterial.color;
		tempColor.a = 1f;
		languageGermanMaterial.color = tempColor;
		
		tempColor = languageDutchMaterial.color;
		tempColor.a = 1f;
		languageDutchMaterial.color = tempColor;
		
		tempColor = languageFrenchMaterial.color;
		tempColor.a = 1f;
		languageFrenchMaterial.color = tempColor;

		tempColor = languageItalianMaterial.color;
		tempColor.a = 1f;
		languageItalianMaterial.color = tempColor;

		tempColor = languageSpanishMaterial.color;
		tempColor.a = 1f;
		languageSpanishMaterial.color = tempColor;
		
		tempColor = languageBrazilianPortugueseMaterial.color;
		tempColor.a = 1f;
		languageBrazilianPortugueseMaterial.color = tempColor;
		
		tempColor = languageRussianMaterial.color;
		tempColor.a = 1f;
		languageRussianMaterial.color = tempColor;
		
		tempColor = languageJapaneseMaterial.color;
		tempColor.a = 1f;
		languageJapaneseMaterial.color = tempColor;
		
		tempColor = languageKoreanMaterial.color;
		tempColor.a = 1f;
		languageKoreanMaterial.color = tempColor;

		tempColor = languageSimplifiedChineseMaterial.color;
		tempColor.a = 1f;
		languageSimplifiedChineseMaterial.color = tempColor;

		tempColor = languageTraditionalChineseMaterial.color;
		tempColor.a = 1f;
		languageTraditionalChineseMaterial.color = tempColor;
	}

	/// <summary>
	/// Mirrors ShowLanguagePopup: the same 0.4 s timing, but the alpha runs from 1 down to 0. It is
	/// meant to be started after the popup has been shown, because it assumes the objects are
	/// active and opaque.
	/// </summary>
	public IEnumerator HideLanguagePopup() {
		for(float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			tempColor = languageTitleMaterial.color;
			// Mathfx.Linear(1f, 0f, i) reverses the ramp, so at i = 0.5 each alpha is midway
			// between the two ends.
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageTitleMaterial.color = tempColor;
			
			tempColor = languageEnglishMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageEnglishMaterial.color = tempColor;
			
			tempColor = languageGermanMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageGermanMaterial.color = tempColor;
			
			tempColor = languageDutchMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageDutchMaterial.color = tempColor;
			
			tempColor = languageFrenchMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageFrenchMaterial.color = tempColor;

			tempColor = languageItalianMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageItalianMaterial.color = tempColor;
			
			tempColor = languageSpanishMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageSpanishMaterial.color = tempColor;
			
			tempColor = languageBrazilianPortugueseMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageBrazilianPortugueseMaterial.color = tempColor;
			
			tempColor = languageRussianMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageRussianMaterial.color = tempColor;
			
			tempColor = languageJapaneseMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageJapaneseMaterial.color = tempColor;
			
			tempColor = languageKoreanMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageKoreanMaterial.color = tempColor;

			tempColor = languageSimplifiedChineseMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageSimplifiedChineseMaterial.color = tempColor;

			tempColor = languageTraditionalChineseMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			languageTraditionalChineseMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// The final loop step may leave a small positive alpha, so each material is forced to
		// exactly 0 before its object is switched off.
		tempColor = languageTitleMaterial.color;
		tempColor.a = 0f;
		languageTitleMaterial.color = tempColor;
		
		tempColor = languageEnglishMaterial.color;
		tempColor.a = 0f;
		languageEnglishMaterial.color = tempColor;
		
		tempColor = languageGermanMaterial.color;
		tempColor.a = 0f;
		languageGermanMaterial.color = tempColor;
		
		tempColor = languageDutchMaterial.color;
		tempColor.a = 0f;
		languageDutchMaterial.color = tempColor;
		
		tempColor = languageFrenchMaterial.color;
		tempColor.a = 0f;
		languageFrenchMaterial.color = tempColor;

		tempColor = languageItalianMaterial.color;
		tempColor.a = 0f;
		languageItalianMaterial.color = tempColor;

		tempColor = languageSpanishMaterial.color;
		tempColor.a = 0f;
		languageSpanishMaterial.color = tempColor;
		
		tempColor = languageBrazilianPortugueseMaterial.color;
		tempColor.a = 0f;
		languageBrazilianPortugueseMaterial.color = tempColor;
		
		tempColor = languageRussianMaterial.color;
		tempColor.a = 0f;
		languageRussianMaterial.color = tempColor;
		
		tempColor = languageJapaneseMaterial.color;
		tempColor.a = 0f;
		languageJapaneseMaterial.color = tempColor;
		
		tempColor = languageKoreanMaterial.color;
		tempColor.a = 0f;
		languageKoreanMaterial.color = tempColor;

		tempColor = languageSimplifiedChineseMaterial.color;
		tempColor.a = 0f;
		languageSimplifiedChineseMaterial.color = tempColor;

		tempColor = languageTraditionalChineseMaterial.color;
		tempColor.a = 0f;
		languageTraditionalChineseMaterial.color = tempColor;
		
		// Deactivation comes only after the alpha reaches 0. Switching the objects off first would
		// cut the fade-out short and the labels would vanish at once.
		languageTitle.SetActive(false);
		languageEnglish.SetActive(false);
		languageGerman.SetActive(false);
		languageDutch.SetActive(false);
		languageFrench.SetActive(false);
		languageItalian.SetActive(false);
		languageSpanish.SetActive(false);
		languageBrazilianPortuguese.SetActive(false);
		languageRussian.SetActive(false);
		languageJapanese.SetActive(false);
		languageKorean.SetActive(false);
		languageSimplifiedChinese.SetActive(false);
		languageTraditionalChinese.SetActive(false);
		
		// The flag is cleared last. IsPopupCreated keeps returning true until the fade-out and
		// deactivation are both complete.
		isPopupCreated = false;
	}

	/// <summary>
	/// Read-only access to the flag that the two popup coroutines set and clear. It reflects
	/// whether the language objects are active or in transition, not whether they are fully
	/// visible.
	/// </summary>
	public bool IsPopupCreated() {
		return isPopupCreated;
	}
	
	/// <summary>
	/// Pulses the chosen button. Its scale eases from textButtonScale to textButtonPressedScale and
	/// then back. Each half steps by deltaTime / TWITCH_DURATION, 0.08 s, so the whole twitch takes
	/// about 0.16 s. Every Twitch method below uses this same pattern.
	/// </summary>
	public IEnumerator TwitchMusicSelect(bool isMusicOn) {
		// A true value animates the "on" label and a false value the "off" label. The label that
		// pulses is always the one becoming selected.
		if(isMusicOn) {
			// The first half presses the button. Scale eases with EaseOutCubic from
			// textButtonScale to textButtonPressedScale as i runs from 0 to 1, in steps of
			// deltaTime / TWITCH_DURATION, so that half lasts about TWITCH_DURATION seconds.
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				musicOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// Colours swap at the peak of the press, between the two halves. The chosen label
			// turns white and its partner grey (0.5, 0.5, 0.5), so the highlight changes while the
			// button is at its largest.
			musicOnTextMesh.color = Color.white;
			musicOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				// The release half uses EaseInQuad from the pressed scale back to the rest scale.
				// Its curve differs from the press half, so the two halves are not mirror images.
				musicOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// The loop stops short of i = 1, so the scale is snapped to exactly textButtonScale.
			// Without this, a button could keep a slightly enlarged size.
			musicOnTransform.localScale = Vector3.one * textButtonScale;
		} else {
			// The false branch has the same timing, but pulses the "off" label instead.
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				musicOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// The colours here are the reverse of the true branch: "on" goes grey and "off" goes
			// white.
			musicOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			musicOffTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				musicOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			musicOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Has the same structure as TwitchMusicSelect, applied to the sound on/off labels. A true
	/// value pulses "on", and a false value pulses "off".
	/// </summary>
	public IEnumerator TwitchSoundSelect(bool isSoundOn) {
		if(isSoundOn) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				soundOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			soundOnTextMesh.color = Color.white;
			soundOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				soundOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			soundOnTransform.localScale = Vector3.one * textButtonScale;
		} else {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				soundOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			soundOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			soundOffTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				soundOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			soundOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Only EASY, NORMAL and HARD are handled. Any other Difficulty value matches no branch, and
	/// the coroutine ends at once without scaling or recolouring anything.
	/// </summary>
	public IEnumerator TwitchDifficultySelect(Difficulty difficulty) {
		if(difficulty == Difficulty.EASY) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyEasyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// All three difficulty labels are set at the peak: exactly one white and two grey.
			// This overwrites whatever highlight an earlier call left.
			difficultyEasyTextMesh.color = Color.white;
			difficultyNormalTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			difficultyHardTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyEasyTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			difficultyEasyTransform.localScale = Vector3.one * textButtonScale;
		} else if(difficulty == Difficulty.NORMAL) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyNormalTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// NORMAL branch: Easy and Hard are greyed, Normal is whitened.
			difficultyEasyTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			difficultyNormalTextMesh.color = Color.white;
			difficultyHardTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyNormalTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			difficultyNormalTransform.localScale = Vector3.one * textButtonScale;
		} else if(difficulty == Difficulty.HARD) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyHardTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// HARD branch: Easy and Normal are greyed, Hard is whitened.
			difficultyEasyTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			difficultyNormalTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			difficultyHardTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				difficultyHardTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			difficultyHardTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Has the same two-state pulse as the music toggle, applied to the bloom on/off labels.
	/// </summary>
	public IEnumerator TwitchGraphicsBloomSelect(bool isBloomOn) {
		if(isBloomOn) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsBloomOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsBloomOnTextMesh.color = Color.white;
			graphicsBloomOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsBloomOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsBloomOnTransform.localScale = Vector3.one * textButtonScale;
		} else {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsBloomOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// When bloom is off, the "on" label is greyed and the "off" label whitened at the
			// peak.
			graphicsBloomOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsBloomOffTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsBloomOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsBloomOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Has the same two-state pulse, applied to the crease shading on/off labels.
	/// </summary>
	public IEnumerator TwitchGraphicsCreaseShadingSelect(bool isCreaseShadingOn) {
		if(isCreaseShadingOn) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsCreaseShadingOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsCreaseShadingOnTextMesh.color = Color.white;
			graphicsCreaseShadingOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsCreaseShadingOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsCreaseShadingOnTransform.localScale = Vector3.one * textButtonScale;
		} else {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsCreaseShadingOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// When crease shading is off, "on" goes grey and "off" goes white.
			graphicsCreaseShadingOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsCreaseShadingOffTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsCreaseShadingOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsCreaseShadingOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Has a three-way pulse like TwitchDifficultySelect. Only HIGH, MEDIUM and LOW are handled, so
	/// any other ShadowResolution value does nothing.
	/// </summary>
	public IEnumerator TwitchGraphicsShadowResolutionSelect(ShadowResolution shadowResolution) {
		if(shadowResolution == ShadowResolution.HIGH) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionHighTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// HIGH branch: High is whitened and Medium and Low are greyed.
			graphicsShadowResolutionHighTextMesh.color = Color.white;
			graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionHighTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsShadowResolutionHighTransform.localScale = Vector3.one * textButtonScale;
		} else if(shadowResolution == ShadowResolution.MEDIUM) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionMediumTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// MEDIUM branch: only the middle label ends up white.
			graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color = Color.white;
			graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionMediumTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsShadowResolutionMediumTransform.localScale = Vector3.one * textButtonScale;
		} else if(shadowResolution == ShadowResolution.LOW) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionLowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// LOW branch: High and Medium are greyed and Low is whitened.
			graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsShadowResolutionLowTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsShadowResolutionLowTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Has the same two-state pulse, applied to the ambient occlusion on/off labels.
	/// </summary>
	public IEnumerator TwitchGraphicsAmbientOcclusionSelect(bool isAmbientOcclusionOn) {
		if(isAmbientOcclusionOn) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsAmbientOcclusionOnTextMesh.color = Color.white;
			graphicsAmbientOcclusionOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * textButtonScale;
		} else {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// When ambient occlusion is off, "on" goes grey and "off" goes white.
			graphicsAmbientOcclusionOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsAmbientOcclusionOffTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Pulses either the default button (true) or the apply button (false). Unlike the other Twitch
	/// methods it changes no text colours, so neither button keeps a selected highlight.
	/// </summary>
	public IEnumerator TwitchGraphicsSelect(bool isGraphicsDefault) {
		if(isGraphicsDefault) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsDefaultTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsDefaultTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// Resets the default button to its rest scale after the release half.
			graphicsDefaultTransform.localScale = Vector3.one * textButtonScale;
		} else {
			// The false branch pulses the apply button with the same press-and-release timing.
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsApplyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				graphicsApplyTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// Resets the apply button to its rest scale after the release half.
			graphicsApplyTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// DIRECTIONAL_PAD pulses the directional pad label. Every other ControlType value takes the
	/// else branch and pulses the joystick label.
	/// </summary>
	public IEnumerator TwitchControlsSelect(ControlType controlType) {
		if(controlType == ControlType.DIRECTIONAL_PAD) {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				controlsDirectionalPadTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// The directional pad label is whitened and the joystick label greyed at the peak.
			controlsDirectionalPadTextMesh.color = Color.white;
			controlsJoystickTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				controlsDirectionalPadTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			controlsDirectionalPadTransform.localScale = Vector3.one * textButtonScale;
		} else {
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				controlsJoystickTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// In the joystick branch, the directional pad label is greyed and the joystick label
			// whitened.
			controlsDirectionalPadTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			controlsJoystickTextMesh.color = Color.white;
			
			for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
				controlsJoystickTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			controlsJoystickTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// Same pulse as TwitchDifficultySelect, over the twelve language labels (in the Language enum's
	/// order): the chosen one pulses, and at the peak it turns white and the other eleven grey.
	/// </summary>
	public IEnumerator TwitchLanguageSelect(Language language) {
		// Both arrays are rebuilt on every call from the current fields. Their element order must
		// match the integer values of Language, because the enum value is used directly as the
		// index.
		Transform[] languageTransform = { languageEnglishTransform, languageGermanTransform, languageDutchTransform, languageFrenchTransform, languageItalianTransform, languageSpanishTransform, languageBrazilianPortugueseTransform, languageRussianTransform, languageJapaneseTransform, languageKoreanTransform, languageSimplifiedChineseTransform, languageTraditionalChineseTransform };
		TextMesh[] languageTextMesh = { languageEnglishTextMesh, languageGermanTextMesh, languageDutchTextMesh, languageFrenchTextMesh, languageItalianTextMesh, languageSpanishTextMesh, languageBrazilianPortugueseTextMesh, languageRussianTextMesh, languageJapaneseTextMesh, languageKoreanTextMesh, languageSimplifiedChineseTextMesh, languageTraditionalChineseTextMesh };
		// The index is (int)language, so a value outside 0–11 throws IndexOutOfRangeException on
		// the coroutine's first step. For example, an enum value of 2 selects the third entry,
		// languageDutchTransform.
		Transform selectedTransform = languageTransform[(int)language];
		// The press half eases the selected transform from rest to pressed scale, with the same
		// timing as the other Twitch methods.
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
			selectedTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// A single loop recolours all twelve labels. With language at index 3, entry 3 becomes
		// white and the other eleven grey. This also clears any white that ShowLanguagePopup left
		// on a previously current language.
		for(int j = 0; j < languageTextMesh.Length; j++) {
			languageTextMesh[j].color = j == (int)language ? Color.white : new Color(0.5f, 0.5f, 0.5f);
		}
		
		// The release half eases the selected transform back from pressed to rest scale.
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / TWITCH_DURATION)) {
			selectedTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// The transform is snapped to the exact rest scale, because the release loop ends before i
		// reaches 1.
		selectedTransform.localScale = Vector3.one * textButtonScale;
	}
}
