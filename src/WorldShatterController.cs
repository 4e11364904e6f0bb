using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The world breaking apart, on the object tagged WorldShatterController. After a short calm, one
/// phase after another, from the start of the stage toward the goal, the next column of the 2 x 20
/// mini map (mapped onto the stage through StageSetting.miniMapBound) shakes red with the camera and
/// a quake, then falls with the stage blocks under it; a hero left there falls too. It stops on
/// victory and waits while the game is paused.
/// </summary>
public class WorldShatterController : MonoBehaviour
{
	private const float START_DELAY = 3.0f;
	/// <summary>
	/// A phase's shake, as long as the camera's start shake.
	/// </summary>
	private const float SHAKE_DURATION = 1.0f;
	private const float BLOCK_FALL_DURATION = 1.5f;
	private const float BLOCK_FALL_DISTANCE = 10.0f;
	/// <summary>
	/// One remaining mini block pops for each step of the victory score count.
	/// </summary>
	private const float POP_MINI_BLOCK_DURATION = 0.25f;
	private const int COLUMN_COUNT = 20;
	private const int ROW_COUNT = 2;
	private const int FALL_RANDOM_MINI_BLOCK_COUNT = 3;

	/// <summary>
	/// Columns that have begun to fall, from the start of the stage.
	/// </summary>
	private int fallenColumnCount;

	public void Start() {
		StartCoroutine(ControlShatter());
	}

	private IEnumerator ControlShatter() {
		yield return StartCoroutine(WaitPlaying(START_DELAY));
		for (int column = 0; column < COLUMN_COUNT; column++) {
			if (IsVictory()) {
				yield break;
			}
			yield return StartCoroutine(ShatterPhase(column));
		}
	}

	private IEnumerator ShatterPhase(int column) {
		GameplayInterface gameplayInterface = GameplayState.Instance.gameplayInterface;
		fallenColumnCount = column + 1;

		SoundManager.Instance.PlayPriority(column % 2 == 0 ? SoundEffect.SHATTER_QUAKE_1 : SoundEffect.SHATTER_QUAKE_2, Camera.main.transform.localPosition, 0.0f, false);
		foreach (CameraGameplayFollow cameraGameplayFollow in GameplayState.Instance.cameraGameplayFollow) {
			StartCoroutine(cameraGameplayFollow.ShatterShakeStartCamera());
		}
		for (int row = 0; row < ROW_COUNT; row++) {
			if (gameplayInterface.IsMiniBlock(row, column)) {
				StartCoroutine(gameplayInterface.ToggleRedFallMiniBlock(row, column, SHAKE_DURATION));
			}
		}
		if (GetColumn(GameplayState.Instance.stage.GetProgress(GameplayState.Instance.heroTransform[0].localPosition)) == column) {
			StartCoroutine(gameplayInterface.ToggleRedMiniMap(SHAKE_DURATION));
		}
		for (int i = 0; i < FALL_RANDOM_MINI_BLOCK_COUNT; i++) {
			if (gameplayInterface.IsEnableFallRandomMiniBlock(i)) {
				StartCoroutine(gameplayInterface.FallRandomMiniBlock(i, column, column));
			}
		}
		yield return StartCoroutine(WaitPlaying(SHAKE_DURATION));
		if (IsVictory()) {
			yield break;
		}

		// The first and last columns also take whatever lies before the start or past the goal.
		Vector2 bound = StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage];
		float fromProgress = column == 0 ? float.MinValue : bound.x + (bound.y - bound.x) * column / COLUMN_COUNT;
		float toProgress = column == COLUMN_COUNT - 1 ? float.MaxValue : bound.x + (bound.y - bound.x) * (column + 1) / COLUMN_COUNT;
		SoundManager.Instance.PlayPriority(SoundEffect.SHATTER_FALL, Camera.main.transform.localPosition, 0.0f, false);
		foreach (CameraGameplayFollow cameraGameplayFollow in GameplayState.Instance.cameraGameplayFollow) {
			StartCoroutine(cameraGameplayFollow.ShatterShakeFinishCamera());
		}
		foreach (Transform blockTransform in GameplayState.Instance.stage.RemoveBlocks(fromProgress, toProgress)) {
			StartCoroutine(FallBlock(blockTransform));
		}
	}

	private IEnumerator FallBlock(Transform blockTransform) {
		Vector3 sourcePosition = blockTransform.localPosition;
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / BLOCK_FALL_DURATION) {
			while (GameplayState.Instance.isGamePause) {
				yield return null;
			}
			blockTransform.localPosition = sourcePosition + Vector3.down * Mathfx.EaseInQuad(0.0f, BLOCK_FALL_DISTANCE, i);
			yield return null;
		}
		blockTransform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Pops the mini blocks still standing, one for each step of the score count; a tap on the
	/// victory screen pops the rest at once.
	/// </summary>
	public IEnumerator ControlPopMiniMapVictory() {
		for (int column = fallenColumnCount; column < COLUMN_COUNT; column++) {
			for (int row = 0; row < ROW_COUNT; row++) {
				if (!GameplayState.Instance.gameplayInterface.IsMiniBlock(row, column)) {
					continue;
				}
				StartCoroutine(GameplayState.Instance.gameplayInterface.PopMiniMapVictory(row, column));
				if (!GameplayState.Instance.isInputVictoryScreen) {
					yield return new WaitForSeconds(POP_MINI_BLOCK_DURATION);
				}
			}
		}
	}

	/// <summary>
	/// Waits the seconds of play, not counting pauses.
	/// </summary>
	private IEnumerator WaitPlaying(float duration) {
		for (float i = 0.0f; i < duration; i += Time.deltaTime) {
			while (GameplayState.Instance.isGamePause) {
				yield return null;
			}
			yield return null;
		}
	}

	private bool IsVictory() {
		return GameplayState.Instance.isGameVictory || GameplayState.Instance.heroTransform[0].GetComponent<HeroAction>().IsHeroVictory();
	}

	private int GetColumn(float progress) {
		Vector2 bound = StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage];
		return Mathf.Clamp(Mathf.FloorToInt((progress - bound.x) / (bound.y - bound.x) * COLUMN_COUNT), 0, COLUMN_COUNT - 1);
	}
}
