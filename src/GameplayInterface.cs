/*
 * Declares the gameplay interface's state and no behaviour: Unity object references, cached
 * Transform, Material, TextMesh and Renderer handles, screen positions and timing constants,
 * grouped under headers by on-screen element. Many groups follow one shape: a GameObject, its
 * Transform and a pair of Vector3 positions, in and out. Tappable elements add an int ID, and most
 * also add a resting and a pressed scale. Reference fields start as null and value fields as zero
 * or false, so anything read before assignment sees those defaults. The two static readonly widths
 * are computed from Screen.width once, when the type is initialized, and keep that value
 * afterwards.
 */
using UnityEngine;

//--------------------------------------------------------------------

public partial class GameplayInterface {

//	************************************************************************************

	//	JOYSTICK
	private SpriteRenderer joystick;
	/// <summary>
	/// The joystick is declared as a SpriteRenderer, not a GameObject as most other elements here
	/// are, so its Transform and in/out positions are held in fields of their own.
	/// </summary>
	private Transform joystickTransform;
	/// <summary>
	/// Vector3 is a struct, so these fields hold copies: assigning them moves nothing until a value
	/// is written back to a Transform.
	/// </summary>
	private Vector3 joystickInPosition;
	private Vector3 joystickOutPosition;

	/// <summary>
	/// The inner joystick sprite gets its own renderer and Transform, separate from the outer one.
	/// </summary>
	private SpriteRenderer joystickChild;
	private Transform joystickChildTransform;

	private Vector3 currentJoystickTouchPosition;
	private Vector3 joystickDeltaPosition;

	/// <summary>
	/// Both radii are plain floats that default to 0, and nothing in these declarations keeps min
	/// at or below max.
	/// </summary>
	private float joystickMinRadius;
	private float joystickMaxRadius;

	private float degree;
	/// <summary>
	/// Being const, 30.0f is fixed at compile time, unlike the mutable degree field above it.
	/// </summary>
	private const float JOYSTICK_DEGREE_VALUE = 30.0f;

//	************************************************************************************

	//	DIRECTIONAL PAD
	private GameObject upButton;
	private Transform upButtonTransform;
	/// <summary>
	/// Each tappable element keeps an int like this one, defaulting to 0: the four direction
	/// buttons, the action target and source, cancel, pause, undo, toContinue, resume,
	/// restartStage, exitToMenu and nextStage.
	/// </summary>
	private int upButtonInstanceID;
	private Vector3 upButtonInPosition;
	private Vector3 upButtonOutPosition;

	private GameObject rightButton;
	private Transform rightButtonTransform;
	private int rightButtonInstanceID;
	private Vector3 rightButtonInPosition;
	private Vector3 rightButtonOutPosition;

	private GameObject downButton;
	private Transform downButtonTransform;
	private int downButtonInstanceID;
	private Vector3 downButtonInPosition;
	private Vector3 downButtonOutPosition;

	private GameObject leftButton;
	private Transform leftButtonTransform;
	private int leftButtonInstanceID;
	private Vector3 leftButtonInPosition;
	private Vector3 leftButtonOutPosition;

	/// <summary>
	/// One resting and pressed scale pair is shared by all four direction buttons rather than kept
	/// per button.
	/// </summary>
	private float directionButtonScale;
	private float directionButtonPressedScale;

	/// <summary>
	/// Both enable flags default to false until assigned.
	/// </summary>
	private bool isEnableDirectionalPad;

	private bool isEnableJoystick;

	private int lastFingerID;

	/// <summary>
	/// STEP_DURATION is five times TWITCH_DURATION (0.40 = 5 × 0.08).
	/// </summary>
	private const float STEP_DURATION = 0.40f;
	private const float TWITCH_DURATION = 0.08f;

//	************************************************************************************

	//	ACTION BUTTON
	private GameObject actionTargetButton;
	private Transform actionTargetButtonTransform;
	private int actionTargetButtonInstanceID;

	/// <summary>
	/// Only one in/out pair is declared for the action section, so the target and source buttons
	/// share it.
	/// </summary>
	private Vector3 actionButtonInPosition;
	private Vector3 actionButtonOutPosition;

	/// <summary>
	/// The target and source action buttons each keep their own Material.
	/// </summary>
	private Material actionTargetButtonMaterial;

