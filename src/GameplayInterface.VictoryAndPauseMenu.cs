/*
 * Drives the gameplay overlay's timed animations as Unity coroutines: the victory title, the red
 * danger pulse on the mini map, mini map blocks that shake and crumble, the sunsphere dock, and
 * the slide-and-fade panels for resume, restart, exit and next stage. It also holds a few
 * immediate setters for mini map markers and button transparency. Most animations step a progress
 * value from 0 toward 1 by the frame's deltaTime times a rate, ease between stored out and in
 * positions, and yield about 0.01 seconds. They then snap to the final values, because the last
 * drawn step stops short of 1. Mini map coroutines wait while GameplayState reports a pause and
 * stop early on victory; the sunsphere dock checks only pause, and the menu panels and victory
 * title check neither.
 */
using UnityEngine;
using System.Collections;

public partial class GameplayInterface : MonoBehaviour {
	/// <summary>
	/// Shows victory title.
	/// </summary>
	public IEnumerator ShowWinTitle (bool isOnlineWin, int playerIndex = 0) {
		// Local speed race shows a winner heading with a 1-based player number, so playerIndex 0
		// displays as player 1. Online speed race shows this user's name over a win or lose line
		// chosen by isOnlineWin. Any other mode leaves both texts as they were.
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			victoryStageNumberTextMesh.text = LocalizationManager.Instance.GetText ("GameplayWinner");
			victoryStageNameTextMesh.text = LocalizationManager.Instance.GetText ("GameplayPlayer") + (playerIndex + 1);
		} else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			// Set text.
			victoryStageNumberTextMesh.text = MultiplayerManager.Instance.GetUserName ();
			victoryStageNameTextMesh.text = isOnlineWin ? LocalizationManager.Instance.GetText ("GameplayWin") : LocalizationManager.Instance.GetText ("GameplayLose");
		}

		// The three objects are activated before the loop so every eased step of position and
		// alpha is visible.
		trophy.SetActive (true);
		victoryStageNumber.SetActive (true);
		victoryStageName.SetActive (true);

		// At a rate of 2.5 per second the slide takes roughly 0.4 seconds when each resume covers
		// one frame. The loop checks neither pause nor victory, so it always runs to its end.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			// Position.
			trophyTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (trophyOutPosition.x, trophyInPosition.x, i),
			                                             Mathfx.EaseOutCubic (trophyOutPosition.y, trophyInPosition.y, i),
			                                             Mathfx.EaseOutCubic (trophyOutPosition.z, trophyInPosition.z, i));
			victoryStageNumberTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (victoryStageNumberOutPosition.x, victoryStageNumberInPosition.x, i),
			                                                         Mathfx.EaseOutCubic (victoryStageNumberOutPosition.y, victoryStageNumberInPosition.y, i),
			                                                         Mathfx.EaseOutCubic (victoryStageNumberOutPosition.z, victoryStageNumberInPosition.z, i));
			victoryStageNameTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (victoryStageNameOutPosition.x, victoryStageNameInPosition.x, i),
			                                                       Mathfx.EaseOutCubic (victoryStageNameOutPosition.y, victoryStageNameInPosition.y, i),
			                                                       Mathfx.EaseOutCubic (victoryStageNameOutPosition.z, victoryStageNameInPosition.z, i));

			// Alpha.
			tempColor = victoryStageNumberMaterial.color;
			// Color is a struct, so alpha is changed on a copy held in the shared tempColor field
			// and then written back. The read and the write have no yield between them, so another
			// coroutine using tempColor cannot slip in.
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			victoryStageNumberMaterial.color = tempColor;
			tempColor = victoryStageNameMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			victoryStageNameMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		// The loop exits as soon as i reaches 1 without drawing that step, so positions and alpha
		// are forced to their exact final values here.
		trophyTransform.localPosition = trophyInPosition;
		victoryStageNumberTransform.localPosition = victoryStageNumberInPosition;
		victoryStageNameTransform.localPosition = victoryStageNameInPosition;

		tempColor = victoryStageNumberMaterial.color;
		tempColor.a = 1.0f;
		victoryStageNumberMaterial.color = tempColor;

		tempColor = victoryStageNameMaterial.color;
		tempColor.a = 1.0f;
		victoryStageNameMaterial.color = tempColor;
	}

	/// <summary>
	/// Toggles mini map red color to hero in danger.
	/// </summary>
	public IEnumerator ToggleRedMiniMap (float shakeDuration) {
		// previousColorValue and currentColorValue hold the last two pulse samples. isColorDown
		// records whether the latest sample fell; the settle loop below uses it to find a peak.
		float currentColorValue = 0.0f;
		float previousColorValue = 0.0f;
		bool isColorDown = false;

		// The rate 1/shakeDuration makes this loop last about shakeDuration seconds. While paused
		// the coroutine sits in the inner wait, and i grows only once per outer pass, so paused
		// time is barely counted.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / shakeDuration)) { 
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			if (GameplayState.Instance.isGameVictory) {
				break;
			} 
			previousColorValue = currentColorValue;
			// PingPong over Time.time climbs from 0 to 1 and back every two seconds; for example,
			// Time.time 3.3 gives 0.7. Feeding that value to green and blue with red fixed at 1
			// fades the map between pure red and white. The material's shader must expose _Color.
			currentColorValue = Mathf.PingPong (Time.time, 1.0f);
			isColorDown = currentColorValue < previousColorValue;
			miniMapMaterial.SetColor ("_Color", new Color (1.0f, currentColorValue, currentColorValue));
			yield return new WaitForSeconds (0.01f);
		}

		// Settle loop: it keeps sampling until the pulse reaches 0.9, or until it has risen and
		// then starts to fall. This way the switch to white below starts from a pale tint rather
		// than jumping from red. If the pulse was falling when the timed loop ended, isColorDown
		// is cleared at the first rising sample. From then on a later drop counts as a peak. For
		// example, samples 0.5 then 0.6 keep the loop going until a sample of at least 0.9 ends
		// it.
		while (currentColorValue < 0.9f) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			if (GameplayState.Instance.isGameVictory) {
				break;
			} 
			if (!isColorDown) {
				if(currentColorValue < previousColorValue) {
					break;
				}
			} else if (currentColorValue >= previousColorValue) {
				isColorDown = false;
			}
			previousColorValue = currentColorValue;
			currentColorValue = Mathf.PingPong (Time.time, 1.0f);
			miniMapMaterial.SetColor ("_Color",  new Color (1.0f, currentColorValue, currentColorValue));
			yield return new WaitForSeconds (0.01f);
		}

		// Restored to white on every exit path, including when victory ended the pulse early.
		miniMapMaterial.SetColor ("_Color", Color.white);
	}

	/// <summary>
	/// Whether the mini map has a block at the row and column; its holes have none.
	/// </summary>
	public bool IsMiniBlock (int row, int column) {
		// True means an object is stored at that cell. Indices outside the miniBlock array throw.
		return miniBlock[row, column] != null;
	}

	/// <summary>
	/// Toggles the red mini block when falling.
	/// </summary>
	public IEnumerator ToggleRedFallMiniBlock (int row, int column, float shakeDuration) {
		// Renderer.material gives this renderer its own material instance, so the red tint affects
		// only this block.
		Material miniBlockMaterial = miniBlock[row, column].GetComponent <Renderer> ().material;
		float colorValue = 0.0f;
		// The rest position is saved so the jitter stays centred. Each cell owns a 2x2 group of
		// small pieces at rows row*2 and row*2+1 and columns column*2 and column*2+1. For example,
		// cell (3,1) uses (6,2), (7,2), (6,3) and (7,3), so the small arrays must be twice as
		// large in each dimension.
		Vector3 miniBlockPosition = miniBlockTransform[row, column].localPosition;
		Vector3 miniBlockSmallPosition1 = miniBlockSmallTransform[(row) * 2, (column) * 2].localPosition;
		Vector3 miniBlockSmallPosition2 = miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localPosition;
		Vector3 miniBlockSmallPosition3 = miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localPosition;
		Vector3 miniBlockSmallPosition4 = miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localPosition;
		
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / shakeDuration)) { 
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			if (GameplayState.Instance.isGameVictory) {
				break;
			} 
			// Each step jitters x and y within 0.0015 of the saved rest position, not of the last
			// jittered one, so the shake never drifts away.
			miniBlockTransform[row, column].localPosition = new Vector3 (Random.Range (miniBlockPosition.x - 0.0015f, miniBlockPosition.x + 0.0015f),
			                                                             Random.Range (miniBlockPosition.y - 0.0015f, miniBlockPosition.y + 0.0015f),
			                                                             miniBlockPosition.z);
			colorValue = Mathf.PingPong (Time.time, 1.0f);
			miniBlockMaterial.SetColor ("_Color", new Color (1.0f, colorValue, colorValue)); 
			yield return new WaitForSeconds (0.01f);
		}
		// The count drops once the shake ends, even when victory cut it short. In that case the
		// fall loop below breaks at its first step and jumps straight to the final state.
		miniBlockCount--;
		miniBlockMaterial.SetColor ("_Color", Color.white);
		miniBlockSmall[(row) * 2, (column) * 2].SetActive (true);
		miniBlockSmall[(row) * 2 + 1, (column) * 2].SetActive (true);
		miniBlockSmall[(row) * 2, (column) * 2 + 1].SetActive (true);
		miniBlockSmall[(row) * 2 + 1, (column) * 2 + 1].SetActive (true);

		// The local x axis is the fall direction here. The large block's x is read after the
		// shake, so it starts from its last jittered x, while its y returns to the saved rest y.
		float sourceHeightMiniBlock = miniBlockTransform[row, column].localPosition.x;
		float sourceHeightMiniBlockSmall1 = miniBlockSmallTransform[(row) * 2, (column) * 2].localPosition.x;
		float sourceHeightMiniBlockSmall2 = miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localPosition.x;
		float sourceHeightMiniBlockSmall3 = miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localPosition.x;
		float sourceHeightMiniBlockSmall4 = miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localPosition.x;
		// Each piece draws its drop distance from its own range, so the four small pieces separate
		// as they fall. The whole fall lasts a random 0.8 to 1.6 seconds.
		float targetHeightMiniBlock = sourceHeightMiniBlock + Random.Range (0.1f, 0.3f);
		float targetHeightMiniBlockSmall1 = sourceHeightMiniBlockSmall1 + Random.Range (0.2f, 0.3f);
		float targetHeightMiniBlockSmall2 = sourceHeightMiniBlockSmall2 + Random.Range (0.15f, 0.25f);
		float targetHeightMiniBlockSmall3 = sourceHeightMiniBlockSmall3 + Random.Range (0.1f, 0.2f);
		float targetHeightMiniBlockSmall4 = sourceHeightMiniBlockSmall4 + Random.Range (0.05f, 0.15f);
		float fallDuration = Random.Range (0.8f, 1.6f);

		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / fallDuration)) { 
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			if (GameplayState.Instance.isGameVictory) {
				break;
			} 
			// Position.
			miniBlockTransform[row, column].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlock, targetHeightMiniBlock, i), 
			                                                             miniBlockPosition.y, miniBlockPosition.z);
			miniBlockSmallTransform[(row) * 2, (column) * 2].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlockSmall1, targetHeightMiniBlockSmall1, i), 
			                                                                              miniBlockSmallPosition1.y, miniBlockSmallPosition1.z);
			miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlockSmall2, targetHeightMiniBlockSmall2, i), 
			                                                                                  miniBlockSmallPosition2.y, miniBlockSmallPosition2.z);
			miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlockSmall3, targetHeightMiniBlockSmall3, i), 
			                                                                                  miniBlockSmallPosition3.y, miniBlockSmallPosition3.z);
			miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlockSmall4, targetHeightMiniBlockSmall4, i), 
			                                                                                      miniBlockSmallPosition4.y, miniBlockSmallPosition4.z);

			// Scale.
			miniBlockTransform[row, column].localScale = Vector3.one * Mathfx.Linear (0.00875f, 0.0f, i);
			miniBlockSmallTransform[(row) * 2, (column) * 2].localScale = Vector3.one * Mathfx.Linear (0.00875f, 0.0f, i);
			miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localScale = Vector3.one * Mathfx.Linear (0.00875f, 0.0f, i);
			miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localScale = Vector3.one * Mathfx.Linear (0.00875f, 0.0f, i);
			miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localScale = Vector3.one * Mathfx.Linear (0.00875f, 0.0f, i);

			yield return new WaitForSeconds (0.01f);
		}

		// The loop never draws i equal to 1, so the end positions are set explicitly. Only x
		// moves; y and z stay at each piece's starting values.
		miniBlockTransform[row, column].localPosition = new Vector3 (targetHeightMiniBlock, miniBlockPosition.y, miniBlockPosition.z);
		miniBlockSmallTransform[(row) * 2, (column) * 2].localPosition = new Vector3 (targetHeightMiniBlockSmall1, miniBlockSmallPosition1.y, miniBlockSmallPosition1.z);
		miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localPosition = new Vector3 (targetHeightMiniBlockSmall2, miniBlockSmallPosition2.y, miniBlockSmallPosition2.z);
		miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localPosition = new Vector3 (targetHeightMiniBlockSmall3, miniBlockSmallPosition3.y, miniBlockSmallPosition3.z);
		miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localPosition = new Vector3 (targetHeightMiniBlockSmall4, miniBlockSmallPosition4.y, miniBlockSmallPosition4.z);

		miniBlockTransform[row, column].localScale = Vector3.zero;
		miniBlockSmallTransform[(row) * 2, (column) * 2].localScale = Vector3.zero;
		miniBlockSmallTransform[(row) * 2 + 1, (column) * 2].localScale = Vector3.zero;
		miniBlockSmallTransform[(row) * 2, (column) * 2 + 1].localScale = Vector3.zero;
		miniBlockSmallTransform[(row) * 2 + 1, (column) * 2 + 1].localScale = Vector3.zero;

		// The objects are deactivated but stay stored in miniBlock, so IsMiniBlock still returns
		// true for this cell afterwards. Their positions are left at the fallen targets with zero
		// scale.
		miniBlock[row, column].SetActive (false);
		miniBlockSmall[(row) * 2, (column) * 2].SetActive (false);
		miniBlockSmall[(row) * 2 + 1, (column) * 2].SetActive (false);
		miniBlockSmall[(row) * 2, (column) * 2 + 1].SetActive (false);
		miniBlockSmall[(row) * 2 + 1, (column) * 2 + 1].SetActive (false);
	}

	/// <summary>
	/// Falls the random mini block.
	/// </summary>
	public IEnumerator FallRandomMiniBlock (int index, int currentPhaseColumn, int currentPhase) {
		// The slot reads as unavailable from here until the fall and its cooldown have both
		// finished.
		isEnableFallRandomMiniBlock [index] = false;
		fallRandomMiniBlock[index].SetActive (true);
		// y is drawn from a strip 0.0175 wide chosen by currentPhaseColumn; for example, column 2
		// gives a value between 0.1475 and 0.165. z is fixed at 1.
		fallRandomMiniBlockTransform [index].localPosition = new Vector3 (Random.Range (0.0325f, 0.0150f),
		                                                                  Random.Range (0.2f - 0.0175f * currentPhaseColumn, 0.2f - 0.0175f * (currentPhaseColumn + 1)), 1.0f); 
		// Define temp variable.
		float sourceScaleMiniBlockSmall = Random.Range (0.0150f, 0.0175f);
		// The start scale is kept so the shrink below runs from it down to zero.
		fallRandomMiniBlockTransform [index].localScale = Vector3.one * sourceScaleMiniBlockSmall;
		float sourceHeightMiniBlockSmall = fallRandomMiniBlockTransform [index].localPosition.x;
		// The piece drops a random 0.2 to 0.5 along x over a random 0.5 to 1.5 seconds.
		float targetHeightMiniBlockSmall = sourceHeightMiniBlockSmall + Random.Range (0.2f, 0.5f);
		float fallDuration = Random.Range(0.5f, 1.5f);
		
		// Animate falling.
		for(float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / fallDuration)) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			if (GameplayState.Instance.isGameVictory) {
				break;
			}
			// Position.
			fallRandomMiniBlockTransform [index].localPosition = new Vector3 (Mathfx.EaseInCubic (sourceHeightMiniBlockSmall, targetHeightMiniBlockSmall, i), 
			                                                                  fallRandomMiniBlockTransform [index].localPosition.y, fallRandomMiniBlockTransform [index].localPosition.z);
			// Scale.
			fallRandomMiniBlockTransform [index].localScale = Vector3.one * Mathfx.Linear (sourceScaleMiniBlockSmall, 0.0f, i);
			yield return new WaitForSeconds (0.01f);
		}
		// Force to target value.
		fallRandomMiniBlockTransform [index].localPosition = new Vector3 (targetHeightMiniBlockSmall, fallRandomMiniBlockTransform [index].localPosition.y, fallRandomMiniBlockTransform [index].localPosition.z);
		// The final position and zero scale are forced because the loop stops short of 1 or breaks
		// on victory.
		fallRandomMiniBlockTransform [index].localScale = Vector3.zero;
		fallRandomMiniBlock[index].SetActive (false);
		// The cooldown grows with the phase in half-second bands. currentPhase is an int, so
		// currentPhase / 5 already truncates. Phase 12 gives band 2 and a wait of 1.0 to 1.5
		// seconds; phases 0 to 4 wait up to 0.5 seconds. This wait checks neither pause nor
		// victory.
		yield return new WaitForSeconds (Random.Range (0.5f * Mathf.FloorToInt(currentPhase / 5), 0.5f * (Mathf.FloorToInt(currentPhase / 5) + 1)));
		isEnableFallRandomMiniBlock [index] = true;
	}

	/// <summary>
	/// Moves the mini hero.
	/// </summary>
	public void MoveMiniHero (float position, int playerIndex) {
		// Single player and online speed race move marker 0, local speed race moves the marker at
		// playerIndex, and other modes move nothing. The stage's miniMapBound range from x to y
		// maps linearly onto a drop of up to 0.34 below miniHeroScreenRatioOffset. With bounds 0
		// and 100, position 50 puts the marker 0.17 below the offset. The two bounds must differ
		// because their difference is the divisor. x is kept and z is set to 2.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			miniHeroTransform[0].localPosition = new Vector3 (miniHeroTransform[0].localPosition.x, miniHeroScreenRatioOffset - 0.34f 
			                                                  / (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y 
			   - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) 
			   * (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x), 2.0f);
		} else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			miniHeroTransform[playerIndex].localPosition = new Vector3 (miniHeroTransform[playerIndex].localPosition.x, miniHeroScreenRatioOffset - 0.34f 
			   / (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y 
			   - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) 
			   * (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x), 2.0f);
		}
	}

	/// <summary>
	/// Moves the mini opponent.
	/// </summary>
	public void MoveMiniOpponent (float position) {
		// Uses the same mapping as MoveMiniHero, shifted down a further 0.0028 and then scaled as
		// a whole by mapScale. x and z are kept, and no game mode is checked.
		miniOpponent.transform.localPosition = new Vector3 (miniOpponent.transform.localPosition.x, (miniHeroScreenRatioOffset - 0.0028f - 0.34f
			/ (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y 
			- StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) 
			* (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x)) * mapScale, miniOpponent.transform.localPosition.z);
	}

	/// <summary>
	/// Shows the sunsphere dock.
	/// </summary>
	public IEnumerator ShowSunsphereDock () {
		// The flag is set before the slide, so IsSunsphereDockIn reports true for the whole show
		// animation and stays true until HideSunsphereDock finishes.
		isSunsphereDockIn = true;
		sunsphereDock.SetActive (true);

		// At a rate of 2.5 this takes roughly 0.4 seconds of unpaused frames. It waits during a
		// pause but ignores victory.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			// Position.
			sunsphereDockTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (sunsphereDockOutPosition.x, sunsphereDockInPosition.x, i),
			                                                    Mathfx.EaseOutCubic (sunsphereDockOutPosition.y, sunsphereDockInPosition.y, i),
			                                                    Mathfx.EaseOutCubic (sunsphereDockOutPosition.z, sunsphereDockInPosition.z, i));

			yield return new WaitForSeconds (0.01f);
		}
		
		sunsphereDockTransform.localPosition = sunsphereDockInPosition;
		// The counter appears only once the dock has settled at its in position.
		sunsphereNumber.SetActive (true);
	}

	/// <summary>
	/// Hides the sunsphere dock.
	/// </summary>
	public IEnumerator HideSunsphereDock () {
		// The counter is hidden before the dock starts sliding out, mirroring the order in
		// ShowSunsphereDock.
		sunsphereNumber.SetActive (false);

		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.01f);
			}
			// Position.
			sunsphereDockTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (sunsphereDockInPosition.x, sunsphereDockOutPosition.x, i),
			                                                    Mathfx.EaseInCubic (sunsphereDockInPosition.y, sunsphereDockOutPosition.y, i),
			                                                    Mathfx.EaseInCubic (sunsphereDockInPosition.z, sunsphereDockOutPosition.z, i));

			yield return new WaitForSeconds (0.01f);
		}
		
		sunsphereDockTransform.localPosition = sunsphereDockOutPosition;
		// The dock is deactivated and the flag cleared only after it has fully reached its out
		// position.
		sunsphereDock.SetActive (false);
		isSunsphereDockIn = false;
	}

	/// <summary>
	/// Adds the sunsphere.
	/// </summary> 
	public void AddSunsphere () {
		// The count always goes to hero status slot 0. Concatenating string.Empty turns the
		// returned count into the displayed text.
		GameplayState.Instance.heroStatus [0].AddSunsphereCollected ();
		// The text is rebuilt from the stored count rather than incremented, so it always matches
		// heroStatus.
		sunsphereNumberTextMesh.text = GameplayState.Instance.heroStatus[0].GetSunsphereCollected () + string.Empty;
	}

	/// <summary>
	/// Determines whether is sunsphere dock in.
	/// </summary>
	public bool IsSunsphereDockIn () {
		return isSunsphereDockIn;
	}

	/// <summary>
	/// Shows the resume.
	/// </summary>
	public IEnumerator ShowResume () {
		// RESUME_DURATION is shortened by 0.1 seconds in local speed race. HideResume applies the
		// same cut, so both directions take equal time. RESUME_DURATION must exceed 0.1 to keep
		// the step rate positive.
		float tempDuration = RESUME_DURATION;
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			tempDuration -= 0.1f;
		}
		resume.SetActive (true);
		
		// No pause or victory check, so this slide runs even while GameplayState is paused.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / tempDuration)) {
			// Position.
			resumeTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (resumeOutPosition.x, resumeInPosition.x, i),
			                                             Mathfx.EaseOutCubic (resumeOutPosition.y, resumeInPosition.y, i),
			                                             Mathfx.EaseOutCubic (resumeOutPosition.z, resumeInPosition.z, i));

			// Alpha.
			tempColor = resumeMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			resumeMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		// The final position and full alpha are forced because the last loop step stops short of
		// 1.
		resumeTransform.localPosition = resumeInPosition;

		tempColor = resumeMaterial.color;
		tempColor.a = 1.0f;
		resumeMaterial.color = tempColor;
	}

	/// <summary>
	/// Hides the resume.
	/// </summary>
	public IEnumerator HideResume () {
		// Uses the same shortened duration as ShowResume so the panel leaves at the speed it
		// arrived.
		float tempDuration = RESUME_DURATION;
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			tempDuration -= 0.1f;
		}
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / tempDuration)) {
			// Position.
			resumeTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (resumeInPosition.x, resumeOutPosition.x, i),
			                                             Mathfx.EaseInCubic (resumeInPosition.y, resumeOutPosition.y, i),
			                                             Mathfx.EaseInCubic (resumeInPosition.z, resumeOutPosition.z, i));

			// Alpha.
			tempColor = resumeMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1.0f, 0.0f, i);
			resumeMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		resumeTransform.localPosition = resumeOutPosition;
		
		tempColor = resumeMaterial.color;
		tempColor.a = 0.0f;
		resumeMaterial.color = tempColor;
		// The panel is deactivated only after its alpha is zero and it sits at the out position,
		// so the next show starts hidden.
		resume.SetActive (false);
	}

	/// <summary>
	/// Shows the restart stage.
	/// </summary>
	public IEnumerator ShowRestartStage () {
		// Activated before the slide so every step is visible; it ends fully opaque at its in
		// position.
		restartStage.SetActive (true);
		
		// The slide lasts RESTART_STAGE_DURATION, 0.45 seconds.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / RESTART_STAGE_DURATION)) {
			// Position.
			restartStageTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (restartStageOutPosition.x, restartStageInPosition.x, i),
			                                             Mathfx.EaseOutCubic (restartStageOutPosition.y, restartStageInPosition.y, i),
			                                             Mathfx.EaseOutCubic (restartStageOutPosition.z, restartStageInPosition.z, i));

			// Alpha.
			tempColor = restartStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			restartStageMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		restartStageTransform.localPosition = restartStageInPosition;
		
		tempColor = restartStageMaterial.color;
		tempColor.a = 1.0f;
		restartStageMaterial.color = tempColor;
	}

	/// <summary>
	/// Hides the restart stage.
	/// </summary>
	public IEnumerator HideRestartStage () {
		// Mirrors ShowRestartStage over the same RESTART_STAGE_DURATION, with the in and out
		// positions swapped and alpha falling to zero.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / RESTART_STAGE_DURATION)) {
			// Position.
			restartStageTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (restartStageInPosition.x, restartStageOutPosition.x, i),
			                                                   Mathfx.EaseInCubic (restartStageInPosition.y, restartStageOutPosition.y, i),
			                                                   Mathfx.EaseInCubic (restartStageInPosition.z, restartStageOutPosition.z, i));
			
			// Alpha.
			tempColor = restartStageMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1.0f, 0.0f, i);
			restartStageMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.01f);
		}
		
		restartStageTransform.localPosition = restartStageOutPosition;
		
		tempColor = restartStageMaterial.color;
		tempColor.a = 0.0f;
		restartStageMaterial.color = tempColor;
		// Deactivated last, after position and alpha reach their hidden values.
		restartStage.SetActive (false);
	}

	/// <summary>
	/// Shows the exit to menu.
	/// </summary>
	public IEnumerator ShowExitToMenu () {
		// Activated before the slide, which lasts EXIT_TO_MENU_DURATION and ends opaque at the in
		// position.
		exitToMenu.SetActive (true);
		
		// The slide lasts EXIT_TO_MENU_DURATION, 0.55 seconds.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / EXIT_TO_MENU_DURATION)) {
			// Position.
			exitToMenuTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (exitToMenuOutPosition.x, exitToMenuInPosition.x, i),
			                                                   Mathfx.EaseOutCubic (exitToMenuOutPosition.y, exitToMenuInPosition.y, i),
			                                                   Mathfx.EaseOutCubic (exitToMenuOutPosition.z, exitToMenuInPosition.z, i));

			// Alpha.
			tempColor = exitToMenuMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			exitToMenuMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		exitToMenuTransform.localPosition = exitToMenuInPosition;
		
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 1.0f;
		exitToMenuMaterial.color = tempColor;
	}

	/// <summary>
	/// Shows the time out exit to menu.
	/// </summary>
	public IEnumerator ShowTimeOutExitToMenu () {
		// The TextMesh is optional; without one only the slide runs. The localized prefix is
		// prepended to the current text, so each call adds it again.
		TextMesh exitToMenuTextMesh = exitToMenu.GetComponent <TextMesh>();
		if (exitToMenuTextMesh != null) {
			exitToMenuTextMesh.text = LocalizationManager.Instance.GetText ("GameplayOnlineEscapeTo") + exitToMenuTextMesh.text;
		}
		// The method has no yield of its own, so the text changes as soon as it is called. The
		// enumerator it returns is ShowExitToMenu's, which runs only when started as a coroutine.
		return ShowExitToMenu ();
	}

	/// <summary>
	/// Hides the exit to menu.
	/// </summary>
	public IEnumerator HideExitToMenu () {
		// Mirrors ShowExitToMenu: slides back out and fades to zero over EXIT_TO_MENU_DURATION.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / EXIT_TO_MENU_DURATION)) {
			// Position.
			exitToMenuTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (exitToMenuInPosition.x, exitToMenuOutPosition.x, i),
			                                                   Mathfx.EaseInCubic (exitToMenuInPosition.y, exitToMenuOutPosition.y, i),
			                                                   Mathfx.EaseInCubic (exitToMenuInPosition.z, exitToMenuOutPosition.z, i));

			// Alpha.
			tempColor = exitToMenuMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1.0f, 0.0f, i);
			exitToMenuMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		exitToMenuTransform.localPosition = exitToMenuOutPosition;
		
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 0.0f;
		exitToMenuMaterial.color = tempColor;
		// Deactivated only after reaching the out position with zero alpha.
		exitToMenu.SetActive (false);
	}

	/// <summary>
	/// Shows the next stage.
	/// </summary>
	public IEnumerator ShowNextStage () {
		// Activated before the slide, which lasts NEXT_STAGE_DURATION and ends opaque at the next
		// stage in position.
		nextStage.SetActive (true);
		
		// The slide lasts NEXT_STAGE_DURATION, 0.35 seconds.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / NEXT_STAGE_DURATION)) {
			// Position.
			nextStageTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (nextStageOutPosition.x, nextStageInPosition.x, i),
			                                             Mathfx.EaseOutCubic (nextStageOutPosition.y, nextStageInPosition.y, i),
			                                             Mathfx.EaseOutCubic (nextStageOutPosition.z, nextStageInPosition.z, i));

			// Alpha.
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			nextStageMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		nextStageTransform.localPosition = nextStageInPosition;
		
		tempColor = nextStageMaterial.color;
		tempColor.a = 1.0f;
		nextStageMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Hides the next stage.
	/// </summary>
	public IEnumerator HideNextStage () {
		// Mirrors ShowNextStage using the next stage out position and a fall to zero alpha.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / NEXT_STAGE_DURATION)) {
			// Position.
			nextStageTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (nextStageInPosition.x, nextStageOutPosition.x, i),
			                                                   Mathfx.EaseInCubic (nextStageInPosition.y, nextStageOutPosition.y, i),
			                                                   Mathfx.EaseInCubic (nextStageInPosition.z, nextStageOutPosition.z, i));

			// Alpha.
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1.0f, 0.0f, i);
			nextStageMaterial.color = tempColor;

			yield return new WaitForSeconds (0.01f);
		}
		
		nextStageTransform.localPosition = nextStageOutPosition;
		
		tempColor = nextStageMaterial.color;
		tempColor.a = 0.0f;
		nextStageMaterial.color = tempColor;
		nextStage.SetActive (false);
	}

	/// <summary>
	/// Shows the online next stage.
	/// </summary>
	public IEnumerator ShowOnlineNextStage () {
		// Reuses the next stage object but moves it along the restart stage positions. It is
		// placed at the restart out position right after activation, so no frame shows it at its
		// previous spot.
		nextStage.SetActive (true);
		nextStageTransform.localPosition = restartStageOutPosition;

		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / NEXT_STAGE_DURATION)) {
			// Position.
			nextStageTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (restartStageOutPosition.x, restartStageInPosition.x, i),
			                                                Mathfx.EaseOutCubic (restartStageOutPosition.y, restartStageInPosition.y, i),
			                                                Mathfx.EaseOutCubic (restartStageOutPosition.z, restartStageInPosition.z, i));
			
			// Alpha.
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0.0f, 1.0f, i);
			nextStageMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.01f);
		}
		
		nextStageTransform.localPosition = restartStageInPosition;
		
		tempColor = nextStageMaterial.color;
		tempColor.a = 1.0f;
		nextStageMaterial.color = tempColor;
	}

	/// <summary>
	/// Hides the online next stage.
	/// </summary>
	public IEnumerator HideOnlineNextStage () {
		// Pairs with ShowOnlineNextStage, since it slides between the restart stage positions.
		// HideNextStage would move the object along the next stage positions instead.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1f / NEXT_STAGE_DURATION)) {
			// Position.
			nextStageTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (restartStageInPosition.x, restartStageOutPosition.x, i),
			                                                Mathfx.EaseInCubic (restartStageInPosition.y, restartStageOutPosition.y, i),
			                                                Mathfx.EaseInCubic (restartStageInPosition.z, restartStageOutPosition.z, i));
			
			// Alpha.
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1.0f, 0.0f, i);
			nextStageMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.01f);
		}
		
		nextStageTransform.localPosition = restartStageOutPosition;
		
		tempColor = nextStageMaterial.color;
		tempColor.a = 0.0f;
		nextStageMaterial.color = tempColor;
		// Deactivated last, leaving the object at the restart out position with zero alpha.
		nextStage.SetActive (false);
	}

	/// <summary>
	/// Handles the alpha action target button.
	/// </summary>
	public void HandleAlphaActionTargetButton (bool isEnable) {
		// Enabled buttons get full alpha and disabled ones 0.3. Only the material's alpha changes
		// here.
		tempColor = actionTargetButtonMaterial.color;
		tempColor.a =  (isEnable) ? 1.0f : 0.3f;
		actionTargetButtonMaterial.color = tempColor;
	}

	/// <summary>
	/// Handles the alpha action source button.
	/// </summary>
	public void HandleAlphaActionSourceButton (bool isEnable) {
		tempColor = actionSourceButtonMaterial.color;
		tempColor.a =  (isEnable) ? 1.0f : 0.3f;
		actionSourceButtonMaterial.color = tempColor;
	}

	/// <summary>
	/// Handles the alpha undo button.
	/// </summary>
	public void HandleAlphaUndoButton (bool isEnable) {
		// Same dimming rule as the action buttons: 1.0 when enabled, 0.3 when not.
		tempColor = undoButtonMaterial.color;
		tempColor.a =  (isEnable) ? 1.0f : 0.3f;
		undoButtonMaterial.color = tempColor;
		
		// The same enabled state is also passed to undo manager slot 0, so the manager's record
		// matches the button's look.
		GameplayState.Instance.undoManager[0].SetAlphaUndoButtonEnable (isEnable);
	}

	/// <summary>
	/// Shows the cancel button.
	/// </summary>
	public IEnumerator ShowCancelButton () {
		// The flag stays true for 0.16 seconds after the button is activated. The button itself
		// stays active afterwards, since only the flag is cleared.
		isShowCancelButtonProcessing = true;
		cancelButton.SetActive (true);
		yield return new WaitForSeconds (0.16f);
		isShowCancelButtonProcessing = false;
	}
}
