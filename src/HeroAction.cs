using UnityEngine;
using System.Collections;

/// <summary>
/// One player's hero on a stage: turns and steps him cell by cell on the player's input, plays his
/// animations and sounds, and tells GameplayActionTrigger when help is due, when he fell and when he
/// reached the goal. Added to the hero by GameplayActionTrigger; its setup runs in Start, after the
/// gameplay state is reset and its references are set.
/// </summary>
public class HeroAction : MonoBehaviour
{
	private const float MOVE_CELL_DURATION = 0.25f;
	private const float FALL_SPEED = 8.0f;
	private const float FALL_DISTANCE = 10.0f;
	private const float SUNSPHERE_DOCK_HOLD_DURATION = 2.0f;
	private const float PLANTSPORTATION_TARGET_SHOW_DURATION = 0.3f;

	private int playerIndex;
	private Transform heroTransform;
	private Animation heroAnimation;
	private GameplayActionTrigger gameplayActionTrigger;
	private HeroEffectGameplay heroEffectGameplay;
	private UndoManager undoManager;
	private Direction heroDirection;

	private bool isShowHelp;
	private bool isMoveCellAnimation;
	private Vector3 sourceMovePosition;
	private Vector3 targetMovePosition;
	private float moveProgress;
	private bool isHeroDeath;
	private float fallDistance;
	private bool isHeroVictory;
	private int sunsphereCounter;
	private bool isPlantsportationTargetShow;

	public void Start() {
		heroTransform = transform;
		for (int i = 0; i < GameplayState.Instance.heroTransform.Length; i++) {
			if (GameplayState.Instance.heroTransform[i] == heroTransform) {
				playerIndex = i;
			}
		}
		heroAnimation = GetComponent<Animation>();
		gameplayActionTrigger = FindObjectOfType<GameplayActionTrigger>();
		// The hero's turn picks his direction: 0 degrees is north, 90 east, and so on.
		heroDirection = (Direction)(Mathf.RoundToInt(heroTransform.localRotation.eulerAngles.y / 90.0f) % 4);
		heroEffectGameplay = new HeroEffectGameplay();
		heroEffectGameplay.CreateEffect(playerIndex);
		undoManager = GameplayState.Instance.undoManager[playerIndex];
		if (undoManager != null) {
			GameplayState.Instance.gameplayInterface.HandleAlphaUndoButton(false);
		}

		// Help is due while the parts of the stages up to this one are not all counted as shown.
		int totalHelp = StageSetting.Instance.GetHelpPartCount(PlayerState.Instance.indexStage);
		isShowHelp = PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER && StageSetting.Instance.helpData[PlayerState.Instance.indexStage] != null && PlayerState.Instance.helpCompleted < totalHelp;
		GameplayState.Instance.isHelpDone = !isShowHelp;

		GameplayState.Instance.gameplayInterface.MoveMiniHero(GameplayState.Instance.stage.GetProgress(heroTransform.localPosition), playerIndex);
		UpdateAlphaAction();
		if (!isShowHelp && playerIndex == 0) {
			StartCoroutine(ShowSideInterface());
		}
	}

	private IEnumerator ShowSideInterface() {
		yield return StartCoroutine(GameplayState.Instance.gameplayInterface.ShowSideInterface());
		GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = true;
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}

	public void Update() {
		if (GameplayState.Instance.isGamePause) {
			return;
		}

		if (isHeroDeath) {
			// He keeps falling a while, then the fall stops out of sight.
			if (fallDistance < FALL_DISTANCE) {
				fallDistance += FALL_SPEED * Time.deltaTime;
				heroTransform.localPosition += Vector3.down * (FALL_SPEED * Time.deltaTime);
			}
		} else if (isMoveCellAnimation) {
			moveProgress += Time.deltaTime / MOVE_CELL_DURATION;
			if (moveProgress < 1.0f) {
				heroTransform.localPosition = Vector3.Lerp(sourceMovePosition, targetMovePosition, moveProgress);
			} else {
				heroTransform.localPosition = targetMovePosition;
				isMoveCellAnimation = false;
				ArriveCell();
			}
		} else if (!isHeroVictory && !GameplayState.Instance.stage.IsGround(heroTransform.localPosition)) {
			// The block under him is gone.
			isHeroDeath = true;
		}
	}