	private GameObject actionSourceButton;
	private Transform actionSourceButtonTransform;
	private int actionSourceButtonInstanceID;

	private Material actionSourceButtonMaterial;

	private float actionButtonScale;
	private float actionButtonPressedScale;

//	************************************************************************************

	//	CANCEL BUTTON
	private GameObject cancelButton;
	private Transform cancelButtonTransform;
	private int cancelButtonInstanceID;
	private Vector3 cancelButtonInPosition;
	private Vector3 cancelButtonOutPosition;

	private float cancelButtonScale;
	private float cancelButtonPressedScale;

//	************************************************************************************

	//	PAUSE & UNDO BUTTON
	private GameObject pauseButton;
	private Transform pauseButtonTransform;
	private int pauseButtonInstanceID;
	private Vector3 pauseButtonInPosition;
	private Vector3 pauseButtonOutPosition;

	private GameObject undoButton;
	private Transform undoButtonTransform;
	private int undoButtonInstanceID;
	private Vector3 undoButtonInPosition;
	private Vector3 undoButtonOutPosition;
	private Material undoButtonMaterial;

	/// <summary>
	/// Pause and undo share this single scale pair. Of the two, only undo keeps a Material.
	/// </summary>
	private float sideTopButtonScale;
	private float sideTopButtonPressedScale;

//	************************************************************************************

	//	COUNTER
	private GameObject sunsphereDock;
	private Transform sunsphereDockTransform;
	private Vector3 sunsphereDockInPosition;
	private Vector3 sunsphereDockOutPosition;
	/// <summary>
	/// Defaults to false, alongside the dock's in and out positions.
	/// </summary>
	private bool isSunsphereDockIn;

	private GameObject sunsphereNumber;
	private TextMesh sunsphereNumberTextMesh;

//	************************************************************************************

	//	MAP & MINIMAP
	private GameObject map;
	private Transform mapTransform;
	private Vector3 mapInPosition;
	private Vector3 mapOutPosition;
	/// <summary>
	/// The map has a third stored position besides in and out.
	/// </summary>
	private Vector3 mapVictoryPosition;

	private GameObject miniMap;
	private Transform miniMapTransform;
	private Vector3 miniMapVictoryInPosition;
	private Vector3 miniMapVictoryOutPosition;
	private Material miniMapMaterial;

	/// <summary>
	/// The hero markers are arrays, but they share one victory in/out pair and one offset for every
	/// index.
	/// </summary>
	private GameObject[] miniHero;
	private Transform[] miniHeroTransform;
	private Vector3 miniHeroVictoryInPosition;
	private Vector3 miniHeroVictoryOutPosition;
	private float miniHeroScreenRatioOffset;

	private GameObject miniOpponent;

	private GameObject miniBlockRoot;
	private Transform miniBlockRootTransform;
	private Vector3 miniBlockRootVictoryInPosition;
	private Vector3 miniBlockRootVictoryOutPosition;
	/// <summary>
	/// Two-dimensional arrays indexed [row, column]. miniBlockCount is a separate int and is not
	/// derived from these arrays here.
	/// </summary>
	private GameObject[,] miniBlock;
	private Transform[,] miniBlockTransform;
	private int miniBlockCount;
	private GameObject[,] miniBlockSmall;
	private Transform[,] miniBlockSmallTransform;

	/// <summary>
	/// Three separate arrays hold the falling blocks, their Transforms and their flags, and nothing
	/// in these declarations ties their lengths together.
	/// </summary>
	private GameObject[] fallRandomMiniBlock;
	private Transform[] fallRandomMiniBlockTransform;
	private bool[] isEnableFallRandomMiniBlock;

	/// <summary>
	/// readonly fixes only the array reference, so elements stay writable. The four entries run
	/// from index 0 (0) to index 3 (100).
	/// </summary>
	private readonly int[] MINI_BLOCK_SCORE = {0, 25, 50, 100};

	private const float SHOW_DIFFICULTY_BONUS_DURATION = 2.00f;
	/// <summary>
	/// Same four-slot shape: index 0 gives no bonus, index 2 gives 1500 and index 3 gives 5000.
	/// </summary>
	private readonly int[] DIFFICULTY_BONUS = {0, 250, 1500, 5000};
	private const float ALMIGHTREE_SEEDLING_STEP_DURATION = 0.50f;

//	************************************************************************************

