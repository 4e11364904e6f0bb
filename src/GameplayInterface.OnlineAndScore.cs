/*
 * Coroutines that stage the online, defeat and victory screens: each one activates its objects and
 * moves a progress value i from 0 toward 1 by Time.deltaTime times a rate on each step. Positions
 * ease between each object's Out and In positions, and alpha is faded through the shared tempColor
 * field. After the loop, every animated value is set to its end value, because the loop stops
 * before i reaches exactly 1. Many loops stop early when
 * GameplayState.Instance.isInputVictoryScreen is true and clear it afterwards, so input skips the
 * step in progress. The score steps build the total from DIFFICULTY_BONUS plus miniBlockCount
 * times MINI_BLOCK_SCORE, and ShowScoreTitle saves a new best into PlayerState.
 */
using UnityEngine;
using System.Collections;

public partial class GameplayInterface{
	public IEnumerator ShowOnlineOpponent() {
		// The short wait puts the move at least one frame after the caller starts the coroutine.
		yield return new WaitForSeconds(0.01f);

		// When no object has the CameraInterface tag, the offset stays zero and the three objects
		// are only activated where they already are.
		Vector3 offset = Vector3.zero;
		GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");
		if(cameraInterfaceObject != null) {
			offset = MultiresolutionUtility.CalculatePosition(395.0f, new Vector2(0.51f, -0.18f), cameraInterfaceObject.GetComponent<Camera>());
		}

		// The offset is added to the current x and y rather than replacing them, so a second call
		// without HideOnlineOpponent shifts the objects by the offset again. Depth is set from
		// miniHeroVictoryInPosition.z.
		Vector3 position = onlineOpponentName.transform.localPosition;
		onlineOpponentName.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
		onlineOpponentName.SetActive(true);

		position = onlineOpponentStatus.transform.localPosition;
		onlineOpponentStatus.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
		onlineOpponentStatus.SetActive(true);

		position = onlineOpponentAvatar.transform.localPosition;
		onlineOpponentAvatar.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
		onlineOpponentAvatar.SetActive(true);
	}

	public IEnumerator HideOnlineOpponent() {
		yield return new WaitForSeconds(0.01f);

		Vector3 offset = Vector3.zero;
		GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");
		if(cameraInterfaceObject != null) {
			offset = MultiresolutionUtility.CalculatePosition(395.0f, new Vector2(0.51f, -0.18f), cameraInterfaceObject.GetComponent<Camera>());
		}

		// Subtracting the same camera-based offset puts x and y back where they were before
		// ShowOnlineOpponent, as long as the camera result has not changed between the two calls.
		Vector3 position = onlineOpponentName.transform.localPosition;
		onlineOpponentName.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, miniHeroVictoryInPosition.z);
		onlineOpponentName.SetActive(false);

