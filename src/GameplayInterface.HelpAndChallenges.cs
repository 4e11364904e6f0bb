/*
 * Animates the in-game help pages, a timed additional-help banner, the pause title and the
 * challenge panels as coroutines. Each coroutine steps a progress value i from 0 toward 1 and then
 * snaps to exact end values. Help paging is split across calls: SetStartSwipe records the touch
 * start, SwipeHelp drags the page strip and recomputes page index and text alpha on each move,
 * AlignHelp snaps to a page when the touch ends, and HideHelp fades the help out. These calls
 * share fields such as currentAlignIndex, previousAlignIndex, currentAlpha, isSwipeGoing and the
 * reused tempColor. Challenge display reads stage data for PlayerState.Instance.indexStage and may
 * mark a challenge completed on the victory screen.
 */
using UnityEngine;
using System.Collections;


public partial class GameplayInterface {
	/// <summary>
	/// Fades every help element to zero alpha. Title, info, arrows and to-continue start from
	/// currentAlpha, the alpha left by the last swipe or snap, while help images start from full
	/// opacity. i grows by deltaTime × 2.5 per pass, so the fade takes roughly 0.4 s when each wait
	/// spans one frame.
	/// </summary>
	public IEnumerator HideHelp() {
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			//Fade out title
			tempColor = helpTitleMaterial.color;
			tempColor.a = Mathfx.Linear(currentAlpha, 0f, i);
			helpTitleMaterial.color = tempColor;

			//Fade out help images
			for(int j = 0; j < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); j++) {
				tempColor = helpImageMaterial[j].color;
				tempColor.a = Mathfx.Linear(1f, 0f, i);
				helpImageMaterial[j].color = tempColor;
			}
			
			//Fade out info
			tempColor = helpInfoMaterial.color;
			tempColor.a = Mathfx.Linear(currentAlpha, 0f, i);
			helpInfoMaterial.color = tempColor;
			
			//Fade out arrow left
			tempColor = swipeArrowLeftMaterial.color;
			// The left arrow stays at 0 on the first page (index 0), matching the rule in
			// SwipeHelp.
			tempColor.a = currentAlignIndex > 0 ? Mathfx.Linear(currentAlpha, 0f, i) : 0f;
			swipeArrowLeftMaterial.color = tempColor;

			//Fade out arrow right
			tempColor = swipeArrowRightMaterial.color;
			// The right arrow stays at 0 on the last page, index GetPartCount() - 1.
			tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? Mathfx.Linear(currentAlpha, 0f, i) : 0f;
			swipeArrowRightMaterial.color = tempColor;