	//	BLACK LAYER
	private GameObject blackLayer;
	private Material blackLayerMaterial;

	/// <summary>
	/// Starts at 0 until assigned.
	/// </summary>
	private float currentAlpha;

	/// <summary>
	/// The GameObject and Material arrays for the side layers are declared separately.
	/// </summary>
	private GameObject[] blackLayerSide;
	private Material[] blackLayerSideMaterial;

//	************************************************************************************

	//	BEGINNING STAGE NUMBER & NAME
	private GameObject beginningStageNumber;
	private Material beginningStageNumberMaterial;
	private GameObject beginningStageNumberOutline;
	private Material beginningStageNumberOutlineMaterial;

	private GameObject beginningStageName;
	private Material beginningStageNameMaterial;
	private GameObject beginningStageNameOutline;
	private Material beginningStageNameOutlineMaterial;

	/// <summary>
	/// The hold value (1.25) is 0.90 shorter than the show value (2.15).
	/// </summary>
	private const float BEGINNING_STAGE_NUMBER_NAME_HOLD_DURATION = 1.25f;
	private const float BEGINNING_STAGE_NUMBER_NAME_SHOW_DURATION = 2.15f;

//	************************************************************************************

	//	ADDITIONAL HELP
	private GameObject additionalHelp;
	private Transform additionalHelpTransform;
	private TextMesh additionalHelpTextMesh;
	private Material additionalHelpMaterial;

	private Vector3 additionalHelpInPosition;
	private Vector3 additionalHelpOutPosition;

	private GameObject additionalHelpOutline;
	private TextMesh additionalHelpOutlineTextMesh;
	private Material additionalHelpOutlineMaterial;

//	************************************************************************************

	//	HELP
	private GameObject helpRoot;
	private Transform helpRootTransform;

	private GameObject helpTitle;
	private TextMesh helpTitleTextMesh;
	private Material helpTitleMaterial;
	/// <summary>
	/// Title and info strings are arrays that stay null until assigned.
	/// </summary>
	private string[] helpTitleString;

	private GameObject[] helpImage;
	private Material[] helpImageMaterial;

	private GameObject helpInfo;
	private TextMesh helpInfoTextMesh;
	private Material helpInfoMaterial;
	private string[] helpInfoString;

	/// <summary>
	/// Evaluated once, at type initialization. With a 1280-pixel-wide screen this is 1408, and
	/// later changes to the screen width do not update it.
	/// </summary>
	private static readonly float HELP_DISTANCE = Screen.width * 1.1f;

	private GameObject swipeArrowLeft;
	private Material swipeArrowLeftMaterial;

	private GameObject swipeArrowRight;
	private Material swipeArrowRightMaterial;

	/// <summary>
	/// With no access modifier this field is private by C# default, like the explicitly private
	/// fields around it.
	/// </summary>
	bool isShowCancelButtonProcessing;

//	************************************************************************************

	//	TO CONTINUE
	private GameObject toContinue;
	private Transform toContinueTransform;
	/// <summary>
	/// toContinue is the only element here with a cached BoxCollider.
	/// </summary>
	private BoxCollider toContinueCollider;
	private int toContinueInstanceID;
	private Material toContinueMaterial;

	private float toContinueScale;
	private float toContinuePressedScale;

//	************************************************************************************

	//	GAMEPAUSED
	private GameObject gamePaused;
	private Transform gamePausedTransform;
	private Vector3 gamePausedInPosition;
	private Vector3 gamePausedOutPosition;
	private Material gamePausedMaterial;

//	************************************************************************************

	//	HOURGLASS
	private GameObject hourglass;
	private Transform hourglassTransform;
	private Vector3 hourglassInPosition;
	private Vector3 hourglassOutPosition;

	/// <summary>
	/// Declared under the hourglass header: 0.60, against the 1.5 of UNLOCK_PADLOCK_DURATION
	/// further down.
	/// </summary>
	private const float HOLD_UNLOCK_PADLOCK_DURATION = 0.60f;

//	************************************************************************************

	//	PADLOCK
	private GameObject padlock;
	private Transform padlockTransform;
	/// <summary>
	/// The padlock caches a legacy Animation component, not a Material.
	/// </summary>
	private Animation padlockAnimation;
	private Vector3 padlockInPosition;
	private Vector3 padlockOutPosition;

//	************************************************************************************