	/// <summary>
	/// A held direction turns the hero at once; once the run delay has passed he steps that way, one
	/// cell after another while it is held.
	/// </summary>
	public void HandleRun(Direction runDirection, Direction inputDirection) {
		if (isMoveCellAnimation || isHeroDeath || isHeroVictory) {
			return;
		}

		if (heroDirection != runDirection) {
			Turn(runDirection);
		}
		GameplayState.Instance.cameraGameplayFollow[playerIndex].SubtleRotate(inputDirection);

		if (GameplayState.Instance.currentRunDurationDelay[playerIndex] > 0.0f) {
			GameplayState.Instance.currentRunDurationDelay[playerIndex] -= Time.deltaTime;
			return;
		}
		if (!GameplayState.Instance.stage.IsValidMove(heroTransform.localPosition, runDirection)) {
			return;
		}

		sourceMovePosition = heroTransform.localPosition;
		targetMovePosition = GameplayState.Instance.stage.GetMovePosition(sourceMovePosition, runDirection);
		moveProgress = 0.0f;
		isMoveCellAnimation = true;
		AddUndoData(sourceMovePosition, sourceMovePosition);
		GameplayState.Instance.heroStatus[playerIndex].AddScoreValue();
		heroAnimation.CrossFade("Run");

		if (targetMovePosition.y > sourceMovePosition.y) {
			SoundManager.Instance.PlayNormal(SoundEffect.HERO_CLIMB, sourceMovePosition);
		} else if (targetMovePosition.y < sourceMovePosition.y) {
			SoundManager.Instance.PlayNormal(SoundEffect.HERO_DROP, sourceMovePosition);
		} else if (!SoundManager.Instance.IsFootstepPlaying()) {
			StartCoroutine(SoundManager.Instance.PlayFootstep(sourceMovePosition, 0.0f));
		}
	}

	private void Turn(Direction direction) {
		heroDirection = direction;
		heroTransform.localRotation = Quaternion.Euler(0.0f, (int)direction * 90.0f, 0.0f);
		UpdateAlphaAction();
	}

	private void ArriveCell() {
		Vector3 position = heroTransform.localPosition;
		GameplayState.Instance.gameplayInterface.MoveMiniHero(GameplayState.Instance.stage.GetProgress(heroTransform.localPosition), playerIndex);
		UpdateAlphaAction();
		if (GameplayState.Instance.stage.TakeSunsphere(position)) {
			StartCoroutine(CollectSunsphere());
		}

		if (GameplayState.Instance.stage.IsGoal(position)) {
			isHeroVictory = true;
		} else if (!GameplayState.Instance.stage.IsGround(position)) {
			isHeroDeath = true;
		} else if (GameplayState.Instance.isRunDiagonal[playerIndex]) {
			// A diagonal run takes its two halves in turn.
			GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = !GameplayState.Instance.isCurrentUpperDiagonal[playerIndex];
		}
	}

	private IEnumerator CollectSunsphere() {
		SoundManager.Instance.PlayNormal(SoundEffect.SUNSPHERE_GET, heroTransform.localPosition);
		int counter = ++sunsphereCounter;
		if (!GameplayState.Instance.gameplayInterface.IsSunsphereDockIn()) {
			yield return StartCoroutine(GameplayState.Instance.gameplayInterface.ShowSunsphereDock());
		}
		GameplayState.Instance.gameplayInterface.AddSunsphere();

		// The dock leaves when no other sunsphere came in the meantime.
		yield return new WaitForSeconds(SUNSPHERE_DOCK_HOLD_DURATION);
		if (counter == sunsphereCounter) {
			yield return StartCoroutine(GameplayState.Instance.gameplayInterface.HideSunsphereDock());
		}
	}

	public void HandleIdle() {
		if (!isMoveCellAnimation && !isHeroDeath && !isHeroVictory) {
			heroAnimation.CrossFade("Idle");
		}
	}

	/// <summary>
	/// The keyboard and gamepad: a held move key runs the hero; true when a key was used.
	/// </summary>
	public bool HandleTrigger() {
		if (!GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex]) {
			return false;
		}