			//Fade out to continue
			tempColor = toContinueMaterial.color;
			tempColor.a = Mathfx.Linear(currentAlpha, 0f, i);
			toContinueMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}	
		
		//Fade out title
		tempColor = helpTitleMaterial.color;
		// The loop ends with i near 1 but not exactly at it, so every alpha is forced to exactly 0
		// from here on.
		tempColor.a = 0f;
		helpTitleMaterial.color = tempColor;

		//Fade out help images
		for(int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++) {
			tempColor = helpImageMaterial[i].color;
			tempColor.a = 0f;
			helpImageMaterial[i].color = tempColor;
		}
		
		//Fade out info
		tempColor = helpInfoMaterial.color;
		tempColor.a = 0f;
		helpInfoMaterial.color = tempColor;
		
		//Fade out arrow left
		tempColor = swipeArrowLeftMaterial.color;
		tempColor.a = 0f;
		swipeArrowLeftMaterial.color = tempColor;
		
		//Fade out arrow right
		tempColor = swipeArrowRightMaterial.color;
		tempColor.a = 0f;
		swipeArrowRightMaterial.color = tempColor;

		//Fade out to continue
		tempColor = toContinueMaterial.color;
		tempColor.a = 0f;
		toContinueMaterial.color = tempColor;
		
		// GetCurrentHelpAlignIndex returns 0 after this until a swipe recomputes the index from
		// the strip position.
		currentAlignIndex = 0;
	}

	/// <summary>
	/// Shows a text banner in four timed phases: wait about startDelay seconds, slide and fade in,
	/// hold about duration seconds, then slide and fade out and deactivate. Both text meshes get
	/// the same string so the outline sits behind matching text. Every phase waits in place while
	/// GameplayState.Instance.isGamePause is true, so pausing stretches the sequence without losing
	/// progress.
	/// </summary>
	public IEnumerator ShowHideAdditionalHelp(float startDelay, float duration, string additionalHelpString) {
		additionalHelpTextMesh.text = additionalHelpString;
		additionalHelpOutlineTextMesh.text = additionalHelpString;
		additionalHelp.SetActive(true);
		additionalHelpOutline.SetActive(true);
		
		// The step is deltaTime / startDelay, so i reaches 1 after about startDelay seconds; for
		// example, startDelay 2 with 0.02 s frames takes 100 passes. A startDelay of 0 makes the
		// step infinite or NaN, and the loop ends after one wait.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / startDelay)) {
			// While paused, i is not advanced, so the delay resumes where it stopped.
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		// The slide-in runs at a fixed rate of 2.5 per second of unpaused time, about 0.4 s.
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			
			//Show additional help
			additionalHelpTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(additionalHelpOutPosition.x, additionalHelpInPosition.x, i), 
				Mathfx.EaseOutCubic(additionalHelpOutPosition.y, additionalHelpInPosition.y, i),
				Mathfx.EaseOutCubic(additionalHelpOutPosition.z, additionalHelpInPosition.z, i));
			// Banner alpha eases up while its position eases from additionalHelpOutPosition to
			// additionalHelpInPosition.
			tempColor = additionalHelpMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			additionalHelpMaterial.color = tempColor;
			
			//Show additional help outline
			tempColor = additionalHelpOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			additionalHelpOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		//Show additional help
		additionalHelpTransform.localPosition = additionalHelpInPosition;
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 1f;
		additionalHelpMaterial.color = tempColor;
		
		//Show additional help outline
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 1f;
		additionalHelpOutlineMaterial.color = tempColor;
		
		// Same pause-aware hold as the start delay, scaled by duration; a duration of 0 likewise
		// ends after one wait.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / duration)) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(0.01f);
		}	
		
		// Reverse of the show phase: position eases from in to out and alpha from 1 to 0.
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			
			//Hide additional help
			additionalHelpTransform.localPosition = new Vector3(Mathfx.EaseInQuad(additionalHelpInPosition.x, additionalHelpOutPosition.x, i),
				Mathfx.EaseInQuad(additionalHelpInPosition.y, additionalHelpOutPosition.y, i),
				Mathfx.EaseInQuad(additionalHelpInPosition.z, additionalHelpOutPosition.z, i));
			tempColor = additionalHelpMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1f, 0f, i);
			additionalHelpMaterial.color = tempColor;
			
			//Hide additional help outline
			tempColor = additionalHelpOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1f, 0f, i);
			additionalHelpOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}	
		
		//Hide additional help
		additionalHelpTransform.localPosition = additionalHelpOutPosition;
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 0f;
		additionalHelpMaterial.color = tempColor;
		
		//Hide additional help outline
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 0f;
		additionalHelpOutlineMaterial.color = tempColor;
		
		// Deactivated only after alpha reaches 0, which is why both objects are reactivated at the
		// start of each call.
		additionalHelp.SetActive(false);
		additionalHelpOutline.SetActive(false);
	}

	public int GetCurrentHelpAlignIndex() {
		return currentAlignIndex;
	}

	/// <summary>
	/// False while a drag is more than 40 units from its start, or after an arrow step until the
	/// snap finishes; AlignHelp sets it true when its loop ends.
	/// </summary>
	public bool IsSwipeAligned() {
		return isSwipeAligned;
	}

	/// <summary>
	/// Must run at touch start, before SwipeHelp and AlignHelp. It sets the start point both
	/// compare against, the last position SwipeHelp measures deltas from, and the time AlignHelp
	/// uses for flick speed.
	/// </summary>
	public void SetStartSwipe(Vector2 startSwipePosition) {
		this.startSwipePosition = startSwipePosition;
		this.currentSwipePosition = startSwipePosition;
		this.startSwipeTime = Time.time;
	}

	public void SwipeHelp(Vector2 newSwipePosition) {
		// Moves the page strip by the horizontal change since the previous call, divided by
		// SWIPE_HELP_DIVISOR; y and z are forced to 0.
		helpRootTransform.localPosition = new Vector3(helpRootTransform.localPosition.x + (newSwipePosition.x - currentSwipePosition.x) / SWIPE_HELP_DIVISOR, 0f, 0f);
		currentSwipePosition = newSwipePosition;
		// Marks a drag in progress, which also makes any running AlignHelp loop stop on its next
		// pass.
		isSwipeGoing = true;
		// 1600 is 40 squared, so the swipe counts as aligned until the touch moves more than 40
		// units from its start in any direction.
		isSwipeAligned = (newSwipePosition - startSwipePosition).sqrMagnitude > 1600f ? false : true;
		
		// Text alpha follows |cos| of the strip position, with one fade per HELP_DISTANCE. With
		// HELP_DISTANCE 100, x = -100 gives cos(-180°) and alpha 1, while x = -50 gives cos(-90°)
		// and alpha 0. At or beyond the first page (x ≥ 0) or the last page, alpha is held at 1.
		currentAlpha = helpRootTransform.localPosition.x >= 0f || helpRootTransform.localPosition.x <= (StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1) * -HELP_DISTANCE ? 1f : Mathf.Abs(Mathf.Cos(helpRootTransform.localPosition.x * (360f / (HELP_DISTANCE * 2)) * Mathf.Deg2Rad));
		// Rounds the position to the nearest page and clamps it to a valid index. With
		// HELP_DISTANCE 100, x = -140 gives floor(1.9) = 1 and x = -160 gives floor(2.1) = 2. The
		// switch falls at the midpoint, where alpha from the line above is 0, so the text swap
		// below is not seen.
		currentAlignIndex = Mathf.Clamp(Mathf.FloorToInt((-helpRootTransform.localPosition.x + HELP_DISTANCE / 2) / HELP_DISTANCE), 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1);
		
		//Fade in title
		tempColor = helpTitleMaterial.color;
		tempColor.a = currentAlpha;
		helpTitleMaterial.color = tempColor;
		
		//Fade in info
		tempColor = helpInfoMaterial.color;
		tempColor.a = currentAlpha;
		helpInfoMaterial.color = tempColor;

		//Fade in arrow left
		tempColor = swipeArrowLeftMaterial.color;
		tempColor.a = currentAlignIndex > 0 ? currentAlpha : 0f;
		swipeArrowLeftMaterial.color = tempColor;

		//Fade in arrow right
		tempColor = swipeArrowRightMaterial.color;
		tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? currentAlpha : 0f;
		swipeArrowRightMaterial.color = tempColor;

		//Fade in to continue
		tempColor = toContinueMaterial.color;
		// To-continue is the inverse of the right arrow: it shows only on the last page.
		tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? 0f : currentAlpha;
		toContinueMaterial.color = tempColor;

		//Enabled collider
		toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? true : false;

		//Update help info
		helpTitleTextMesh.text = helpTitleString[currentAlignIndex];
		helpInfoTextMesh.text = helpInfoString[currentAlignIndex];
	}
	
	/// <summary>
	/// When a touch ends (alignSign 0), picks a page from the swipe; otherwise steps by alignSign
	/// pages. It then eases the strip to that page, updating alpha, arrows and text on each pass as
	/// SwipeHelp does.
	/// </summary>
	public IEnumerator AlignHelp(Vector2 newSwipePosition, int alignSign = 0) {
		finishSwipeTime = Time.time;
		isSwipeGoing = false;
		if (alignSign == 0) {
			// A swipe counts as a page turn if it is either a quick flick or a long drag. A flick
			// is farther than SWIPE_MIN_DISTANCE (a squared distance) in under SWIPE_MAX_TIME. A long drag
			// is farther than √16000 ≈ 126.5 units at any speed. Otherwise the page snaps back to
			// the nearest index.
			if (((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE && (finishSwipeTime - startSwipeTime) < SWIPE_MAX_TIME) || (newSwipePosition - startSwipePosition).sqrMagnitude > 16000f) {
				// Pages lie at negative x (see targetAlignPosition below). A leftward swipe
				// (negative x change) therefore moves to the next index and a rightward one to the
				// previous; an x change of exactly 0 keeps the index.
				if ((newSwipePosition.x - startSwipePosition.x) < 0f) {
					// If the drag already carried currentAlignIndex off previousAlignIndex, that
					// new page is kept. Only when it still equals the previous page is one added,
					// so a drag plus flick does not advance two pages.
					currentAlignIndex = Mathf.Abs(previousAlignIndex - currentAlignIndex) == 0 ? currentAlignIndex + 1 : currentAlignIndex;
				}
				else if ((newSwipePosition.x - startSwipePosition.x) > 0f) {
					currentAlignIndex = Mathf.Abs(previousAlignIndex - currentAlignIndex) == 0 ? currentAlignIndex - 1 : currentAlignIndex;
				}
				// The clamp keeps a flick past the first or last page on that page.
				currentAlignIndex = Mathf.Clamp(currentAlignIndex, 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1);
			}
		}
		else {
			// A step leaves the view unaligned until the loop below ends; the clamp keeps a +1
			// step on the last page on that page.
			isSwipeAligned = false;
			currentAlignIndex = Mathf.Clamp(currentAlignIndex + alignSign, 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1);
		}
		
		//Check if the previous help displayed is differenct with the current one
		if(currentAlignIndex != previousAlignIndex) {
			SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_SLIDE, Camera.main.transform.localPosition);
		}
		
		// The strip eases from where the drag left it to index × -HELP_DISTANCE; for example,
		// index 2 targets -2 × HELP_DISTANCE.
		sourceAlignPosition = helpRootTransform.localPosition.x;
		targetAlignPosition = currentAlignIndex * -HELP_DISTANCE;
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			// A new SwipeHelp call sets isSwipeGoing, which ends this snap early so the drag takes
			// over.
			if(isSwipeGoing) {
				break;
			}
			helpRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(sourceAlignPosition, targetAlignPosition, i), 0f, 0f);
			
			// Same alpha and index formulas as in SwipeHelp, recomputed from the eased position so
			// the text crossfades as the strip passes page midpoints.
			currentAlpha = helpRootTransform.localPosition.x >= 0f || helpRootTransform.localPosition.x <= (StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1) * -HELP_DISTANCE ? 1f : Mathf.Abs(Mathf.Cos(helpRootTransform.localPosition.x * (360f / (HELP_DISTANCE * 2)) * Mathf.Deg2Rad));
			currentAlignIndex = Mathf.Clamp(Mathf.FloorToInt((-helpRootTransform.localPosition.x + HELP_DISTANCE / 2) / HELP_DISTANCE), 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1);
			
			//Fade in title
			tempColor = helpTitleMaterial.color;
			tempColor.a = currentAlpha;
			helpTitleMaterial.color = tempColor;
			
			//Fade in info
			tempColor = helpInfoMaterial.color;
			tempColor.a = currentAlpha;
			helpInfoMaterial.color = tempColor;

			//Fade in arrow left
			tempColor = swipeArrowLeftMaterial.color;
			tempColor.a = currentAlignIndex > 0 ? currentAlpha : 0f;
			swipeArrowLeftMaterial.color = tempColor;

			//Fade in arrow right
			tempColor = swipeArrowRightMaterial.color;
			tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? currentAlpha : 0f;
			swipeArrowRightMaterial.color = tempColor;
			
			//Fade in to continue
			tempColor = toContinueMaterial.color;
			tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? 0f : currentAlpha;
			toContinueMaterial.color = tempColor;

			//Enabled collider
			toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? true : false;
		
			//Update help info
			helpTitleTextMesh.text = helpTitleString[currentAlignIndex];
			helpInfoTextMesh.text = helpInfoString[currentAlignIndex];
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// The page reached here becomes the reference for the next swipe's double-step check above.
		previousAlignIndex = currentAlignIndex;
		isSwipeGoing = false;
		// From here IsSwipeAligned reports true until the next drag moves past 40 units or an
		// arrow step starts.
		isSwipeAligned = true;
	}
	
	/// <summary>
	/// Activates the pause title and hourglass, then slides both from their out to their in
	/// positions. Only the title's material fades in; the hourglass just moves. Exact end values
	/// are set after the loop.
	/// </summary>
	public IEnumerator ShowPauseTitle() {
		gamePaused.SetActive(true);
		hourglass.SetActive(true);
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			gamePausedTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(gamePausedOutPosition.x, gamePausedInPosition.x, i), 
				Mathfx.EaseOutCubic(gamePausedOutPosition.y, gamePausedInPosition.y, i),
				Mathfx.EaseOutCubic(gamePausedOutPosition.z, gamePausedInPosition.z, i));
			hourglassTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(hourglassOutPosition.x, hourglassInPosition.x, i),
				Mathfx.EaseOutCubic(hourglassOutPosition.y, hourglassInPosition.y, i),
				Mathfx.EaseOutCubic(hourglassOutPosition.z, hourglassInPosition.z, i));
			tempColor = gamePausedMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			gamePausedMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		gamePausedTransform.localPosition = gamePausedInPosition;
		hourglassTransform.localPosition = hourglassInPosition;
		tempColor = gamePausedMaterial.color;
		tempColor.a = 1f;
		gamePausedMaterial.color = tempColor;
	}

	/// <summary>
	/// Reverse of ShowPauseTitle with the easing swapped, then both objects are deactivated once
	/// fully hidden.
	/// </summary>
	public IEnumerator HidePauseTitle() {
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			gamePausedTransform.localPosition = new Vector3(Mathfx.EaseInCubic(gamePausedInPosition.x, gamePausedOutPosition.x, i),
				Mathfx.EaseInCubic(gamePausedInPosition.y, gamePausedOutPosition.y, i),
				Mathfx.EaseInCubic(gamePausedInPosition.z, gamePausedOutPosition.z, i));
			hourglassTransform.localPosition = new Vector3(Mathfx.EaseInCubic(hourglassInPosition.x, hourglassOutPosition.x, i),
				Mathfx.EaseInCubic(hourglassInPosition.y, hourglassOutPosition.y, i),
				Mathfx.EaseInCubic(hourglassInPosition.z, hourglassOutPosition.z, i));
			tempColor = gamePausedMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1f, 0f, i);
			gamePausedMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		gamePausedTransform.localPosition = gamePausedOutPosition;
		hourglassTransform.localPosition = hourglassOutPosition;
		tempColor = gamePausedMaterial.color;
		tempColor.a = 0f;
		gamePausedMaterial.color = tempColor;
		gamePaused.SetActive(false);
		hourglass.SetActive(false);
	}
		
	/// <summary>
	/// Same pattern for the locked-challenge panel: three objects are activated and slide in, and
	/// two of them (not the padlock) fade in.
	/// </summary>
	public IEnumerator ShowChallengeLocked() {
		padlock.SetActive(true);
		challengesLocked.SetActive(true);
		challengeToUnlock.SetActive(true);
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			padlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(padlockOutPosition.x, padlockInPosition.x, i), 
				Mathfx.EaseOutCubic(padlockOutPosition.y, padlockInPosition.y, i),
				Mathfx.EaseOutCubic(padlockOutPosition.z, padlockInPosition.z, i));
			challengesLockedTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengesLockedOutPosition.x, challengesLockedInPosition.x, i), 
				Mathfx.EaseOutCubic(challengesLockedOutPosition.y, challengesLockedInPosition.y, i),
				Mathfx.EaseOutCubic(challengesLockedOutPosition.z, challengesLockedInPosition.z, i));
			challengeToUnlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengeToUnlockOutPosition.x, challengeToUnlockInPosition.x, i), 
				Mathfx.EaseOutCubic(challengeToUnlockOutPosition.y, challengeToUnlockInPosition.y, i),
				Mathfx.EaseOutCubic(challengeToUnlockOutPosition.z, challengeToUnlockInPosition.z, i));
			tempColor = challengesLockedMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			challengesLockedMaterial.color = tempColor;
			tempColor = challengeToUnlockMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			challengeToUnlockMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		padlockTransform.localPosition = padlockInPosition;
		challengesLockedTransform.localPosition = challengesLockedInPosition;
		challengeToUnlockTransform.localPosition = challengeToUnlockInPosition;
		tempColor = challengesLockedMaterial.color;
		tempColor.a = 1f;
		challengesLockedMaterial.color = tempColor;
		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 1f;
		challengeToUnlockMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Positions ease out, but alpha falls linearly rather than eased; all three objects are
	/// deactivated at the end.
	/// </summary>
	public IEnumerator HideChallengeLocked() {
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			padlockTransform.localPosition = new Vector3(Mathfx.EaseInCubic(padlockInPosition.x, padlockOutPosition.x, i), 
				Mathfx.EaseInCubic(padlockInPosition.y, padlockOutPosition.y, i),
				Mathfx.EaseInCubic(padlockInPosition.z, padlockOutPosition.z, i));
			challengesLockedTransform.localPosition = new Vector3(Mathfx.EaseInCubic(challengesLockedInPosition.x, challengesLockedOutPosition.x, i), 
				Mathfx.EaseInCubic(challengesLockedInPosition.y, challengesLockedOutPosition.y, i),
				Mathfx.EaseInCubic(challengesLockedInPosition.z, challengesLockedOutPosition.z, i));
			challengeToUnlockTransform.localPosition = new Vector3(Mathfx.EaseInCubic(challengeToUnlockInPosition.x, challengeToUnlockOutPosition.x, i), 
				Mathfx.EaseInCubic(challengeToUnlockInPosition.y, challengeToUnlockOutPosition.y, i),
				Mathfx.EaseInCubic(challengeToUnlockInPosition.z, challengeToUnlockOutPosition.z, i));
			tempColor = challengesLockedMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			challengesLockedMaterial.color = tempColor;
			tempColor = challengeToUnlockMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, i);
			challengeToUnlockMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		padlockTransform.localPosition = padlockOutPosition;
		challengesLockedTransform.localPosition = challengesLockedOutPosition;
		challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;
		tempColor = challengesLockedMaterial.color;
		tempColor.a = 0f;
		challengesLockedMaterial.color = tempColor;
		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 0f;
		challengeToUnlockMaterial.color = tempColor;
		
		padlock.SetActive(false);
		challengesLocked.SetActive(false);
		challengeToUnlock.SetActive(false);
	}
	
	/// <summary>
	/// Waits delay seconds, activates row index, and calls UpdateChallenge before the slide-in so
	/// the text and checkbox are already final when visible. index must be valid for every
	/// per-challenge array and for the stage's challengeData.
	/// </summary>
	public IEnumerator ShowChallengeUnlocked(int index, bool isInVictoryScreen, float delay) {
		yield return new WaitForSeconds(delay);
		challengeCheckbox[index].SetActive(true);
		challengeTitle[index].SetActive(true);
		challengeInfo[index].SetActive(true);
		UpdateChallenge(index, isInVictoryScreen);
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			challengeCheckboxTransform[index].localPosition = new Vector3(Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].x, challengeCheckboxInPosition[index].x, i), 
				Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].y, challengeCheckboxInPosition[index].y, i),
				Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].z, challengeCheckboxInPosition[index].z, i));
			challengeTitleTransform[index].localPosition = new Vector3(Mathfx.EaseOutCubic(challengeTitleOutPosition[index].x, challengeTitleInPosition[index].x, i), 
				Mathfx.EaseOutCubic(challengeTitleOutPosition[index].y, challengeTitleInPosition[index].y, i),
				Mathfx.EaseOutCubic(challengeTitleOutPosition[index].z, challengeTitleInPosition[index].z, i));
			challengeInfoTransform[index].localPosition = new Vector3(Mathfx.EaseOutCubic(challengeInfoOutPosition[index].x, challengeInfoInPosition[index].x, i), 
				Mathfx.EaseOutCubic(challengeInfoOutPosition[index].y, challengeInfoInPosition[index].y, i),
				Mathfx.EaseOutCubic(challengeInfoOutPosition[index].z, challengeInfoInPosition[index].z, i));
			tempColor = challengeCheckboxMaterial[index].color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			challengeCheckboxMaterial[index].color = tempColor;
			tempColor = challengeTitleMaterial[index].color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			challengeTitleMaterial[index].color = tempColor;
			tempColor = challengeInfoMaterial[index].color;
			tempColor.a = Mathfx.EaseInCubic(0f, 1f, i);
			challengeInfoMaterial[index].color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		challengeCheckboxTransform[index].localPosition = challengeCheckboxInPosition[index];
		challengeTitleTransform[index].localPosition = challengeTitleInPosition[index];
		challengeInfoTransform[index].localPosition = challengeInfoInPosition[index];
		tempColor = challengeCheckboxMaterial[index].color;
		tempColor.a = 1f;
		challengeCheckboxMaterial[index].color = tempColor;
		tempColor = challengeTitleMaterial[index].color;
		tempColor.a = 1f;
		challengeTitleMaterial[index].color = tempColor;
		tempColor = challengeInfoMaterial[index].color;
		tempColor.a = 1f;
		challengeInfoMaterial[index].color = tempColor;
	}
	
	/// <summary>
	/// After delay, slides and fades row index out; unlike HideChallengeLocked, the three objects
	/// stay active at alpha 0.
	/// </summary>
	public IEnumerator HideChallengeUnlocked(int index, float delay) {
		yield return new WaitForSeconds(delay);
		for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f) {
			challengeCheckboxTransform[index].localPosition = new Vector3(Mathfx.EaseInCubic(challengeCheckboxInPosition[index].x, challengeCheckboxOutPosition[index].x, i),
				Mathfx.EaseInCubic(challengeCheckboxInPosition[index].y, challengeCheckboxOutPosition[index].y, i),
				Mathfx.EaseInCubic(challengeCheckboxInPosition[index].z, challengeCheckboxOutPosition[index].z, i));
			challengeTitleTransform[index].localPosition = new Vector3(Mathfx.EaseInCubic(challengeTitleInPosition[index].x, challengeTitleOutPosition[index].x, i),
				Mathfx.EaseInCubic(challengeTitleInPosition[index].y, challengeTitleOutPosition[index].y, i),
				Mathfx.EaseInCubic(challengeTitleInPosition[index].z, challengeTitleOutPosition[index].z, i));
			challengeInfoTransform[index].localPosition = new Vector3(Mathfx.EaseInCubic(challengeInfoInPosition[index].x, challengeInfoOutPosition[index].x, i),
				Mathfx.EaseInCubic(challengeInfoInPosition[index].y, challengeInfoOutPosition[index].y, i),
				Mathfx.EaseInCubic(challengeInfoInPosition[index].z, challengeInfoOutPosition[index].z, i));
			tempColor = challengeCheckboxMaterial[index].color;
			tempColor.a =  Mathfx.EaseOutCubic(1f, 0f, i);
			challengeCheckboxMaterial[index].color = tempColor;
			tempColor = challengeTitleMaterial[index].color;
			tempColor.a = Mathfx.EaseOutCubic(1f, 0f, i);
			challengeTitleMaterial[index].color = tempColor;
			tempColor = challengeInfoMaterial[index].color;
			tempColor.a = Mathfx.EaseOutCubic(1f, 0f, i);
			challengeInfoMaterial[index].color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		challengeCheckboxTransform[index].localPosition = challengeCheckboxOutPosition[index];
		challengeTitleTransform[index].localPosition = challengeTitleOutPosition[index];
		challengeInfoTransform[index].localPosition = challengeInfoOutPosition[index];
		tempColor = challengeCheckboxMaterial[index].color;
		tempColor.a = 0f;
		challengeCheckboxMaterial[index].color = tempColor;
		tempColor = challengeTitleMaterial[index].color;
		tempColor.a = 0f;
		challengeTitleMaterial[index].color = tempColor;
		tempColor = challengeInfoMaterial[index].color;
		tempColor.a = 0f;
		challengeInfoMaterial[index].color = tempColor;
	}
	
	/// <summary>
	/// Writes the info text for challenge index and, on HARD difficulty in the victory screen,
	/// checks and records completion. The current value comes from heroStatus[0] only.
	/// </summary>
	private void UpdateChallenge(int index, bool isInVictoryScreen) {
		ChallengeType type = StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][index].GetChallengeType();
		int currentValue = GameplayState.Instance.heroStatus[0].GetChallengeCurrentValue(type);
		int targetValue = StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][index].GetTargetValue();
		
		// The text is chosen before completion is checked below, so a challenge first completed by
		// this call still shows its progress text until the next call.
		if(PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index]) {
			challengeInfoTextMesh[index].text = LocalizationManager.Instance.GetText("ChallengeCompletedInfo");
		}
		else {
			// The stage's info string is used as a format string, with currentValue filling its
			// {0} placeholder.
			challengeInfoTextMesh[index].text = string.Format(StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][index].GetInfo(), currentValue);
		}

		if (PlayerState.Instance.difficulty == Difficulty.HARD && isInVictoryScreen) {
			// Completion depends on type: SCORE when current is below target, SUNSPHERE when at or
			// above it, and PLANTSPORTATION and INJURY when at or below it. For example, SUNSPHERE
			// with target 5 completes at 5 or 6. Any other type never completes here.
			if ((type == ChallengeType.SCORE && currentValue < targetValue) || (type == ChallengeType.SUNSPHERE && currentValue >= targetValue) ||
				(type == ChallengeType.PLANTSPORTATION && currentValue <= targetValue) || (type == ChallengeType.INJURY && currentValue <= targetValue)) {
				// The checkbox material is loaded from Resources whenever the condition holds,
				// even for a challenge already completed.
				challengeCheckboxRenderer[index].material = (Material)Resources.Load("GameplayInterface/CheckboxComplete");
				
				// The flag guards the counter, so calling again for the same challenge does not
				// count it twice.
				if (!PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index]) {
					PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index] = true;
					PlayerState.Instance.challengeCompleted[PlayerState.Instance.indexStage]++;
					
					// Achievements are checked only in single player, and only on the call that
					// first completes the challenge.
					if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
						AchievementReportManager.Instance.CheckTryinToBeHardcore();
						AchievementReportManager.Instance.CheckKindaHardcore();
					}
				}
			}
		}
	}
}