	//	UNLOCKED CHALLENGES
	private GameObject challengesLocked;
	private Transform challengesLockedTransform;
	private Vector3 challengesLockedInPosition;
	private Vector3 challengesLockedOutPosition;
	private Material challengesLockedMaterial;

	private GameObject challengeToUnlock;
	private Transform challengeToUnlockTransform;
	private Vector3 challengeToUnlockInPosition;
	private Vector3 challengeToUnlockOutPosition;
	private Material challengeToUnlockMaterial;

	/// <summary>
	/// Each challenge row is spread over parallel arrays: checkbox, title and info each have their
	/// own GameObject, Transform, in/out position and Material arrays. Checkboxes add a Renderer
	/// array and info adds a TextMesh array.
	/// </summary>
	private GameObject[] challengeCheckbox;
	private Transform[] challengeCheckboxTransform;
	private Vector3[] challengeCheckboxInPosition;
	private Vector3[] challengeCheckboxOutPosition;
	private Renderer[] challengeCheckboxRenderer;
	private Material[] challengeCheckboxMaterial;

	private GameObject[] challengeTitle;
	private Transform[] challengeTitleTransform;
	private Vector3[] challengeTitleInPosition;
	private Vector3[] challengeTitleOutPosition;
	private Material[] challengeTitleMaterial;

	private GameObject[] challengeInfo;
	private Transform[] challengeInfoTransform;
	private TextMesh[] challengeInfoTextMesh;
	private Vector3[] challengeInfoInPosition;
	private Vector3[] challengeInfoOutPosition;
	private Material[] challengeInfoMaterial;

	private const float UNLOCK_PADLOCK_DURATION = 1.5f;

//	************************************************************************************

	//	GAMEOVER
	private GameObject gameOver;
	private Transform gameOverTransform;
	private Vector3 gameOverInPosition;
	private Vector3 gameOverOutPosition;
	private Material gameOverMaterial;

//	************************************************************************************

	//	SKULL
	private GameObject skull;
	private Transform skullTransform;
	private Vector3 skullInPosition;
	private Vector3 skullOutPosition;

//	************************************************************************************

	//	ALMIGHTREE INSTEAD OF MINI
	private GameObject almightreeMini;
	private Transform almightreeMiniTransform;
	private Vector3 almightreeMiniInPosition;
	private Vector3 almightreeMiniOutPosition;

	private GameObject almightreeSeedling;
	private Transform almightreeSeedlingTransform;
	private Material almightreeSeedlingMaterial;
	private Vector3 almightreeSeedlingInPosition;
	private Vector3 almightreeSeedlingOutPosition;

//	************************************************************************************

	//	RESURRECTED
	private GameObject resurrected;
	private Transform resurrectedTransform;
	private Material resurrectedMaterial;
	private Vector3 resurrectedInPosition;
	private Vector3 resurrectedOutPosition;

//	************************************************************************************

	//	SCORE
	private GameObject score;
	private Transform scoreTransform;
	private TextMesh scoreTextMesh;
	private Vector3 scoreInPosition;
	private Vector3 scoreOutPosition;
	/// <summary>
	/// The score keeps a third stored position besides in and out.
	/// </summary>
	private Vector3 scoreLastPosition;
	private Material scoreMaterial;

	private GameObject scoreTitle;
	private Transform scoreTitleTransform;
	private TextMesh scoreTitleTextMesh;
	private Vector3 scoreTitleInPosition;
	private Vector3 scoreTitleOutPosition;
	private Material scoreTitleMaterial;

	private GameObject difficultyBonusTitle;
	private Transform difficultyBonusTitleTransform;
	private Vector3 difficultyBonusTitleInPosition;
	private Vector3 difficultyBonusTitleOutPosition;
	private Material difficultyBonusTitleMaterial;

	private GameObject trophy;
	private Transform trophyTransform;
	private Vector3 trophyInPosition;
	private Vector3 trophyOutPosition;

	private GameObject victoryStageNumber;
	private Transform victoryStageNumberTransform;
	private TextMesh victoryStageNumberTextMesh;
	private Vector3 victoryStageNumberInPosition;
	private Vector3 victoryStageNumberOutPosition;
	private Material victoryStageNumberMaterial;