		position = onlineOpponentStatus.transform.localPosition;
		// For the status and avatar, depth comes from the offset's z, while the name's depth comes
		// from miniHeroVictoryInPosition.z.
		onlineOpponentStatus.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, offset.z);
		onlineOpponentStatus.SetActive(false);

		position = onlineOpponentAvatar.transform.localPosition;
		onlineOpponentAvatar.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, offset.z);
		onlineOpponentAvatar.SetActive(false);
	}

	public IEnumerator ShowOnlineMap() {
		map.SetActive(true);

		// The scale is multiplied rather than assigned, so each call compounds it. Two calls give
		// 1.2 × 1.2 = 1.44 times the starting size.
		mapScale = 1.2f;
		miniMapTransform.localScale *= mapScale;
		miniHeroTransform[0].localScale *= mapScale;
		miniOpponent.transform.localScale *= mapScale;
		miniBlockRootTransform.localScale *= mapScale;
		mapTransform.localPosition = mapVictoryPosition;
		miniMapTransform.localPosition = miniMapVictoryOutPosition;
		miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;
		// This adds y × 0.2 to y, so the figure stays aligned with the enlarged map. For example,
		// y = 0.5 becomes 0.6. The z of miniHeroVictoryOutPosition is added to the current z, not
		// assigned to it.
		miniHeroTransform[0].localPosition += new Vector3(0.0f, miniHeroTransform[0].localPosition.y * (mapScale - 1.0f), miniHeroVictoryOutPosition.z);
		miniOpponent.transform.localPosition += new Vector3(0.0f, miniOpponent.transform.localPosition.y * (mapScale - 1.0f), miniHeroVictoryOutPosition.z);

		// At a rate of 2.5, the loop lasts about 0.4 s. At 60 fps each step adds about 0.0417, so
		// it takes about 24 frames. The hero and opponent do not move here; they only fade in.
		// This loop does not check for skip input.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			miniMapTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniMapVictoryOutPosition.x, miniMapVictoryInPosition.x, i),
				                           Mathfx.EaseOutCubic(miniMapVictoryOutPosition.y, miniMapVictoryInPosition.y, i),
				                           Mathfx.EaseOutCubic(miniMapVictoryOutPosition.z, miniMapVictoryInPosition.z, i));

			miniBlockRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.x, miniBlockRootVictoryInPosition.x, i),
				                                   Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.y, miniBlockRootVictoryInPosition.y, i),
				                                   Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.z, miniBlockRootVictoryInPosition.z, i));

			tempColor = miniHero[0].GetComponent<Renderer>().material.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			miniHero[0].GetComponent<Renderer>().material.color = tempColor;

			tempColor = miniOpponent.GetComponent<Renderer>().material.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			miniOpponent.GetComponent<Renderer>().material.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		// The final values are set after the loop because its last i is below 1, so the ease would
		// otherwise stop just short of the end.
		miniMapTransform.localPosition = miniMapVictoryInPosition;
		miniBlockRootTransform.localPosition = miniBlockRootVictoryInPosition;

		tempColor = miniHero[0].GetComponent<Renderer>().material.color;
		tempColor.a = 1.0f;
		miniHero[0].GetComponent<Renderer>().material.color = tempColor;

		tempColor = miniOpponent.GetComponent<Renderer>().material.color;
		tempColor.a = 1.0f;
		miniOpponent.GetComponent<Renderer>().material.color = tempColor;
	}

	public IEnumerator ShowOnlineHeadline(string headline) {
		yield return new WaitForSeconds(0.01f);

		onlineHeadline.SetActive(true);
		// The outline is updated only when the main headline has a TextMesh, so the two texts are
		// either both set or the outline keeps its old text.
		TextMesh mesh = onlineHeadline.GetComponent<TextMesh>();
		if(mesh != null) {
			mesh.text = headline;

			mesh = onlineHeadlineOutline.GetComponent<TextMesh>();
			if(mesh != null) {
				mesh.text = headline;
			}
		}
	}

	public IEnumerator HideOnlineHeadline(string headline) {
		yield return new WaitForSeconds(0.01f);

		// The headline is hidden only when IsHeadlineValid accepts the given string. Otherwise it
		// stays active.
		if(IsHeadlineValid(headline) == true) {
			onlineHeadline.SetActive(false);
		}
	}

	/// <summary>
	/// The sequence runs in order: slide in with fade, hold, play Unlock, switch to IdleUnlocked,
	/// hold again, then slide out with fade. None of it can be skipped. The three objects are not
	/// deactivated at the end; they are left at their Out positions with alpha 0.
	/// </summary>
	public IEnumerator ShowHidePadlockUnlocked() {
		padlock.SetActive(true);
		challengesLocked.SetActive(true);
		challengeToUnlock.SetActive(true);

		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			padlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(padlockOutPosition.x, padlockInPosition.x, i),
				                                         Mathfx.EaseOutCubic(padlockOutPosition.y, padlockInPosition.y, i),
				                                         Mathfx.EaseOutCubic(padlockOutPosition.z, padlockInPosition.z, i));

			challengesLockedTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengesLockedOutPosition.x, challengesLockedInPosition.x, i),
				                                                  Mathfx.EaseOutCubic(challengesLockedOutPosition.y, challengesLockedInPosition.y, i),
				                                                  Mathfx.EaseOutCubic(challengesLockedOutPosition.z, challengesLockedInPosition.z, i));

			challengeToUnlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengeToUnlockOutPosition.x, challengeToUnlockInPosition.x, i),
				                                                   Mathfx.EaseOutCubic(challengeToUnlockOutPosition.y, challengeToUnlockInPosition.y, i),
				                                                   Mathfx.EaseOutCubic(challengeToUnlockOutPosition.z, challengeToUnlockInPosition.z, i));

			// EaseInCubic makes the alpha rise slowly at first and quickly near the end, while the
			// position ease-out has already slowed. The padlock itself is moved but never faded.
			tempColor = challengesLockedMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0.0f, 1.0f, i);
			challengesLockedMaterial.color = tempColor;

			tempColor = challengeToUnlockMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0.0f, 1.0f, i);
			challengeToUnlockMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		padlockTransform.localPosition = padlockInPosition;
		challengesLockedTransform.localPosition = challengesLockedInPosition;
		challengeToUnlockTransform.localPosition = challengeToUnlockInPosition;

		tempColor = challengesLockedMaterial.color;
		tempColor.a = 1.0f;
		challengesLockedMaterial.color = tempColor;

		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 1.0f;
		challengeToUnlockMaterial.color = tempColor;

		yield return new WaitForSeconds(HOLD_UNLOCK_PADLOCK_DURATION);

		// CrossFade blends from the current clip into Unlock. The wait of UNLOCK_PADLOCK_DURATION
		// gives the clip time to play before the idle clip replaces it.
		padlockAnimation.CrossFade("Unlock");
		yield return new WaitForSeconds(UNLOCK_PADLOCK_DURATION);

		padlockAnimation.CrossFade("IdleUnlocked");
		yield return new WaitForSeconds(HOLD_UNLOCK_PADLOCK_DURATION);

		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			padlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(padlockInPosition.x, padlockOutPosition.x, i),
				                                         Mathfx.EaseOutCubic(padlockInPosition.y, padlockOutPosition.y, i),
				                                         Mathfx.EaseOutCubic(padlockInPosition.z, padlockOutPosition.z, i));

			challengesLockedTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengesLockedInPosition.x, challengesLockedOutPosition.x, i),
				                                                  Mathfx.EaseOutCubic(challengesLockedInPosition.y, challengesLockedOutPosition.y, i),
				                                                  Mathfx.EaseOutCubic(challengesLockedInPosition.z, challengesLockedOutPosition.z, i));

			challengeToUnlockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(challengeToUnlockInPosition.x, challengeToUnlockOutPosition.x, i),
				                                                   Mathfx.EaseOutCubic(challengeToUnlockInPosition.y, challengeToUnlockOutPosition.y, i),
				                                                   Mathfx.EaseOutCubic(challengeToUnlockInPosition.z, challengeToUnlockOutPosition.z, i));

			tempColor = challengesLockedMaterial.color;
			// Reversed ease-in, from 1 to 0: the alpha stays near 1 for most of the slide out,
			// then drops near the end.
			tempColor.a = Mathfx.EaseInCubic(1.0f, 0.0f, i);
			challengesLockedMaterial.color = tempColor;

			tempColor = challengeToUnlockMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(1.0f, 0.0f, i);
			challengeToUnlockMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		padlockTransform.localPosition = padlockOutPosition;
		challengesLockedTransform.localPosition = challengesLockedOutPosition;
		challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;

		tempColor = challengesLockedMaterial.color;
		tempColor.a = 0.0f;
		challengesLockedMaterial.color = tempColor;

		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 0.0f;
		challengeToUnlockMaterial.color = tempColor;
	}

	public IEnumerator ShowDeathTitle() {
		gameOver.SetActive(true);
		skull.SetActive(true);

		// The skull moves with the title but is not faded; only the title's material alpha
		// changes. This loop cannot be skipped.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			gameOverTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(gameOverOutPosition.x, gameOverInPosition.x, i),
				                                          Mathfx.EaseOutCubic(gameOverOutPosition.y, gameOverInPosition.y, i),
				                                          Mathfx.EaseOutCubic(gameOverOutPosition.z, gameOverInPosition.z, i));

			skullTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(skullOutPosition.x, skullInPosition.x, i),
				                                       Mathfx.EaseOutCubic(skullOutPosition.y, skullInPosition.y, i),
				                                       Mathfx.EaseOutCubic(skullOutPosition.z, skullInPosition.z, i));

			tempColor = gameOverMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0.0f, 1.0f, i);
			gameOverMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		gameOverTransform.localPosition = gameOverInPosition;
		skullTransform.localPosition = skullInPosition;

		tempColor = gameOverMaterial.color;
		tempColor.a = 1.0f;
		gameOverMaterial.color = tempColor;
	}

	/// <summary>
	/// There are three phases: slide in at rate 2 (about 0.5 s), hold at rate 1 (about 1 s), and
	/// slide out at rate 2. Each phase ends with the objects at their final values, whether the
	/// loop finished or was skipped.
	/// </summary>
	public IEnumerator ShowAlmightreeSeedlingResurrected() {
		almightreeMini.SetActive(true);
		almightreeSeedling.SetActive(true);
		resurrected.SetActive(true);

		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
			// This check runs only in single player, and it runs before any animation, so skipping
			// cannot prevent it.
			AchievementReportManager.Instance.CheckCloseEnough(miniBlockCount);
		}

		// The flag is cleared before each phase, so input that arrived earlier does not skip it.
		// Each input skips only the phase it arrives in.
		GameplayState.Instance.isInputVictoryScreen = false;
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			almightreeMiniTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(almightreeMiniOutPosition.x, almightreeMiniInPosition.x, i),
				                                                Mathfx.EaseOutCubic(almightreeMiniOutPosition.y, almightreeMiniInPosition.y, i),
				                                                Mathfx.EaseOutCubic(almightreeMiniOutPosition.z, almightreeMiniInPosition.z, i));

			almightreeSeedlingTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.x, almightreeSeedlingInPosition.x, i),
				                                                    Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.y, almightreeSeedlingInPosition.y, i),
				                                                    Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.z, almightreeSeedlingInPosition.z, i));

			resurrectedTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(resurrectedOutPosition.x, resurrectedInPosition.x, i),
				                                             Mathfx.EaseOutCubic(resurrectedOutPosition.y, resurrectedInPosition.y, i),
				                                             Mathfx.EaseOutCubic(resurrectedOutPosition.z, resurrectedInPosition.z, i));

			tempColor = almightreeSeedlingMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			almightreeSeedlingMaterial.color = tempColor;

			tempColor = resurrectedMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			resurrectedMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		almightreeMiniTransform.localPosition = almightreeMiniInPosition;
		almightreeSeedlingTransform.localPosition = almightreeSeedlingInPosition;
		resurrectedTransform.localPosition = resurrectedInPosition;

		tempColor = almightreeSeedlingMaterial.color;
		tempColor.a = 1.0f;
		almightreeSeedlingMaterial.color = tempColor;

		tempColor = resurrectedMaterial.color;
		tempColor.a = 1.0f;
		resurrectedMaterial.color = tempColor;

		GameplayState.Instance.isInputVictoryScreen = false;
		// This loop only waits. Breaking out of it ends the hold early and starts the slide out at
		// once.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 1.0f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			yield return new WaitForSeconds(0.01f);
		}

		GameplayState.Instance.isInputVictoryScreen = false;
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			// Ease-in makes the objects leave slowly and then speed up. This mirrors the ease-out
			// used on entry.
			almightreeMiniTransform.localPosition = new Vector3(Mathfx.EaseInCubic(almightreeMiniInPosition.x, almightreeMiniOutPosition.x, i),
				                                                Mathfx.EaseInCubic(almightreeMiniInPosition.y, almightreeMiniOutPosition.y, i),
				                                                Mathfx.EaseInCubic(almightreeMiniInPosition.z, almightreeMiniOutPosition.z, i));

			almightreeSeedlingTransform.localPosition = new Vector3(Mathfx.EaseInCubic(almightreeSeedlingInPosition.x, almightreeSeedlingOutPosition.x, i),
				                                                    Mathfx.EaseInCubic(almightreeSeedlingInPosition.y, almightreeSeedlingOutPosition.y, i),
				                                                    Mathfx.EaseInCubic(almightreeSeedlingInPosition.z, almightreeSeedlingOutPosition.z, i));

			resurrectedTransform.localPosition = new Vector3(Mathfx.EaseInCubic(resurrectedInPosition.x, resurrectedOutPosition.x, i),
				                                             Mathfx.EaseInCubic(resurrectedInPosition.y, resurrectedOutPosition.y, i),
				                                             Mathfx.EaseInCubic(resurrectedInPosition.z, resurrectedOutPosition.z, i));

			tempColor = almightreeSeedlingMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			almightreeSeedlingMaterial.color = tempColor;

			tempColor = resurrectedMaterial.color;
			tempColor.a = Mathfx.Linear(1.0f, 0.0f, i);
			resurrectedMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		almightreeMiniTransform.localPosition = almightreeMiniOutPosition;
		almightreeSeedlingTransform.localPosition = almightreeSeedlingOutPosition;
		resurrectedTransform.localPosition = resurrectedOutPosition;

		tempColor = almightreeSeedlingMaterial.color;
		tempColor.a = 0.0f;
		almightreeSeedlingMaterial.color = tempColor;

		tempColor = resurrectedMaterial.color;
		tempColor.a = 0.0f;
		resurrectedMaterial.color = tempColor;

		almightreeMini.SetActive(false);
		almightreeSeedling.SetActive(false);
		resurrected.SetActive(false);

		// The flag is cleared on exit so that the next skippable coroutine does not stop at once.
		GameplayState.Instance.isInputVictoryScreen = false;
	}

	public IEnumerator ShowMapVictory() {
		map.SetActive(true);
		// The scale is a fixed 1.2 factor, not the mapScale field, and it compounds on repeated
		// calls just as in ShowOnlineMap.
		miniMapTransform.localScale *= 1.2f;
		miniHeroTransform[0].localScale *= 1.2f;
		miniBlockRootTransform.localScale *= 1.2f;

		mapTransform.localPosition = mapVictoryPosition;
		miniMapTransform.localPosition = miniMapVictoryOutPosition;
		miniHeroTransform[0].localPosition = miniHeroVictoryOutPosition;
		miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;

		// The flag is not cleared before this loop, so a value left true by an earlier step makes
		// the loop stop on its first check. The positions are then set to their In values below.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			miniMapTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniMapVictoryOutPosition.x, miniMapVictoryInPosition.x, i),
				                                         Mathfx.EaseOutCubic(miniMapVictoryOutPosition.y, miniMapVictoryInPosition.y, i),
				                                         Mathfx.EaseOutCubic(miniMapVictoryOutPosition.z, miniMapVictoryInPosition.z, i));

			miniHeroTransform[0].localPosition = new Vector3(Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.x, miniHeroVictoryInPosition.x, i),
				                                             Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.y, miniHeroVictoryInPosition.y, i),
				                                             Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.z, miniHeroVictoryInPosition.z, i));

			miniBlockRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.x, miniBlockRootVictoryInPosition.x, i),
				                                               Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.y, miniBlockRootVictoryInPosition.y, i),
				                                               Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.z, miniBlockRootVictoryInPosition.z, i));

			yield return new WaitForSeconds(0.01f);
		}

		miniMapTransform.localPosition = miniMapVictoryInPosition;
		miniHeroTransform[0].localPosition = miniHeroVictoryInPosition;
		miniBlockRootTransform.localPosition = miniBlockRootVictoryInPosition;
		GameplayState.Instance.isInputVictoryScreen = false;
	}

	/// <summary>
	/// The objects slide out in reverse order of ShowMapVictory, with ease-in. Scales and active
	/// state are not changed here.
	/// </summary>
	public IEnumerator HideMapVictory() {
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			miniBlockRootTransform.localPosition = new Vector3(Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.x, miniBlockRootVictoryOutPosition.x, i),
				                                               Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.y, miniBlockRootVictoryOutPosition.y, i),
				                                               Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.z, miniBlockRootVictoryOutPosition.z, i));

			miniHeroTransform[0].localPosition = new Vector3(Mathfx.EaseInCubic(miniHeroVictoryInPosition.x, miniHeroVictoryOutPosition.x, i),
				                                             Mathfx.EaseInCubic(miniHeroVictoryInPosition.y, miniHeroVictoryOutPosition.y, i),
				                                             Mathfx.EaseInCubic(miniHeroVictoryInPosition.z, miniHeroVictoryOutPosition.z, i));

			miniMapTransform.localPosition = new Vector3(Mathfx.EaseInCubic(miniMapVictoryInPosition.x, miniMapVictoryOutPosition.x, i),
				                                         Mathfx.EaseInCubic(miniMapVictoryInPosition.y, miniMapVictoryOutPosition.y, i),
				                                         Mathfx.EaseInCubic(miniMapVictoryInPosition.z, miniMapVictoryOutPosition.z, i));

			yield return new WaitForSeconds(0.01f);
		}

		miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;
		miniHeroTransform[0].localPosition = miniHeroVictoryOutPosition;
		miniMapTransform.localPosition = miniMapVictoryOutPosition;
		GameplayState.Instance.isInputVictoryScreen = false;
	}

	public IEnumerator PopMiniMapVictory(int row, int column) {
		// The y position is stored in sourceWidthMiniBlock and the x position in
		// sourceHeightMiniBlock. The loop eases x toward -0.15 and y toward 0.175. Row and column
		// must be within the bounds of both miniBlockTransform and miniBlock.
		float sourceWidthMiniBlock = miniBlockTransform[row, column].localPosition.y;
		float sourceHeightMiniBlock = miniBlockTransform[row, column].localPosition.x;
		// A random length between 0.2 and 0.25 s keeps blocks popped at the same time from
		// finishing together. The loop rate is its inverse, for example 1 / 0.2 = 5.
		float popDuration = Random.Range(0.2f, 0.25f);

		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / popDuration)) {
			miniBlockTransform[row, column].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlock, -0.15f, i),
				                                                        Mathfx.EaseOutSine(sourceWidthMiniBlock, 0.175f, i),
				                                                        miniBlockTransform[row, column].localPosition.z);

			// The first step sets a uniform scale of 0.01, whatever the block's scale was, then
			// shrinks it linearly to 0.
			miniBlockTransform[row, column].localScale = Vector3.one * Mathfx.Linear(0.01f, 0.0f, i);
			yield return new WaitForSeconds(0.01f);
		}

		// After the pop, the block is parked at a fixed spot with zero scale and then deactivated.
		miniBlockTransform[row, column].localPosition = new Vector3(-0.006f, -0.05f, miniBlockTransform[row, column].localPosition.z);
		miniBlockTransform[row, column].localScale = Vector3.zero;
		miniBlock[row, column].SetActive(false);
	}

	public IEnumerator ShowDifficultyBonusScore() {
		score.SetActive(true);
		difficultyBonusTitle.SetActive(true);

		// The score and bonus title slide in and fade in over about 0.5 s. When skip input ends
		// the loop, the flag is not cleared here. It is still true when the next skippable loop
		// checks it, so that loop ends too.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			scoreTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreOutPosition.x, scoreInPosition.x, i),
				                                       Mathfx.EaseOutCubic(scoreOutPosition.y, scoreInPosition.y, i),
				                                       Mathfx.EaseOutCubic(scoreOutPosition.z, scoreInPosition.z, i));

			difficultyBonusTitleTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.x, difficultyBonusTitleInPosition.x, i),
				                                                      Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.y, difficultyBonusTitleInPosition.y, i),
				                                                      Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.z, difficultyBonusTitleInPosition.z, i));

			tempColor = scoreMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			scoreMaterial.color = tempColor;

			tempColor = difficultyBonusTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			difficultyBonusTitleMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		scoreTransform.localPosition = scoreInPosition;
		difficultyBonusTitleTransform.localPosition = difficultyBonusTitleInPosition;

		tempColor = scoreMaterial.color;
		tempColor.a = 1.0f;
		scoreMaterial.color = tempColor;

		tempColor = difficultyBonusTitleMaterial.color;
		tempColor.a = 1.0f;
		difficultyBonusTitleMaterial.color = tempColor;
	}

	public IEnumerator HoldHideDifficultyBonus() {
		// The score text is set to the difficulty bonus alone, which is the value that
		// CountingScore starts counting from.
		scoreTextMesh.text = DIFFICULTY_BONUS[(int)PlayerState.Instance.difficulty] + string.Empty;
		// This is a hold of about SHOW_DIFFICULTY_BONUS_DURATION, 2 s, before the bonus title is hidden.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / SHOW_DIFFICULTY_BONUS_DURATION)) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			yield return new WaitForSeconds(0.01f);
		}

		// Only the bonus title is faded and deactivated. The score object stays visible so the
		// count can continue on it.
		tempColor = difficultyBonusTitleMaterial.color;
		tempColor.a = 0.0f;
		difficultyBonusTitleMaterial.color = tempColor;
		difficultyBonusTitle.SetActive(false);
		GameplayState.Instance.isInputVictoryScreen = false;
	}

	public IEnumerator CountingScore() {
		// The counter starts at the bonus and adds the block score. The total time is 0.25 s per
		// mini block, for example 8 blocks give 2 s.
		int currentScore = DIFFICULTY_BONUS[(int)PlayerState.Instance.difficulty];
		int remainingScore = miniBlockCount * MINI_BLOCK_SCORE[(int)PlayerState.Instance.difficulty];

		float countingDuration = miniBlockCount * 0.25f;
		float remainingDuration = countingDuration;

		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / countingDuration)) {
			if(GameplayState.Instance.isInputVictoryScreen == true) {
				break;
			}

			// Each step adds the points still left, divided by the time still left, times the
			// frame time, rounded. Example: 800 left over 2 s with a 0.02 s frame gives 8. That
			// leaves 792 over 1.98 s. Working from what is left keeps rounding errors from
			// building up. The division is done in float, because remainingDuration is a float.
			int deltaScore = Mathf.RoundToInt((remainingScore / remainingDuration) * Time.deltaTime);
			currentScore += deltaScore;
			scoreTextMesh.text = currentScore + string.Empty;

			remainingScore -= deltaScore;
			remainingDuration -= Time.deltaTime;

			yield return new WaitForSeconds(0.01f);
		}

		// The exact total is written after the loop, so rounding or skip input never leaves a
		// partial score on screen.
		scoreTextMesh.text = (DIFFICULTY_BONUS[(int)PlayerState.Instance.difficulty] + miniBlockCount * MINI_BLOCK_SCORE[(int)PlayerState.Instance.difficulty]) + string.Empty;
	}

	public IEnumerator ShowScoreFinal() {
		// This moves the score from the position ShowDifficultyBonusScore left it at to
		// scoreLastPosition, over about 0.5 s. It cannot be skipped.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f) {
			scoreTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreInPosition.x, scoreLastPosition.x, i),
				                                       Mathfx.EaseOutCubic(scoreInPosition.y, scoreLastPosition.y, i),
				                                       Mathfx.EaseOutCubic(scoreInPosition.z, scoreLastPosition.z, i));
			yield return new WaitForSeconds(0.01f);
		}

		scoreTransform.localPosition = scoreLastPosition;
	}

	public IEnumerator ShowScoreTitle() {
		int totalScore = DIFFICULTY_BONUS[(int)PlayerState.Instance.difficulty] + miniBlockCount * MINI_BLOCK_SCORE[(int)PlayerState.Instance.difficulty];

		// Only a strictly higher total replaces the stored score for the stage and records the
		// difficulty. An equal score changes nothing, and the title text keeps whatever it already
		// held.
		if(totalScore > PlayerState.Instance.stageScore[PlayerState.Instance.indexStage]) {
			PlayerState.Instance.stageScore[PlayerState.Instance.indexStage] = totalScore;
			PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] = PlayerState.Instance.difficulty;

			scoreTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayNewBestScore");

			if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
				// These achievement checks run only after a new best has been written into
				// PlayerState, and only in single player.
				AchievementReportManager.Instance.CheckAgileDreamer();
				AchievementReportManager.Instance.CheckRunningSage();
			}
		}

		// The title is shown and animated whether or not a new best was set. Only its text depends
		// on that check.
		scoreTitle.SetActive(true);

		// The title slides in with ease-out while its alpha rises linearly over about 0.4 s. It
		// cannot be skipped, and the title stays in place at full alpha afterwards.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			scoreTitleTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreTitleOutPosition.x, scoreTitleInPosition.x, i),
				                                            Mathfx.EaseOutCubic(scoreTitleOutPosition.y, scoreTitleInPosition.y, i),
				                                            Mathfx.EaseOutCubic(scoreTitleOutPosition.z, scoreTitleInPosition.z, i));

			tempColor = scoreTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			scoreTitleMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
		}

		scoreTitleTransform.localPosition = scoreTitleInPosition;

		tempColor = scoreTitleMaterial.color;
		tempColor.a = 1.0f;
		scoreTitleMaterial.color = tempColor;
	}
}
