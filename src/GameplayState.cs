using UnityEngine;

/// <summary>
/// The state of the stage being played, shared by the gameplay classes: the references that
/// GameplayActionTrigger sets up, the pause, undo, death and victory flags, and the per-player input
/// switches. Reset at every stage load.
/// </summary>
public class GameplayState
{
	private static GameplayState instance;

	// References.
	public Stage stage;
	public CameraGameplayFollow[] cameraGameplayFollow;
	public Camera cameraInterface;
	public GameplayInterface gameplayInterface;
	public UndoManager[] undoManager;
	public Transform[] heroTransform;
	public HeroStatus[] heroStatus;

	// Game state.
	public bool isGamePause;
	public bool isGameUndo;
	public bool isGameDeath;
	public bool isGameVictory;
	public bool isAutoStartAction;
	public bool isHelpDone;

	// Input state.
	public bool isEnableInputScreenInterface;
	public bool isEnableInputVictoryScreen;
	public bool isInputVictoryScreen;
	/// <summary>
	/// Per player: one element in single player and online speedrace, two in local speedrace.
	/// </summary>
	public bool[] isEnableInputSideTopInterface;
	public bool[] isEnableInputSideBottomInterface;

	// Run state, per player.
	public bool[] isCurrentUpperDiagonal;
	public bool[] isUpperDiagonalFirst;
	public bool[] isRunDiagonal;
	/// <summary>
	/// Time left before a held direction starts to move the hero; until then it only turns him.
	/// </summary>
	public float[] currentRunDurationDelay;

	// Plantsportation state.
	public bool[] isPlantsportationSourceTurn;
	/// <summary>
	/// Where the hero of player 0 stands and faces, for the look of the action buttons.
	/// </summary>
	public Vector3 targetPositionForAlphaAction;
	public Direction targetDirectionForAlphaAction;

	public static GameplayState Instance {
		get {
			if (instance == null) {
				instance = new GameplayState();
			}
			return instance;
		}
	}

	public void Reset() {
		int playerCount = PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE ? 2 : 1;

		isGamePause = false;
		isGameUndo = false;
		isGameDeath = false;
		isGameVictory = false;
		isAutoStartAction = false;
		isHelpDone = false;

		isEnableInputScreenInterface = false;
		isEnableInputVictoryScreen = false;
		isInputVictoryScreen = false;
		isEnableInputSideTopInterface = new bool[playerCount];
		isEnableInputSideBottomInterface = new bool[playerCount];

		isCurrentUpperDiagonal = new bool[playerCount];
		isUpperDiagonalFirst = new bool[playerCount];
		isRunDiagonal = new bool[playerCount];
		currentRunDurationDelay = new float[playerCount];
		for (int i = 0; i < playerCount; i++) {
			currentRunDurationDelay[i] = 0.125f;
		}

		isPlantsportationSourceTurn = new bool[playerCount];
		targetPositionForAlphaAction = Vector3.zero;
		targetDirectionForAlphaAction = Direction.NORTH;
	}

	public void SetReference(Stage stage, CameraGameplayFollow[] cameraGameplayFollow, Camera cameraInterface, GameplayInterface gameplayInterface,
	                         PlantsportationHelper plantsportationHelper, UndoManager[] undoManager, GameplayMusic gameplayMusic,
	                         WorldShatterController worldShatterController, Transform[] heroTransform, HeroStatus[] heroStatus) {
		// The plantsportation helper, the music and the world shatter stay GameplayActionTrigger's own.
		this.stage = stage;
		this.cameraGameplayFollow = cameraGameplayFollow;
		this.cameraInterface = cameraInterface;
		this.gameplayInterface = gameplayInterface;
		this.undoManager = undoManager;
		this.heroTransform = heroTransform;
		this.heroStatus = heroStatus;
	}
}