	private GameObject victoryStageName;
	private Transform victoryStageNameTransform;
	private TextMesh victoryStageNameTextMesh;
	private Vector3 victoryStageNameInPosition;
	private Vector3 victoryStageNameOutPosition;
	private Material victoryStageNameMaterial;

	private const float SHOW_SCORE_DURATION = 0.5f;

//	************************************************************************************

	//	RESUME
	private GameObject resume;
	private Transform resumeTransform;
	private int resumeInstanceID;
	/// <summary>
	/// Resume, restartStage, exitToMenu and nextStage are the only elements that also keep a width
	/// and a height.
	/// </summary>
	private float resumeWidth;
	private float resumeHeight;
	private Vector3 resumeInPosition;
	private Vector3 resumeOutPosition;
	private Material resumeMaterial;

	/// <summary>
	/// Resume and next stage both use 0.35, while restart (0.45) and exit (0.55) each add 0.10 in
	/// turn.
	/// </summary>
	private const float RESUME_DURATION = 0.35f;

//	************************************************************************************

	//	RESTART STAGE
	private GameObject restartStage;
	private Transform restartStageTransform;
	private int restartStageInstanceID;
	private float restartStageWidth;
	private float restartStageHeight;
	private Vector3 restartStageInPosition;
	private Vector3 restartStageOutPosition;
	private Material restartStageMaterial;

	private const float RESTART_STAGE_DURATION = 0.45f;

//	************************************************************************************

	//	EXIT TO MENU
	private GameObject exitToMenu;
	private Transform exitToMenuTransform;
	private int exitToMenuInstanceID;
	private float exitToMenuWidth;
	private float exitToMenuHeight;
	private Vector3 exitToMenuInPosition;
	private Vector3 exitToMenuOutPosition;
	private Material exitToMenuMaterial;

	private const float EXIT_TO_MENU_DURATION = 0.55f;

//	************************************************************************************

	//	NEXT STAGE
	private GameObject nextStage;
	private Transform nextStageTransform;
	private int nextStageInstanceID;
	private float nextStageWidth;
	private float nextStageHeight;
	private Vector3 nextStageInPosition;
	private Vector3 nextStageOutPosition;
	private Material nextStageMaterial;

	private const float NEXT_STAGE_DURATION = 0.35f;

//	************************************************************************************

	//	ONLINE OPPONENT
	private GameObject onlineHeadline;
	/// <summary>
	/// The online opponent elements are GameObjects only, with no cached Transform or Material.
	/// Outlines exist for the headline, name and status but not for the avatar.
	/// </summary>
	private GameObject onlineOpponentName;
	private GameObject onlineOpponentStatus;
	private GameObject onlineOpponentAvatar;

	private GameObject onlineHeadlineOutline;
	private GameObject onlineOpponentNameOutline;
	private GameObject onlineOpponentStatusOutline;

//	************************************************************************************

//	MY SHIT!

	private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;

	/// <summary>
	/// mapScale and the screen interface scale pair are plain floats that default to 0.
	/// </summary>
	private float mapScale;
	private float screenInterfaceButtonScale;
	private float screenInterfaceButtonPressedScale;

	/// <summary>
	/// Color is a struct, so this field holds a value that can be overwritten and reused in place.
	/// </summary>
	private Color tempColor;

	private const float SWIPE_MIN_DISTANCE = 8000.0f;
	private const float SWIPE_MAX_TIME = 0.4f;

	private const float SWIPE_HELP_DIVISOR = 1.75f;

	/// <summary>
	/// Swipe state: two flags, start and current Vector2 positions, start and finish times, and
	/// source and target align values, all zero or false by default.
	/// </summary>
	private bool isSwipeGoing;
	private bool isSwipeAligned;
	private Vector2 startSwipePosition;
	private Vector2 currentSwipePosition;
	private float startSwipeTime;
	private float finishSwipeTime;
	private float sourceAlignPosition;
	private float targetAlignPosition;

	/// <summary>
	/// Both indices default to 0, so until one is assigned they compare equal.
	/// </summary>
	private int previousAlignIndex;
	private int currentAlignIndex;

//	************************************************************************************

	/** QUANDO o AVATAR cresce para entrar na tela, ele incia desta escala... **/
	protected const float AVATAR_BASESCALE = 0.02275f; // MANTER sincronizado com o valor em GameplayOnline.cs
}
