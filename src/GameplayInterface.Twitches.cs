/*
 * Plays short press "twitches" on the gameplay interface buttons and updates the online wait
 * message, the next-stage label and the opponent panel. Each twitch coroutine first scales a
 * transform from its rest scale to its pressed scale with an ease-out cubic. It then scales it
 * back with an ease-in quad and snaps it to the rest scale. The directional pad is not animated:
 * one arm is set to its pressed scale, and TwitchDefaultDirectionalPad later resets all four. The
 * action and cancel methods also swap the source and target action buttons and set their alpha
 * from validity checks on GameplayState's stage.
 */
using UnityEngine;
using System.Collections;

public partial class GameplayInterface {

	/// <summary>
	/// Resets every arm to rest scale, whichever one was pressed, so it acts as the release step
	/// for TwitchDirectionalPad.
	/// </summary>
	public void TwitchDefaultDirectionalPad()
	{
		upButtonTransform.localScale = Vector3.one * directionButtonScale;
		rightButtonTransform.localScale = Vector3.one * directionButtonScale;
		downButtonTransform.localScale = Vector3.one * directionButtonScale;
		leftButtonTransform.localScale = Vector3.one * directionButtonScale;
	}

	public void TwitchDirectionalPad(Direction direction)
	{
		// When the pad is disabled nothing is scaled, and any direction other than the four
		// compass values changes nothing either.
		if (isEnableDirectionalPad)
		{
			if (direction == Direction.NORTH)
			{
				upButtonTransform.localScale = Vector3.one * directionButtonPressedScale;
			}
			else if (direction == Direction.EAST)
			{
				rightButtonTransform.localScale = Vector3.one * directionButtonPressedScale;
			}
			else if (direction == Direction.SOUTH)
			{
				downButtonTransform.localScale = Vector3.one * directionButtonPressedScale;
			}
			else if (direction == Direction.WEST)
			{
				leftButtonTransform.localScale = Vector3.one * directionButtonPressedScale;
			}
		}
	}