		if (IsActionEnabled() && IsKeyDown(ControlsState.Instance.plantsportationKeyCode)) {
			if (!HandleRunAction() && HandleRunActionUnable()) {
				StartCoroutine(GameplayState.Instance.gameplayInterface.TwitchActionButton(false));
			}
			return true;
		}
		if (IsKeyDown(ControlsState.Instance.plantsportationCancelKeyCode)) {
			HandleRunCancelAction();
			return true;
		}
		if (IsKeyDown(ControlsState.Instance.plantsportationUndoKeyCode)) {
			if (GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] && undoManager != null && undoManager.IsEnableUndo()) {
				StartCoroutine(gameplayActionTrigger.ShowHideUndoScreen(playerIndex));
			}
			return true;
		}

		Direction direction;
		if (IsKey(ControlsState.Instance.moveUpKeyCode)) {
			direction = Direction.NORTH;
		} else if (IsKey(ControlsState.Instance.moveRightKeyCode)) {
			direction = Direction.EAST;
		} else if (IsKey(ControlsState.Instance.moveDownKeyCode)) {
			direction = Direction.SOUTH;
		} else if (IsKey(ControlsState.Instance.moveLeftKeyCode)) {
			direction = Direction.WEST;
		} else {
			return false;
		}
		HandleRun(gameplayActionTrigger.ConvertToCameraDirection(direction), direction);
		return true;
	}

	/// <summary>
	/// As the action button: not on the first stage, and on the second only once its help is done.
	/// </summary>
	private bool IsActionEnabled() {
		return PlayerState.Instance.indexStage != 0 && (PlayerState.Instance.indexStage != 1 || GameplayState.Instance.isHelpDone);
	}

	private bool IsKeyDown(KeyCode[] keyCode) {
		foreach (KeyCode key in keyCode) {
			if (key != KeyCode.None && Input.GetKeyDown(key)) {
				return true;
			}
		}
		return false;
	}

	private bool IsKey(KeyCode[] keyCode) {
		foreach (KeyCode key in keyCode) {
			if (key != KeyCode.None && Input.GetKey(key)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The action button's turn: first the wood block in front is picked (the target), then the free
	/// cell in front gets it (the source). True when it acted, or when the target still shows and
	/// the press is ignored.
	/// </summary>
	public bool HandleRunAction() {
		if (!IsHeroAligned() || isHeroVictory) {
			return false;
		}
		Vector3 position = heroTransform.localPosition;
		GameplayInterface gameplayInterface = GameplayState.Instance.gameplayInterface;

		if (!GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			if (!GameplayState.Instance.stage.IsValidPlantsportationTarget(position, heroDirection)) {
				return false;
			}
			heroEffectGameplay.ShowArmPlant();
			StartCoroutine(heroEffectGameplay.InvokePlantsportationTarget(position, heroDirection));
			StartCoroutine(ShowPlantsportationTarget());
			GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = true;
			SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_TARGET, position);
			StartCoroutine(gameplayInterface.TwitchActionButton(true));
			StartCoroutine(gameplayInterface.ShowCancelButton());
			return true;
		}

		if (isPlantsportationTargetShow) {
			return true;
		}
		if (!GameplayState.Instance.stage.IsValidPlantsportationSource(position, heroDirection)) {
			return false;
		}
		StartCoroutine(heroEffectGameplay.InvokePlantsportationSource(position, heroDirection));
		Vector3 targetPosition = heroEffectGameplay.GetPlantsportationTargetPosition();
		Vector3 sourcePosition = heroEffectGameplay.GetPlantsportationSourcePosition();
		GameplayState.Instance.stage.MovePlantsportationBlock(targetPosition, sourcePosition);
		heroEffectGameplay.BreakPlantsportationTarget();
		heroEffectGameplay.BreakPlantsportationSource();
		heroEffectGameplay.HideArmPlant();
		GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = false;
		GameplayState.Instance.heroStatus[playerIndex].AddPlantsportation();
		AddUndoData(targetPosition, sourcePosition);
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_SOURCE, position);
		StartCoroutine(gameplayInterface.TwitchActionButton(true));
		gameplayInterface.HideCancelButton(false);
		return true;
	}

	/// <summary>
	/// A refused action press, while the hero stands on his cell: true, with the unable sound.
	/// </summary>
	public bool HandleRunActionUnable() {
		if (!IsHeroAligned() || isHeroVictory) {
			return false;
		}
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_UNABLE, heroTransform.localPosition);
		return true;
	}

	/// <summary>
	/// Drops the picked target, once it has shown.
	/// </summary>
	public void HandleRunCancelAction() {
		if (!GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] || isPlantsportationTargetShow) {
			return;
		}
		RemovePlantsportation();
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_CANCEL, heroTransform.localPosition);
		StartCoroutine(GameplayState.Instance.gameplayInterface.TwitchHideCancelButton());
	}

	/// <summary>
	/// Runs step for step beside the target aura's grow and the cancel button's show, and ends with
	/// them: a break or a cancel during them would be lost.
	/// </summary>
	private IEnumerator ShowPlantsportationTarget() {
		isPlantsportationTargetShow = true;
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / PLANTSPORTATION_TARGET_SHOW_DURATION) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(0.01f);
		}
		isPlantsportationTargetShow = false;
	}

	private void RemovePlantsportation() {
		heroEffectGameplay.RemovePlantsportation();
		heroEffectGameplay.HideArmPlant();
		GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = false;
	}

	/// <summary>
	/// Each step and each plantsportation can be taken back: the hero's cell and direction before
	/// it, and where the block went from and to (the same cell for a step).
	/// </summary>
	private void AddUndoData(Vector3 targetPosition, Vector3 sourcePosition) {
		if (undoManager != null) {
			undoManager.AddUndoData(heroTransform.localPosition, heroDirection, targetPosition, sourcePosition);
			GameplayState.Instance.gameplayInterface.HandleAlphaUndoButton(true);
		}
	}

	/// <summary>
	/// Puts the hero, and the block of a plantsportation, back as they were before the last step.
	/// </summary>
	public void HandleUndo() {
		if (undoManager == null || undoManager.IsUndoDataEmpty()) {
			return;
		}
		if (GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			RemovePlantsportation();
			GameplayState.Instance.gameplayInterface.HideCancelButton(true);
		}

		UndoData undoData = undoManager.GetLastUndoData();
		if (undoData.GetPlantsportationTargetPosition() != undoData.GetPlantsportationSourcePosition()) {
			GameplayState.Instance.stage.MovePlantsportationBlock(undoData.GetPlantsportationSourcePosition(), undoData.GetPlantsportationTargetPosition());
		}
		isMoveCellAnimation = false;
		heroTransform.localPosition = undoData.GetHeroPosition();
		Turn(undoData.GetHeroDirection());
		GameplayState.Instance.gameplayInterface.MoveMiniHero(GameplayState.Instance.stage.GetProgress(heroTransform.localPosition), playerIndex);

		undoManager.RemoveLastUndoData();
		GameplayState.Instance.gameplayInterface.HandleAlphaUndoButton(!undoManager.IsUndoDataEmpty());
	}

	/// <summary>
	/// Keeps the cell and direction that the action buttons' look is judged by, and that look.
	/// </summary>
	private void UpdateAlphaAction() {
		if (playerIndex != 0) {
			return;
		}
		Vector3 position = heroTransform.localPosition;
		GameplayState.Instance.targetPositionForAlphaAction = position;
		GameplayState.Instance.targetDirectionForAlphaAction = heroDirection;
		if (GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			GameplayState.Instance.gameplayInterface.HandleAlphaActionSourceButton(GameplayState.Instance.stage.IsValidPlantsportationSource(position, heroDirection));
		} else {
			GameplayState.Instance.gameplayInterface.HandleAlphaActionTargetButton(GameplayState.Instance.stage.IsValidPlantsportationTarget(position, heroDirection));
		}
	}

	public bool IsHeroAligned() {
		return !isMoveCellAnimation && !isHeroDeath;
	}

	public bool IsPauseWhileInMoveCellAnimation() {
		return isMoveCellAnimation;
	}

	public bool IsShowHelp() {
		return isShowHelp;
	}

	public void SetShowHelpFalse() {
		isShowHelp = false;
	}

	public bool IsHeroDeath() {
		return isHeroDeath;
	}

	public bool IsHeroVictory() {
		return isHeroVictory;
	}

	public void SetHeroVictory(bool isHeroVictory) {
		this.isHeroVictory = isHeroVictory;
		if (isHeroVictory) {
			heroAnimation.CrossFade("Victory");
		}
	}
}