	/// <summary>
	/// Both action buttons are scaled together, whichever one is active, so the hidden one already
	/// has the right scale when it is swapped in.
	/// </summary>
	public IEnumerator TwitchActionButton(bool isChangeActionButtonImage)
	{
		float t = 0f;
		while (t < 1f)
		{
			// Progress t advances by Time.deltaTime / TWITCH_DURATION per step, so each half of the twitch
			// lasts about TWITCH_DURATION, 0.08 s, of game time no matter how many 0.01 s waits fit in it.
			// With Time.timeScale at zero, t never grows and the loop does not end.
			actionTargetButtonTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(actionButtonScale, actionButtonPressedScale, t);
			actionSourceButtonTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(actionButtonScale, actionButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			// Example: if every step's deltaTime is a quarter of TWITCH_DURATION, t takes the
			// values 0, 0.25, 0.5 and 0.75, then reaches 1 and the loop exits. The last scale
			// drawn is therefore the t = 0.75 value, not the full pressed scale.
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		// The image swap happens at the bottom of the press, while both buttons are at pressed
		// scale, so the change falls inside the twitch.
		if (isChangeActionButtonImage == true)
		{
			if (actionTargetButton.activeSelf == true)
			{
				actionTargetButton.SetActive(false);
				actionSourceButton.SetActive(true);

				// The alpha is first set off, then set again from the validity check, so only the
				// check decides its final state.
				HandleAlphaActionSourceButton(false);
				// Validity is read from the shared GameplayState at the moment of the swap, using
				// the position and direction stored for the alpha action.
				if (GameplayState.Instance.stage.IsValidPlantsportationSource(GameplayState.Instance.targetPositionForAlphaAction, GameplayState.Instance.targetDirectionForAlphaAction))
				{
					HandleAlphaActionSourceButton(true);
				}
				else
				{
					HandleAlphaActionSourceButton(false);
				}
			}
			else
			{
				// This branch runs when the target button is inactive; the target becomes visible
				// and its alpha follows IsValidPlantsportationTarget.
				actionTargetButton.SetActive(true);
				actionSourceButton.SetActive(false);

				if (GameplayState.Instance.stage.IsValidPlantsportationTarget(GameplayState.Instance.targetPositionForAlphaAction, GameplayState.Instance.targetDirectionForAlphaAction))
				{
					HandleAlphaActionTargetButton(true);
				}
				else
				{
					HandleAlphaActionTargetButton(false);
				}
			}
		}

		t = 0f;
		while (t < 1f)
		{
			actionTargetButtonTransform.localScale = Vector3.one * Mathfx.EaseInQuad(actionButtonPressedScale, actionButtonScale, t);
			actionSourceButtonTransform.localScale = Vector3.one * Mathfx.EaseInQuad(actionButtonPressedScale, actionButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		// The loop exits without ever drawing t = 1, so the rest scale is set here explicitly.
		actionTargetButtonTransform.localScale = Vector3.one * actionButtonScale;
		actionSourceButtonTransform.localScale = Vector3.one * actionButtonScale;
	}

	/// <summary>
	/// The buttons swap back to the target right away, before any animation; the cancel button
	/// twitches and is deactivated only after the release half.
	/// </summary>
	public IEnumerator TwitchHideCancelButton()
	{
		actionSourceButton.SetActive(false);
		actionTargetButton.SetActive(true);

		if (GameplayState.Instance.stage.IsValidPlantsportationTarget(GameplayState.Instance.targetPositionForAlphaAction, GameplayState.Instance.targetDirectionForAlphaAction))
		{
			HandleAlphaActionTargetButton(true);
		}
		else
		{
			HandleAlphaActionTargetButton(false);
		}

		float t = 0f;
		while (t < 1f)
		{
			// The flag is checked before every step. If showing the cancel button has started in
			// the meantime, this coroutine stops at once and leaves the scale and active state to
			// that process. Without this check, a late hide would switch off a freshly shown
			// cancel button.
			if (isShowCancelButtonProcessing == true)
			{
				yield break;
			}
			cancelButtonTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(cancelButtonScale, cancelButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			if (isShowCancelButtonProcessing == true)
			{
				yield break;
			}
			cancelButtonTransform.localScale = Vector3.one * Mathfx.EaseInQuad(cancelButtonPressedScale, cancelButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		// The flag is checked once more here because it may have been set during the last wait.
		if (isShowCancelButtonProcessing == true)
		{
			yield break;
		}
		cancelButtonTransform.localScale = Vector3.one * cancelButtonScale;
		cancelButton.SetActive(false);
	}

	/// <summary>
	/// Works like TwitchHideCancelButton without the animation. The button swap and alpha update
	/// run only when isFromGatenia is true; otherwise only the cancel button is hidden, and its
	/// scale is not reset.
	/// </summary>
	public void HideCancelButton(bool isFromGatenia)
	{
		if (isFromGatenia == true)
		{
			actionSourceButton.SetActive(false);
			actionTargetButton.SetActive(true);

			if (GameplayState.Instance.stage.IsValidPlantsportationTarget(GameplayState.Instance.targetPositionForAlphaAction, GameplayState.Instance.targetDirectionForAlphaAction))
			{
				HandleAlphaActionTargetButton(true);
			}
			else
			{
				HandleAlphaActionTargetButton(false);
			}
		}

		cancelButton.SetActive(false);
	}

	/// <summary>
	/// Uses the same press-and-release pattern as the other twitches, on the continue prompt with
	/// its own pair of scales.
	/// </summary>
	public IEnumerator TwitchToContinue()
	{
		float t = 0f;
		while (t < 1f)
		{
			toContinueTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(toContinueScale, toContinuePressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			toContinueTransform.localScale = Vector3.one * Mathfx.EaseInQuad(toContinuePressedScale, toContinueScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		toContinueTransform.localScale = Vector3.one * toContinueScale;
	}

	/// <summary>
	/// Pause and undo share the sideTopButton scale pair.
	/// </summary>
	public IEnumerator TwitchPauseButton()
	{
		float t = 0f;
		while (t < 1f)
		{
			pauseButtonTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(sideTopButtonScale, sideTopButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			pauseButtonTransform.localScale = Vector3.one * Mathfx.EaseInQuad(sideTopButtonPressedScale, sideTopButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		pauseButtonTransform.localScale = Vector3.one * sideTopButtonScale;
	}

	public IEnumerator TwitchUndoButton()
	{
		float t = 0f;
		while (t < 1f)
		{
			undoButtonTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(sideTopButtonScale, sideTopButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			undoButtonTransform.localScale = Vector3.one * Mathfx.EaseInQuad(sideTopButtonPressedScale, sideTopButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		undoButtonTransform.localScale = Vector3.one * sideTopButtonScale;
	}

	/// <summary>
	/// Resume, restart, exit and next stage share the screenInterfaceButton scale pair.
	/// </summary>
	public IEnumerator TwitchResume()
	{
		float t = 0f;
		while (t < 1f)
		{
			resumeTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			resumeTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		resumeTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}

	public IEnumerator TwitchRestartStage()
	{
		float t = 0f;
		while (t < 1f)
		{
			restartStageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			restartStageTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		restartStageTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}

	public IEnumerator TwitchExitToMenu()
	{
		float t = 0f;
		while (t < 1f)
		{
			exitToMenuTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			exitToMenuTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		exitToMenuTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}

	public IEnumerator TwitchNextStage()
	{
		float t = 0f;
		while (t < 1f)
		{
			nextStageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}

		t = 0f;
		while (t < 1f)
		{
			nextStageTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / TWITCH_DURATION);
		}
		nextStageTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}

	public IEnumerator ShowWaitForOpponent()
	{
		// The setup runs only after one wait of at least 0.01 s; the message is then made visible,
		// fully opaque and moved on screen.
		yield return new WaitForSeconds(0.01f);

		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		text.anchor = TextAnchor.MiddleCenter;
		if (text != null)
		{
			text.text = LocalizationManager.Instance.GetText("GameplayOnlineWaitStart");
		}
		challengesLocked.SetActive(true);

		Renderer renderer = challengesLocked.GetComponent<Renderer>();
		if (renderer != null)
		{
			Color renderColor = renderer.material.color;
			// Only the alpha changes here; the red, green and blue values are carried over from
			// the current colour.
			renderer.material.color = new Color(renderColor.r, renderColor.g, renderColor.b, 1f);
		}

		GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");

		// The position comes from MultiresolutionUtility using the camera on the object tagged
		// CameraInterface, with a centred anchor of (0.5, 0.5).
		challengesLocked.transform.localPosition = MultiresolutionUtility.CalculatePosition(380f, new Vector2(0.5f, 0.5f), cameraInterfaceObject.GetComponent<Camera>());
	}

	/// <summary>
	/// Reverses ShowWaitForOpponent: it resets the text, hides the object, sets alpha to 0 and
	/// moves it to challengesLockedOutPosition. Here the wait comes after the changes rather than
	/// before them.
	/// </summary>
	public IEnumerator HideWaitForOpponent()
	{
		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		if (text != null)
		{
			text.text = "Challenges Locked";
		}
		challengesLocked.SetActive(false);

		Renderer renderer = challengesLocked.GetComponent<Renderer>();
		if (renderer != null)
		{
			Color renderColor = renderer.material.color;
			renderer.material.color = new Color(renderColor.r, renderColor.g, renderColor.b, 0f);
		}

		challengesLocked.transform.localPosition = challengesLockedOutPosition;

		yield return new WaitForSeconds(0.01f);
	}

	/// <summary>
	/// Changes only the text; visibility, colour and position stay as ShowWaitForOpponent left
	/// them.
	/// </summary>
	public void SetWaitForOpponentToExit()
	{
		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		if (text != null)
		{
			text.text = LocalizationManager.Instance.GetText("GameplayOnlineNotRespond");
		}
	}

	/// <summary>
	/// The grey colour doubles as the disabled flag that IsNextStageDisabled reads. A null message
	/// keeps the current text but still greys the label.
	/// </summary>
	public void DisableNextStage(string message)
	{
		TextMesh text = nextStage.GetComponent<TextMesh>();
		if (text != null)
		{
			text.color = new Color(0.75f, 0.75f, 0.75f);

			if (message != null)
			{
				text.text = message;
			}
		}
	}

	public bool IsNextStageDisabled()
	{
		bool isDisabled = false;

		TextMesh text = nextStage.GetComponent<TextMesh>();
		if (text != null)
		{
			// The disabled state is inferred from colour: a red channel below 0.8 counts as
			// disabled. The 0.75 grey from DisableNextStage therefore reads as disabled, and any
			// colour with red at or above 0.8 reads as enabled. With no TextMesh the result is
			// false.
			if (text.color.r < 0.8f)
			{
				isDisabled = true;
			}
		}

		return isDisabled;
	}

	public void SetOpponent(string name, Sprite avatar)
	{
		if (onlineOpponentName != null)
		{
			TextMesh text = onlineOpponentName.GetComponent<TextMesh>();
			if (text != null)
			{
				// The name and its outline copy are written only when the name differs, and this
				// path is what keeps the outline in step with the name.
				if (text.text == null || text.text.Equals(name) == false)
				{
					text.text = name;

					if (onlineOpponentNameOutline != null)
					{
						text = onlineOpponentNameOutline.GetComponent<TextMesh>();
						if (text != null)
						{
							text.text = name;
						}
					}
				}
			}
		}

		if (onlineOpponentAvatar != null)
		{
			SpriteRenderer spriteRenderer = onlineOpponentAvatar.GetComponent<SpriteRenderer>();
			// Passing the sprite already shown changes nothing. A null avatar clears the sprite
			// but leaves the scale as it was.
			if (spriteRenderer != null && spriteRenderer.sprite != avatar)
			{
				spriteRenderer.sprite = avatar;
				if (avatar)
				{
					// The scale factor depends on the sprite's pixel width, so differently sized
					// sprites end up the same width on screen. Example: a 128-pixel-wide sprite
					// gives 4.186 / 128 ≈ 0.0327, and a 256-pixel one gets half that.
					float size = 4.186f / avatar.rect.width;
					onlineOpponentAvatar.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, size, size, 1f);
				}
			}
		}
	}

	public void SetOpponentStatus(string status)
	{
		// A null status is ignored, so the previous status stays on screen; otherwise the text and
		// its outline are written only when the status changes, as in SetOpponent.
		if (status != null && onlineOpponentStatus != null)
		{
			TextMesh text = onlineOpponentStatus.GetComponent<TextMesh>();
			if (text != null)
			{
				if (text.text == null || status.Equals(text.text) == false)
				{
					text.text = status;

					if (onlineOpponentStatusOutline != null)
					{
						text = onlineOpponentStatusOutline.GetComponent<TextMesh>();
						if (text != null)
						{
							text.text = status;
						}
					}
				}
			}
		}
	}
}
