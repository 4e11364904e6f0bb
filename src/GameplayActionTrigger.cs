/*
 * Drives one gameplay stage scene. Awake builds the stage, cameras, interface, hero actions, undo
 * managers and music, then registers them with GameplayState.Instance. Update polls touches, the
 * escape key and ControlsManager buttons each frame and routes them either to the heroes or to
 * screen coroutines. The help, pause, undo, death and victory coroutines switch GameplayState's
 * input flags off at their start and back on once their animations finish, and Update reads those
 * flags to pick which handler runs. Per-player arrays hold one entry in single player and online
 * speedrace and two in local speedrace, where index 1 is the hero tagged HeroOther.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Display player action based on player input for gameplay stage.
/// </summary>
public class GameplayActionTrigger : MonoBehaviour
{
	// Camera variable.
	private Camera cameraInterface;
	/// <summary>
	/// Index 0 is the field of view passed to MultiresolutionUtility.CalculateFieldOfView in single
	/// player and online speedrace; index 1 is used for the split local speedrace view.
	/// </summary>
	private static readonly float[] CAMERA_MAX_FIELD_OF_VIEW = new float[] {48f, 56f};
	
	// Other component variable.
	private HeroAction[] heroAction;
	/// <summary>
	/// Built in Awake; every touch handler compares raycast hits against the collider instance IDs
	/// this object reports, so buttons are identified by ID rather than by name.
	/// </summary>
	private GameplayInterface gameplayInterface;
	/// <summary>
	/// Created only when Awake finds the rate popup due on this stage, so it stays null otherwise
	/// and each use checks it first.
	/// </summary>
	private PopupInterface otherPopupInterface;
	/// <summary>
	/// One follower for the main camera, plus a second for the camera tagged CameraHeroOther in
	/// local speedrace; indexed by player.
	/// </summary>
	private CameraGameplayFollow[] cameraGameplayFollow; // Immediately assign.
	/// <summary>
	/// Created only on stage index 1, and HideHelpScreen uses it only on that same index, so other
	/// stages leave it null.
	/// </summary>
	private PlantsportationHelper plantsportationHelper;
	/// <summary>
	/// In single player on stage indices below 3, the array has one slot that is left null; every
	/// other mode fills all its slots.
	/// </summary>
	private UndoManager[] undoManager;
	private GameplayMusic gameplayMusic;
	private WorldShatterController worldShatterController;
	private OnlineMultiplayer onlineMultiplayer;
	/// <summary>
	/// Child particle system of each hero camera; PauseAnimation and ResumeAnimation pause and play
	/// it per player.
	/// </summary>
	private ParticleSystem[] fireflyParticle; // Immediately assign.
	
	// Constant for fade and hold duration.
	private const float HOLD_CAMERA_VICTORY_DURATION = 6.2f;
	private const float HOLD_SHOW_VICTORY_SCREEN = 8.1f;
	/// <summary>
	/// Waited twice in ShowHideUndoScreen, once before the undo is applied and once before input
	/// returns, so an undo blocks input for about 1.2 s plus the button twitch.
	/// </summary>
	private const float FADE_UNDO_DURATION = 0.6f;
	
	// Constant for other parameter.
	private const float GAMEPAD_ANALOG_DEADZONE = 0.5f;
	private const float GAMEPAD_ANALOG_DIAGONAL_DEADZONE = 0.5f;
	/// <summary>
	/// Passed to Social.ReportScore when single-player victory reports the summed stage score.
	/// </summary>
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Shared scratch ray and hit for all touch handlers; each handler rebuilds the ray from the
	/// current touch before its raycast, apart from the help-release check in
	/// HandleInputScreenInterface.
	/// </summary>
	private Ray touchRay;
	private RaycastHit touchHit;
	
	/// <summary>
	/// Keeps Update from starting ShowHelpScreen again on later frames while help is already
	/// showing; HideHelpScreen clears it.
	/// </summary>
	private bool isHelpScreenCalled;
	/// <summary>
	/// Per-player guard against restarting the death sequence; the code here only ever sets entries
	/// to true, so it lasts until the scene is loaded again.
	/// </summary>
	private bool[] isDeathScreenCalled; // Immediately assign.
	private bool isVictoryScreenCalled;
	
	/// <summary>
	/// Sized per player in Awake and returned by GetGamepadDirection.
	/// </summary>
	private Direction[] gamepadAnalogDirection; // Immediately assign.
	
	/// <summary>
	/// Holds the player-facing cardinal direction passed as HandleRun's second argument.
	/// </summary>
	private Direction[] diagonalDirection; // Immediately assign.
	/// <summary>
	/// Holds the camera-rotated cardinal direction passed as HandleRun's first argument, the one
	/// checked against the stage with IsValidMove.
	/// </summary>
	private Direction[] runDiagonalDirection; // Immediately assign.
	
	/// <summary>
	/// Latched by HandleActionCancelButton and consumed by HandleInputSideBottomInterface, which
	/// Update calls right after it in the same frame.
	/// </summary>
	private bool isActionButtonPressed;
	/// <summary>
	/// Consumed only when no action press is pending, because the two are checked with else-if; a
	/// cancel that lands together with an action waits for a later frame.
	/// </summary>
	private bool isCancelButtonPressed;
	/// <summary>
	/// Written each frame from the touch phases in Update; HandleJoystick and
	/// ConvertDiagonalDirection read it to tell a fresh touch from a held one.
	/// </summary>
	private bool[] isFirstTouchDiagonal; // Immediately assign.
	
	/// <summary>
	/// When true, the next touch during help sets the swipe start instead of moving the swipe.
	/// </summary>
	private bool isFirstSwipe;
	
	/// <summary>
	/// Set only after the help animation has finished, so touches during the show animation do not
	/// swipe or dismiss help.
	/// </summary>
	private bool isInHelp;
	/// <summary>
	/// Set only after the pause screen is fully shown; escape and cancel close the pause only while
	/// this is true.
	/// </summary>
	private bool isInPause;
	private bool isInDeath;
	private bool isInVictory;

	/// <summary>
	/// Set in Awake together with otherPopupInterface; ShowVictoryScreen shows the rate popup only
	/// when this is true.
	/// </summary>
	private bool isEnableRatePopup;
	
	/// <summary>
	/// Set references to appropriate objects, set variable states, and start level music. 
	/// </summary>
	public void Awake ()
	{
		// Set scene.
		SceneSetup();
		
		// Create stage.
		Stage customStage = new Stage();
		// The stage object is handed to GameplayState.SetReference below along with the other
		// references built here.
		customStage.CreateStage();

		// Camera follow setup.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Single player and online speedrace share one full-screen camera follower.
			cameraGameplayFollow = new CameraGameplayFollow[1];
			cameraGameplayFollow[0] = Camera.main.GetComponent<CameraGameplayFollow>();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			cameraGameplayFollow = new CameraGameplayFollow[2];
			cameraGameplayFollow[0] = Camera.main.GetComponent<CameraGameplayFollow>();
			// The second player's camera is found by tag, so a local speedrace scene needs objects
			// tagged CameraHeroOther for this and later lookups.
			cameraGameplayFollow[1] = GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<CameraGameplayFollow>();
		}
		
		// Create gameplay interface.
		cameraInterface = ((GameObject)Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		cameraInterface.orthographicSize = Screen.height * 0.5f;
		cameraInterface.depth = 4f;
		// Interface colliders are hit by rays cast from cameraInterface in the input handlers.
		gameplayInterface = new GameplayInterface();
		gameplayInterface.CreateInterface();
		
		// Create background effect.
		BackgroundEffect backgroundEffect = new BackgroundEffect();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Each hero camera is paired with its own background camera.
			backgroundEffect.CreateEffect(Camera.main, GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>());
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			backgroundEffect.CreateEffect(Camera.main, GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>());
			backgroundEffect.CreateEffect(GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>(), GameObject.FindGameObjectWithTag("CameraBackgroundOther").GetComponent<Camera>());
		}
		
		// Get world shatter controller.
		worldShatterController = GameObject.FindGameObjectWithTag("WorldShatterController").GetComponent<WorldShatterController>();
		
		// Create hero action.
		Transform[] heroTransform = null;
		HeroStatus[] heroStatus = null;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			heroTransform = new Transform[1];
			heroAction = new HeroAction[1];
			heroStatus = new HeroStatus[1];
			// HeroAction is added as a component at runtime to the object tagged Hero, so that
			// object must exist before Awake runs.
			heroTransform[0] = GameObject.FindGameObjectWithTag("Hero").transform;
			heroAction[0] = heroTransform[0].gameObject.AddComponent<HeroAction>();
			// HeroStatus objects are plain instances handed to GameplayState.SetReference.
			heroStatus[0] = new HeroStatus();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			heroTransform = new Transform[2];
			heroAction = new HeroAction[2];
			heroStatus = new HeroStatus[2];
			
			heroTransform[0] = GameObject.FindGameObjectWithTag("Hero").transform;
			heroAction[0] = heroTransform[0].gameObject.AddComponent<HeroAction>();
			heroTransform[1] = GameObject.FindGameObjectWithTag("HeroOther").transform;
			heroAction[1] = heroTransform[1].gameObject.AddComponent<HeroAction>();
			
			heroStatus[0] = new HeroStatus();
			heroStatus[1] = new HeroStatus();
		}
		
		// Special helper.
		if (PlayerState.Instance.indexStage == 1)
		{
			// Stage index 1 gets the extra helper whose target hint HideHelpScreen shows after
			// help closes.
			plantsportationHelper = new PlantsportationHelper();
			plantsportationHelper.CreateHelper();
		}
		
		// Create undo manager.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Single player keeps the one-slot array on every stage so undoManager[0] can be
			// indexed, but only stage index 3 and above gets a manager in it.
			undoManager = new UndoManager[1];
			if (PlayerState.Instance.indexStage >= 3)
			{
				undoManager[0] = new UndoManager();
				undoManager[0].CreateManager();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			undoManager = new UndoManager[2];
			undoManager[0] = new UndoManager();
			undoManager[0].CreateManager();
			undoManager[1] = new UndoManager();
			undoManager[1].CreateManager();
		}
		else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			undoManager = new UndoManager[1];
			undoManager[0] = new UndoManager();
			undoManager[0].CreateManager();
		}
		
		// Other (Rate) popup.
		if (!RatePopupState.Instance.isRatePopupDone &&
			RatePopupState.Instance.popupIndexStage == PlayerState.Instance.indexStage)
		{
			// The popup is built only while rating is not finished and the stored popup stage
			// equals the current stage.
			otherPopupInterface = new PopupInterface();
			otherPopupInterface.CreateInterface();
			
			isEnableRatePopup = true;
		}
		
		// Create gameplay music.
		gameplayMusic = new GameplayMusic();
		// Update calls TriggerLoop every frame until IsHandleLoopDone reports true.
		gameplayMusic.CreateMusic();
		
		// Reset sound state.
		SoundManager.Instance.ResetState();
		
		// Reset gameplay state.
		GameplayState.Instance.Reset();
		
		// Set global reference.
		GameplayState.Instance.SetReference(customStage, cameraGameplayFollow, cameraInterface, gameplayInterface,
									        plantsportationHelper, undoManager, gameplayMusic, worldShatterController,
											heroTransform, heroStatus);

		// Get particle system.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			fireflyParticle = new ParticleSystem[1];
			// The firefly effect is looked up as a child of each hero camera.
			fireflyParticle[0] = Camera.main.GetComponentInChildren<ParticleSystem>();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			fireflyParticle = new ParticleSystem[2];
			fireflyParticle[0] = Camera.main.GetComponentInChildren<ParticleSystem>();
			fireflyParticle[1] = GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponentInChildren<ParticleSystem>();
			// Local speedrace also prepares the sound manager for two players.
			SoundManager.Instance.InitializeLocalSpeedrace();
		}
		
		// Show number and name stage.
		if (!GameState.Instance.isDebug)
		{
			// The stage number and name intro is skipped in debug mode.
			StartCoroutine(gameplayInterface.ShowHideBeginningStageNumberName());
		}

		// Analytics.
		if (AnalyticsState.Instance.isNewPlayerAnalytics && 
			PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage)
		{
			// Attempts are counted only for new-player analytics on a stage not yet completed;
			// e.g. first load with attemptCount 0 sends a start only and stores 1, and a restart
			// then reports the previous attempt as failed and stores 2.
			AnalyticsManager.Instance.SendStartAttemptAnalytics();
			if (AnalyticsState.Instance.attemptCount > 0)
			{
				AnalyticsManager.Instance.SendFailedAttemptAnalytics();
			}
			AnalyticsState.Instance.attemptCount++;
			AnalyticsState.Instance.SaveStageAttemptData();
		}

		// Initialize variable array.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// These arrays must match the hero count, since handlers index them by player.
			isDeathScreenCalled = new bool[1];
			gamepadAnalogDirection = new Direction[1];
			diagonalDirection = new Direction[1];
			runDiagonalDirection = new Direction[1];
			isFirstTouchDiagonal = new bool[1];
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			isDeathScreenCalled = new bool[2];
			gamepadAnalogDirection = new Direction[2];
			diagonalDirection = new Direction[2];
			runDiagonalDirection = new Direction[2];
			isFirstTouchDiagonal = new bool[2];
		}
		
		// Boolean state for help swipe.
		isFirstSwipe = true;
	}
	
	/// <summary>
	/// Set up scene.
	/// </summary>
	private void SceneSetup()
	{
		// Set rendering path.
		Camera.main.renderingPath = GraphicsState.Instance.renderingPath;

		// Get directional light reference.
		Light mainLight = GameObject.FindGameObjectWithTag("GlobalLight").GetComponent<Light>();

		// Handle quality for shadow.
		if (GraphicsState.Instance.renderingPath == RenderingPath.VertexLit)
		{
			// With the VertexLit rendering path the directional light is turned off and white
			// ambient light is used instead.
			mainLight.enabled = false;
			RenderSettings.ambientLight = Color.white;
		}
		else
		{
			// Shadows reach as far as the main camera can see.
			QualitySettings.shadowDistance = Camera.main.farClipPlane;
			if (ShaderManager.Instance.GetCurrentMainMaterialShaderType() == ShaderManager.Type.VERTEX_LIT)
			{
				// A vertex-lit main material gets a bright light with full-strength soft shadows;
				// other shader types get a dim light with weaker hard shadows.
				mainLight.intensity = 0.9f;
				mainLight.shadowStrength = 1f;
				mainLight.shadows = LightShadows.Soft;
			}
			else
			{
				mainLight.intensity = 0.3f;
				mainLight.shadowStrength = 0.3f;
				mainLight.shadows = LightShadows.Hard;
			}
		}
		
		// Set effect.
		GraphicsEffectManager.Instance.SetEffect(Camera.main);
		
		// Set camera setting.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Single view uses the 48-degree base, adjusted for the screen by
			// MultiresolutionUtility.
			Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW[0], Camera.main);
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			GraphicsEffectManager.Instance.SetEffect(GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>());
			// Local speedrace uses the wider 56-degree base and copies the result to the second
			// hero camera and its background camera so both halves match.
			Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW[1], Camera.main);
			GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
			GameObject.FindGameObjectWithTag("CameraBackgroundOther").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
		}
		// Runs in every mode after the branch, so the main background camera always matches the
		// main camera.
		GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
	}
	
	/// <summary>
	/// Hide navigation bar again when application resumes.
	/// </summary>
	public void OnApplicationPause(bool isPause)
	{
		// isPause is false when the application resumes, which is when the navigation UI is hidden
		// again.
		if (!isPause)
		{
			ImmersiveModeAndroid.DisableNavUI();
		}
	}
	
	/// <summary>
	/// Get trigger from player.
	/// </summary>
	public void Update()
	{
		// Update music loop state.
		if (!gameplayMusic.IsHandleLoopDone())
		{
			// Music looping is serviced before any early return below, so it keeps running during
			// auto-start and screen states.
			gameplayMusic.TriggerLoop();
		}
		
		// Check if block capturing.
		if (GameplayState.Instance.isAutoStartAction)
		{
			// While auto-start action is active, no input of any kind is read.
			return;
		}
		
		// Check if in online multiplayer and trailing method called.
		if (onlineMultiplayer != null)
		{
			// Read headline.
			string headline = onlineMultiplayer.ReadHeadline();
			if (headline != null)
			{
				// Each non-null headline read starts a show, hold and hide coroutine.
				StartCoroutine(PopupHeadline(headline));
			}
		}
		
		// Victory screen input block checker.
		if (GameplayState.Instance.isEnableInputVictoryScreen)
		{
			// Victory-screen taps are recorded without returning, so later checks in this frame
			// still run.
			HandleInputVictoryScreen();
		}
		
		// Special handle in help state or congratulation state.
		if (GameplayState.Instance.isEnableInputScreenInterface)
		{
			// While a help, pause, death, victory or popup screen accepts input, touches go there
			// and the single-player screen triggers below are skipped; the rest of Update still
			// runs.
			HandleInputScreenInterface();
		}
		else if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Set show help.
			if (heroAction[0].IsShowHelp() && !isHelpScreenCalled)
			{
				// Help, then death, then victory are checked in that order, and each returns, so
				// at most one screen sequence starts per frame.
				StartCoroutine(ShowHelpScreen());
				return;
			}
			
			// Death.
			if (heroAction[0].IsHeroDeath() && !isDeathScreenCalled[0])
			{
				StartCoroutine(ShowDeathScreen());
				return;
			}
			
			// Victory.
			if (heroAction[0].IsHeroVictory() && !isVictoryScreenCalled)
			{
				StartCoroutine(ShowVictoryScreen());
				return;
			}
		}
		
		// Check if special game state.
		if (GameplayState.Instance.isGameDeath ||
			GameplayState.Instance.isGameVictory)
		{
			// Once death or victory has been flagged, no pause, joystick or hero input is read.
			return;
		}
		
		// Check escape button for show pause.
		if (ControlsManager.Instance.GetEscapeButtonDown() || Input.GetKeyDown(KeyCode.Escape))
		{
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
				PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
			{
				// Escape opens pause only while the top interface is enabled and the hero is
				// aligned; ShowPauseScreen disables that interface, so the same key then takes the
				// isInPause branch and closes it.
				if (GameplayState.Instance.isEnableInputSideTopInterface[0])
				{
					if (heroAction[0].IsHeroAligned())
					{
						StartCoroutine(ShowPauseScreen());
					}
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{
				// Local speedrace pauses only when both players' top interfaces are enabled.
				if (GameplayState.Instance.isEnableInputSideTopInterface[0] &&
					GameplayState.Instance.isEnableInputSideTopInterface[1])
				{
					StartCoroutine(ShowPauseScreen());
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
		}
		
		// Check cancel button for pause.
		if (ControlsManager.Instance.GetCancelButtonDown())
		{
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
				PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
			{
				if (GameplayState.Instance.isEnableInputSideTopInterface[0])
				{
					// With the top interface enabled, the cancel button exits to the menu only
					// when MultiplayerManager has opponent data and there is no online game that
					// reports ready.
					if (MultiplayerManager.Instance.HasOpponentData() &&
						(onlineMultiplayer == null || !onlineMultiplayer.IsGameReady()))
					{
						StartCoroutine(TouchExitToMenu());
					}
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{
				// Local speedrace ignores cancel outside pause.
				if (GameplayState.Instance.isEnableInputSideTopInterface[0] &&
					GameplayState.Instance.isEnableInputSideTopInterface[1])
				{
					// Do nothing.
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
		}
		
		// Top interface input handler.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			if (GameplayState.Instance.isEnableInputSideTopInterface[0])
			{
				// Pause and undo buttons are read only while the top interface is enabled.
				HandleInputSideTopInterface();
			}
		}
		
		// Release joystick mobile.
		if (PlayerState.Instance.controlType == ControlType.JOYSTICK)
		{
			// Ended joystick touches are finished here before HandleJoystick runs.
			HandleJoystickRelease();
		}
		
		// Toggle first touch diagonal.
		foreach (Touch touch in Input.touches)
		{
			// Every touch overwrites slot 0, so with several fingers the value comes from the last
			// touch in Input.touches; only player 0 is updated here.
			if (touch.phase == TouchPhase.Began)
			{
				isFirstTouchDiagonal[0] = true;
			}
			else
			{
				isFirstTouchDiagonal[0] = false;
			}
		}

		// Directional pad input handler.
		if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD)
		{
			// D-pad highlighting is handled here; the movement it causes is applied in
			// HandleInputSideBottomInterface.
			HandleTwitchDirectionalPad();
		}
		else if (PlayerState.Instance.controlType == ControlType.JOYSTICK)
		{
			HandleJoystick();
		}
		
		// Bottom interface input handler and other foreground one.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// When HandleTrigger reports true, action, cancel and movement input are skipped for
			// this frame.
			if (heroAction[0].HandleTrigger())
			{
				return;
			}
			
			// Must run before HandleInputSideBottomInterface, which consumes the presses latched
			// here in the same frame.
			HandleActionCancelButton();
			
			if (GameplayState.Instance.isEnableInputSideBottomInterface[0])
			{
				HandleInputSideBottomInterface();
			}
		}
	}
	
	/// <summary>
	/// Get gamepad direction.
	/// </summary>
	public Direction GetGamepadDirection(int index)
	{
		// index is 0, or 1 in local speedrace; other values are outside the array.
		return gamepadAnalogDirection[index];
	}

	/// <summary>
	/// Input handle for victory screen. 
	/// </summary>
	private void HandleInputVictoryScreen()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				// Any newly began touch counts as input on the victory screen.
				GameplayState.Instance.isInputVictoryScreen = true;
				return;
			}
		}
	}
	
	/// <summary>
	/// Input handle for screen interface and other popup.
	/// </summary>
	private void HandleInputScreenInterface()
	{
		foreach (Touch touch in Input.touches)
		{
			// Help-control animation.
			if (touch.phase == TouchPhase.Ended && isInHelp)
			{
				// Lifting a finger during help dismisses it only if the swipe is aligned and the
				// ray hits the continue collider; otherwise help is realigned around the release
				// point and the next touch starts a new swipe. This raycast uses the ray stored
				// from an earlier pass, because this touch's ray is built only after this block.
				if (gameplayInterface.IsSwipeAligned() &&
					Physics.Raycast(touchRay, out touchHit, 400f) &&
					touchHit.collider.GetInstanceID() == gameplayInterface.GetToContinueInstanceID())
				{
					StartCoroutine(HideHelpScreen());
				}
				else
				{
					StartCoroutine(gameplayInterface.AlignHelp(touch.position));
					isFirstSwipe = true;
				}
				// After one release during help, the remaining touches of this frame are ignored.
				break;
			}
			
			// Built from the interface camera, since the buttons are interface colliders.
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			
			// Help-control swipe.
			if (isInHelp)
			{
				// The first touch sample sets the swipe start; later samples of any phase move the
				// help swipe.
				if (isFirstSwipe)
				{
					gameplayInterface.SetStartSwipe(touch.position);
					isFirstSwipe = false;
				}
				else
				{
					gameplayInterface.SwipeHelp(touch.position);
				}
			}
			
			// Pause screen.
			if (touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out touchHit, 400f))
			{
				// Pause, death and victory buttons react only when no rate popup is shown, so the
				// popup takes taps while it is up.
				if (otherPopupInterface == null ||
					(otherPopupInterface != null && !otherPopupInterface.IsPopupCreated()))
				{
					if (touchHit.collider.GetInstanceID() == gameplayInterface.GetResumeInstanceID())
					{
						StartCoroutine(HidePauseScreen());
					}
					else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetRestartStageInstanceID())
					{
						StartCoroutine(TouchRestartStage());
					}
					else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetExitToMenuInstanceID())
					{
						StartCoroutine(TouchExitToMenu());
					}
					else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetNextStageInstanceID())
					{
						StartCoroutine(TouchNextStage());
					}
					// Any began touch that hits a collider returns here, even when it matches none
					// of the four buttons, so the rest of the touches this frame and the popup
					// branch below are not reached.
					return;
				}
			}
			
			// Other popup.
			if (touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out touchHit, 400f) &&
				otherPopupInterface != null && otherPopupInterface.IsPopupCreated())
			{
				// The rate popup's three buttons each start their own coroutine, which disables
				// screen input until its animation ends.
				if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetAcceptInstanceID())
				{
					StartCoroutine(TouchAccept());
				}
				else if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetRemindInstanceID())
				{
					StartCoroutine(TouchRemind());
				}
				else if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetDeclineInstanceID())
				{
					StartCoroutine(TouchDecline());
				}
				return;
			}
		}
	}
	
	/// <summary>
	/// Input handle for side top interface.
	/// </summary>
	private void HandleInputSideTopInterface()
	{
		foreach (Touch touch in Input.touches)
		{
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
	
			// A touch whose finger ID equals the interface's last recorded finger is ignored here.
			if (touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out touchHit, 400f) &&
				touch.fingerId != gameplayInterface.GetLastFingerID())
			{
				if (touchHit.collider.GetInstanceID() == gameplayInterface.GetPauseButtonInstanceID())
				{
					StartCoroutine(ShowPauseScreen());
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetUndoButtonInstanceID() &&
						 undoManager[0].IsEnableUndo())
				{
					// The undo screen starts only when undo manager 0 reports undo enabled.
					StartCoroutine(ShowHideUndoScreen());
				}
				// Only the first began touch that hits any collider is handled.
				return;
			}
		}
	}
	
	/// <summary>
	/// Input handle for side bottom interface.
	/// </summary>
	private void HandleInputSideBottomInterface()
	{
		// Check action queue state.
		if (isActionButtonPressed)
		{
			isActionButtonPressed = false;
			// A queued action press is used here; HandleRunAction returning true ends the frame,
			// and if HandleRunActionUnable returns true the action button twitches before
			// returning; otherwise touch movement below still runs.
			if (heroAction[0].HandleRunAction())
			{
				return;
			}
		
			if (heroAction[0].HandleRunActionUnable())
			{
				StartCoroutine(gameplayInterface.TwitchActionButton(false));
				return;
			}
		}
		else if (isCancelButtonPressed)
		{
			isCancelButtonPressed = false;
			// The queued cancel press is used without returning, so movement touches are still
			// read.
			heroAction[0].HandleRunCancelAction();
		}
		
		// Handle touch input.
		foreach (Touch touch in Input.touches)
		{
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			// Each D-pad button passes the camera-rotated direction to move and the raw button
			// direction for facing.
			if (Physics.Raycast(touchRay, out touchHit, 400f) &&
				PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD)
			{
				if (touchHit.collider.GetInstanceID() == gameplayInterface.GetUpButtonInstanceID())
				{
					heroAction[0].HandleRun(ConvertToCameraDirection(Direction.NORTH), Direction.NORTH);
					return;
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetRightButtonInstanceID())
				{
					heroAction[0].HandleRun(ConvertToCameraDirection(Direction.EAST), Direction.EAST);
					return;
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetDownButtonInstanceID())
				{
					heroAction[0].HandleRun(ConvertToCameraDirection(Direction.SOUTH), Direction.SOUTH);
					return;
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetLeftButtonInstanceID())
				{
					heroAction[0].HandleRun(ConvertToCameraDirection(Direction.WEST), Direction.WEST);
					return;
				}
			}

			// The joystick moves the hero only while it is on its radius and this touch is the
			// finger holding it.
			if (PlayerState.Instance.controlType == ControlType.JOYSTICK &&
				gameplayInterface.IsJoystickOnRadius() &&
				gameplayInterface.IsFingerOnJoystickMobile(touch))
			{
				diagonalDirection[0] = ConvertDiagonalDirection(gameplayInterface.GetJoystickDirection());
				runDiagonalDirection[0] = ConvertDiagonalDirection(ConvertToCameraDirection(gameplayInterface.GetJoystickDirection()));
				
				// If the rotated direction is not a valid move, the upper-diagonal preference
				// flips and both directions are recomputed, so a diagonal tries its other
				// cardinal. The flipped flag is honoured only while isFirstTouchDiagonal[0] is
				// false, because ConvertDiagonalDirection otherwise resets it from
				// isUpperDiagonalFirst first.
				if (!GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[0].localPosition, runDiagonalDirection[0]))
				{
					GameplayState.Instance.isCurrentUpperDiagonal[0] = !GameplayState.Instance.isCurrentUpperDiagonal[0];
					diagonalDirection[0] = ConvertDiagonalDirection(gameplayInterface.GetJoystickDirection());
					runDiagonalDirection[0] = ConvertDiagonalDirection(ConvertToCameraDirection(gameplayInterface.GetJoystickDirection()));
				}
				heroAction[0].HandleRun(runDiagonalDirection[0], diagonalDirection[0]);
				return;
			}
		}
		
		// Reset back run cooldown. 
		GameplayState.Instance.currentRunDurationDelay[0] = 0.125f;
		heroAction[0].HandleIdle();
	}
	
	/// <summary>
	/// Handle directional pad.
	/// </summary>
	private void HandleTwitchDirectionalPad()
	{
		// Reset to default.
		GameplayState.Instance.gameplayInterface.TwitchDefaultDirectionalPad();

		// Handle touch input.
		foreach (Touch touch in Input.touches)
		{
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			if (Physics.Raycast(touchRay, out touchHit, 400f))
			{
				if (touchHit.collider.GetInstanceID() == gameplayInterface.GetUpButtonInstanceID())
				{
					GameplayState.Instance.gameplayInterface.TwitchDirectionalPad(Direction.NORTH);
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetRightButtonInstanceID())
				{
					GameplayState.Instance.gameplayInterface.TwitchDirectionalPad(Direction.EAST);
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetDownButtonInstanceID())
				{
					GameplayState.Instance.gameplayInterface.TwitchDirectionalPad(Direction.SOUTH);
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetLeftButtonInstanceID())
				{
					GameplayState.Instance.gameplayInterface.TwitchDirectionalPad(Direction.WEST);
				}
			}
		}
	}
	
	/// <summary>
	/// Joystick states.
	/// </summary>
	private void HandleJoystick()
	{
		foreach (Touch touch in Input.touches)
		{
			// Start action and update position.
			if (isFirstTouchDiagonal[0])
			{
				// A fresh touch can start the joystick only in the lower-left part of the screen,
				// below 75% of both width and height; on 1920x1080 that is x under 1440 and y
				// under 810.
				if (touch.position.x < UnityEngine.Screen.width * 0.75f &&
					touch.position.y < UnityEngine.Screen.height * 0.75f)
				{
					if (gameplayInterface.StartJoystickMobile(touch))
					{
						// The fresh-touch flag clears only when the joystick really starts, so a
						// failed start can be retried on the next touch sample.
						isFirstTouchDiagonal[0] = false;
					}
					// A touch inside the start region is not checked for end or move on this pass,
					// whether or not the start succeeded.
					continue;
				}
			}
			
			// Finish action.
			if (touch.phase == TouchPhase.Ended)
			{
				gameplayInterface.FinishJoystickMobile(touch);
			}
			else if (touch.phase == TouchPhase.Moved &&
					 gameplayInterface.IsFingerOnJoystickMobile(touch))
			{
				// Only a moved touch that belongs to the joystick updates it.
				gameplayInterface.UpdateJoystickMobile(touch);
			}
		}
	}
	
	/// <summary>
	/// Joystick touch ended state.
	/// </summary>
	private void HandleJoystickRelease()
	{
		// Ended touches release the joystick every frame the joystick control is selected, ahead
		// of the move handling.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				gameplayInterface.FinishJoystickMobile(touch);
			}
		}
	}
	
	/// <summary>
	/// Handle action and cancel button.
	/// </summary>
	private void HandleActionCancelButton()
	{
		
		// Handle touch input.
		foreach (Touch touch in Input.touches)
		{
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			if (Physics.Raycast(touchRay, out touchHit, 400f) &&
				touch.fingerId != gameplayInterface.GetLastFingerID())
			{
				if (touch.phase == TouchPhase.Began)
				{
					// Either action button, target or source, latches the same action press.
					if (touchHit.collider.GetInstanceID() == gameplayInterface.GetActionTargetButtonInstanceID() ||
						touchHit.collider.GetInstanceID() == gameplayInterface.GetActionSourceButtonInstanceID())
					{
						isActionButtonPressed = true;
						// Skips the cancel check for a touch already counted as an action press.
						continue;
					}
				}
				
				if (touch.phase == TouchPhase.Began &&
					touchHit.collider.GetInstanceID() == gameplayInterface.GetCancelButtonInstanceID())
				{
					// Cancel reacts only to a newly began touch, like the action buttons.
					isCancelButtonPressed = true;
				}
			}
		}
	}

	/// <summary>
	/// Convert given direction to camera direction. 
	/// </summary>
	public Direction ConvertToCameraDirection(Direction direction)
	{
		Direction targetDirection = direction;
		// On stages whose up direction is EAST, every direction turns 90 degrees clockwise, e.g.
		// NORTH becomes EAST and SOUTH_WEST becomes NORTH_WEST; the last branch sends NORTH_WEST
		// and any other unlisted value to NORTH_EAST. Any other up direction returns the input
		// unchanged.
		if (StageSetting.Instance.stageUpDirection[PlayerState.Instance.indexStage] == Direction.EAST)
		{
			targetDirection = 
				(direction == Direction.NORTH) ? Direction.EAST :
				(direction == Direction.EAST) ? Direction.SOUTH :
				(direction == Direction.SOUTH) ? Direction.WEST :
				(direction == Direction.WEST) ? Direction.NORTH :
				(direction == Direction.NORTH_EAST) ? Direction.SOUTH_EAST :
				(direction == Direction.SOUTH_EAST) ? Direction.SOUTH_WEST :
				(direction == Direction.SOUTH_WEST) ? Direction.NORTH_WEST :
				Direction.NORTH_EAST;
		}
		return targetDirection;
	}
	
	/// <summary>
	/// Convert given diagonal direction or ignore it to cardinal direction. 
	/// </summary>
	public Direction ConvertDiagonalDirection(Direction direction, int playerIndex = 0)
	{
		// Diagonal checker.
		if (isFirstTouchDiagonal[playerIndex])
		{
			// On a fresh touch the upper-diagonal preference returns to its stored first value
			// before the diagonal is resolved.
			GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
		}
		
		// Diagonal handler.
		GameplayState.Instance.isRunDiagonal[playerIndex] = true;
		if (direction == Direction.NORTH_EAST)
		{
			// With the upper preference, NORTH_EAST goes NORTH if that move is valid, otherwise
			// EAST; without it, EAST directly.
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && 
					GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.NORTH)) ? 
					Direction.NORTH : Direction.EAST;
		}
		if (direction == Direction.NORTH_WEST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && 
					GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.NORTH)) ? 
					Direction.NORTH: Direction.WEST;
		}
		if (direction == Direction.SOUTH_EAST)
		{
			// For the southern diagonals the upper preference picks the horizontal cardinal, e.g.
			// SOUTH_EAST goes EAST when preferred and valid, otherwise SOUTH.
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && 
					GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.EAST)) ?
					Direction.EAST : Direction.SOUTH;
		}
		if (direction == Direction.SOUTH_WEST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && 
					GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.WEST)) ?
					Direction.WEST : Direction.SOUTH;
		}
		GameplayState.Instance.isRunDiagonal[playerIndex] = false;
		// Cardinal directions, and any value that is not one of the four diagonals, pass through
		// unchanged.
		return direction;
	}
	
	/// <summary>
	/// Show help screen. 
	/// </summary>
	private IEnumerator ShowHelpScreen()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputSideTopInterface[0] = false;
		// Side input is turned off before anything else, so the hero cannot be moved while the
		// help animation plays.
		GameplayState.Instance.isEnableInputSideBottomInterface[0] = false;

		// Trigger show help animation on hero.
		isHelpScreenCalled = true;
		GameplayState.Instance.isGamePause = true;
		PauseAnimation();
		
		// Mute all sound.
		SoundManager.Instance.StopAll();
		
		// Show black screen and tutorial.
		if (PlayerState.Instance.indexStage != 0)
		{
			// On stage index 0 the side interface is not hidden when help shows.
			StartCoroutine(gameplayInterface.HideSideInterface());
		}
		yield return StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowHelp());
		// Help swipes and dismissal are accepted only after both the black layer and the help
		// animation have finished.
		isInHelp = true;
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Hide help screen. 
	/// </summary>
	private IEnumerator HideHelpScreen()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		// Screen input is cut first so a second release cannot start another hide while this one
		// animates.
		isInHelp = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Hide help screen.
		yield return StartCoroutine(gameplayInterface.TwitchToContinue());
		yield return StartCoroutine(gameplayInterface.HideHelp());
		
		// Trigger hide help animation on Hero.
		GameplayState.Instance.isGamePause = false;
		ResumeAnimation();
		heroAction[0].SetShowHelpFalse();
		isHelpScreenCalled = false;
		GameplayState.Instance.isHelpDone = true;
		
		// Calculate help completed.
		int totalHelp = StageSetting.Instance.GetHelpPartCount(PlayerState.Instance.indexStage);
		// Help progress only rises: e.g. helpCompleted 2 with 3 help parts on this stage becomes
		// 3, while 5 stays 5.
		if (PlayerState.Instance.helpCompleted < totalHelp)
		{
			PlayerState.Instance.helpCompleted = totalHelp;
		}
		
		// Return to idle action.
		if (!heroAction[0].IsPauseWhileInMoveCellAnimation())
		{
			heroAction[0].HandleIdle();
		}
		// The black layer fades while the side interface returns; only the side interface is
		// waited on.
		StartCoroutine(gameplayInterface.HideBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowSideInterface());
		if (PlayerState.Instance.indexStage == 1)
		{
			StartCoroutine(plantsportationHelper.ShowPlantsportationTargetHelper());
		}
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputSideTopInterface[0] = true;
		GameplayState.Instance.isEnableInputSideBottomInterface[0] = true;
	}
	
	/// <summary>
	/// Show pause screen. 
	/// </summary>
	private IEnumerator ShowPauseScreen()
	{
		// Get off from screen interface input until animation end.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Input is disabled before the pause animation so the pause button cannot be pressed
			// twice.
			GameplayState.Instance.isEnableInputSideTopInterface[0] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[0] = false;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			}
		}
		
		// Trigger pause animation on Hero.
		GameplayState.Instance.isGamePause = true;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			PauseAnimation();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Local speedrace pauses exactly two players.
			for (int i = 0; i <= 1; i++)
			{
				PauseAnimation(i);
			}
		}
	
		// Mute all sound. 
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine(gameplayInterface.TwitchPauseButton());
		SoundManager.Instance.SetVolumeAll(0f);
		
		// Show black screen and pause interfaces.
		StartCoroutine(gameplayInterface.HideSideInterface());
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowPauseTitle());

		// Show challenge.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Challenges show as locked unless the stage is already completed, its best recorded
			// difficulty is HARD and the current difficulty is HARD; e.g. stageCompleted 5 and
			// indexStage 3 on HARD with a HARD record shows them unlocked.
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage ||
				PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD ||
				PlayerState.Instance.difficulty != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					// Each challenge starts 0.05 s after the previous one, e.g. the third at 0.1
					// s.
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, false, i * 0.05f));
				}
			}
		}

		// Show resume and restart button.
		StartCoroutine(gameplayInterface.ShowResume());
		// The next-stage button is offered in pause only for local speedrace.
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.ShowNextStage());
		}
		StartCoroutine(gameplayInterface.ShowRestartStage());
		
		// Show exit to menu in the end for animation purpose.
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		
		// Get on from screen interface input.
		isInPause = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Hide pause screen. 
	/// </summary>
	private IEnumerator HidePauseScreen()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		isInPause = false;
		
		// Set music volume back to normal.
		SoundManager.Instance.SetVolumeAll(1f);
		
		// Hide pause interface.
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine(gameplayInterface.TwitchResume());
		StartCoroutine(gameplayInterface.HidePauseTitle());

		// Hide challenge.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Uses the same condition as ShowPauseScreen, so the elements hidden match those
			// shown.
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage ||
				PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD ||
				PlayerState.Instance.difficulty != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.HideChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.HideChallengeUnlocked(i, i * 0.05f));
				}
			}
		}

		// Hide resume and restart button.
		StartCoroutine(gameplayInterface.HideResume());
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.HideNextStage());
		}
		StartCoroutine(gameplayInterface.HideRestartStage());
		
		// Hide exit to menu in the end for animation purpose.
		yield return StartCoroutine(gameplayInterface.HideExitToMenu());

		// Trigger resume animation on Hero.
		GameplayState.Instance.isGamePause = false;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			ResumeAnimation();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				ResumeAnimation(i);
			}
		}
		
		// Ignore if hero in middle of move.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// A hero paused mid-move resumes that move; otherwise it goes idle.
			if (!heroAction[0].IsPauseWhileInMoveCellAnimation())
			{
				heroAction[0].HandleIdle();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				if (!heroAction[i].IsPauseWhileInMoveCellAnimation())
				{
					heroAction[i].HandleIdle();
				}
			}
		}
		
		// Show screen interface.
		StartCoroutine(gameplayInterface.HideBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowSideInterface());
		
		// Get on from screen interface input.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isEnableInputSideBottomInterface[0] = true;
			GameplayState.Instance.isEnableInputSideTopInterface[0] = true;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideBottomInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = true;
				GameplayState.Instance.isEnableInputSideTopInterface[i] = true;
			}
		}
	}
	
	/// <summary>
	/// Show undo screen. 
	/// </summary>
	public IEnumerator ShowHideUndoScreen(int playerIndex = 0)
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
	
		// Trigger pause animation on Hero.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Only single player and online speedrace pause the game and the firefly particles
			// during an undo.
			GameplayState.Instance.isGamePause = true;
			GameplayState.Instance.isGameUndo = true;
			PauseAnimation(playerIndex);
		}

		// Mute all sound.
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine(gameplayInterface.TwitchUndoButton());
		
		// Show black screen fade in.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Single player and online fade the whole screen; local speedrace darkens only the
			// undoing player's side. Either way the undo is applied after FADE_UNDO_DURATION,
			// while the screen is covered.
			Transition.Instance.Fade(FADE_UNDO_DURATION, 0f, true);
			yield return new WaitForSeconds(FADE_UNDO_DURATION);
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.ShowHideBlackLayerSide(playerIndex, FADE_UNDO_DURATION)); 
			yield return new WaitForSeconds(FADE_UNDO_DURATION);
		}
		
		// Undo state.
		heroAction[playerIndex].HandleUndo();
		
		// Trigger resume animation on Hero.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isGamePause = false;
			GameplayState.Instance.isGameUndo = false;
			ResumeAnimation(playerIndex);
		}
		
		// Ignore if hero in middle of move.
		if (!heroAction[playerIndex].IsPauseWhileInMoveCellAnimation())
		{
			// A hero paused mid-move resumes it after the undo; otherwise it goes idle.
			heroAction[playerIndex].HandleIdle();
		}
		
		// Show screen interface.
		yield return new WaitForSeconds(FADE_UNDO_DURATION);
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = true;
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}
	
	/// <summary>
	/// Show appropriate black screen. 
	/// </summary>
	private IEnumerator ShowBlackScreenSide(int playerIndex, bool isFromDeath = false)
	{
		// Set the one that falling first.
		if (isFromDeath)
		{
			// When reached from a death, the player is marked and the black layer waits for that
			// player's falling camera.
			isDeathScreenCalled[playerIndex] = true;
			yield return StartCoroutine(cameraGameplayFollow[playerIndex].DownFallCamera());
		}
			
		// Show black screen.
		StartCoroutine(gameplayInterface.ShowBlackLayerSide(playerIndex));
	}
	
	/// <summary>
	/// Show death screen. 
	/// </summary>
	private IEnumerator ShowDeathScreen(int playerIndex = 0)
	{
		// Get off from screen interface input until animation end.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER ||
			PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Single player and online disable only this player's side input; local speedrace
			// disables both players.
			GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			}
		}
		
		// Cross fade to fall music.
		StartCoroutine(gameplayMusic.CrossFadeToFall());
		
		// Achievment.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// The free-fall achievement is checked only in single player.
			AchievementReportManager.Instance.CheckFreeFall();
		}
		
		// Show black screen with falling camera.
		isDeathScreenCalled[playerIndex] = true;
		GameplayState.Instance.isGameDeath = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		// The falling camera finishes before the black layer and death title appear.
		yield return StartCoroutine(cameraGameplayFollow[playerIndex].DownFallCamera());
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowDeathTitle());
		
		// Show challenge.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Same lock condition as the pause screen.
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage ||
				PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD ||
				PlayerState.Instance.difficulty != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, false, i * 0.05f));
				}
			}
		}
		
		// Analytics.
		if (AnalyticsState.Instance.isNewPlayerAnalytics && 
			PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage)
		{
			// Reported only for new-player analytics on a stage not yet completed, matching the
			// start-attempt analytics in Awake.
			AnalyticsManager.Instance.SendDeathShatteringPhaseAnalytics();
		}

		// Show retry button.
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Local speedrace also offers the next stage after a death.
			StartCoroutine(gameplayInterface.ShowNextStage());
		}
		StartCoroutine(gameplayInterface.ShowRestartStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		
		// Stop all.
		GameplayState.Instance.isGamePause = true;
		PauseAnimation(playerIndex);
		SoundManager.Instance.StopAll();
		
		// Get on from screen interface input.
		isInDeath = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Show online death screen. 
	/// </summary>
	private IEnumerator ShowOnlineDeathScreen()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputSideTopInterface[0] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[0] = false;

		// Cross fade to fall music.
		StartCoroutine(gameplayMusic.CrossFadeToFall());

		// Show black screen with falling camera.
		isDeathScreenCalled[0] = true;
		// Marks the online player dead, which also stops gameplay input in Update.
		GameplayState.Instance.isGameDeath = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return StartCoroutine(cameraGameplayFollow[0].DownFallCamera());
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		// The online map and opponent appear together with the black layer.
		StartCoroutine(gameplayInterface.ShowOnlineMap());
		StartCoroutine(gameplayInterface.ShowOnlineOpponent());
		yield return StartCoroutine(gameplayInterface.ShowDeathTitle());
		
		// Show online message indicating disabled next stage.
		if (onlineMultiplayer != null && !onlineMultiplayer.IsOpponentPlaying())
		{
			// When the opponent is no longer playing, the next-stage option is disabled with a
			// localized message.
			gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
		}

		// Back to menu.
		StartCoroutine(gameplayInterface.ShowOnlineNextStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		SoundManager.Instance.StopAll();
		
		// Get on from screen interface input.
		isInDeath = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Show victory screen. 
	/// </summary>
	private IEnumerator ShowVictoryScreen(int playerIndex = 0)
	{
		// Get off from screen interface input until animation end.
		for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
		{
			// Loops over the top-interface array and indexes heroAction with the same index, so
			// the two arrays must have the same length; every hero is put into victory.
			GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			heroAction[i].SetHeroVictory(true);
		}
		// From here on, taps are recorded through HandleInputVictoryScreen.
		GameplayState.Instance.isEnableInputVictoryScreen = true;

		// Cross fade to victory music.
		StartCoroutine(gameplayMusic.CrossFadeToVictory());

		// Wait for animation in hero.
		isVictoryScreenCalled = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return new WaitForSeconds(HOLD_CAMERA_VICTORY_DURATION);

		// Show black screen with victory camera.
		GameplayState.Instance.isGameVictory = true;
		// The victory camera is that of playerIndex, 0 unless given.
		cameraGameplayFollow[playerIndex].SetToVictoryCamera();
		yield return new WaitForSeconds(HOLD_SHOW_VICTORY_SCREEN);
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowAlmightreeSeedlingResurrected());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Single player runs the map, difficulty bonus, score count and mini-map sequence,
			// waiting on each step where shown.
			yield return StartCoroutine(gameplayInterface.ShowMapVictory());
			StartCoroutine(gameplayInterface.ShowDifficultyBonusScore());
			yield return StartCoroutine(gameplayInterface.HoldHideDifficultyBonus());
			StartCoroutine(gameplayInterface.CountingScore());
			yield return StartCoroutine(worldShatterController.ControlPopMiniMapVictory());
			StartCoroutine(gameplayInterface.ShowScoreFinal());
			yield return StartCoroutine(gameplayInterface.HideMapVictory());
			StartCoroutine(gameplayInterface.ShowScoreTitle());
		}
		yield return StartCoroutine(gameplayInterface.ShowWinTitle(false, playerIndex));

		// If single player, save score and evalautes challenge and next stage.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Show challenge.
			if (PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] == Difficulty.HARD &&
				PlayerState.Instance.difficulty == Difficulty.HARD)
			{
				// stageCompleted is raised only further below, so equality here means this stage
				// had not been completed before this win.
				if (PlayerState.Instance.stageCompleted == PlayerState.Instance.indexStage)
				{
					yield return StartCoroutine(gameplayInterface.ShowHidePadlockUnlocked());
				}
				
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					// The true argument, unlike pause and death, marks these as shown on the
					// victory screen.
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, true, i * 0.05f));
				}
			}
			else
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}

			// Increase progress stage if all reached. 
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage)
			{
				PlayerState.Instance.stageCompleted++;

				// Analytics.
				if (AnalyticsState.Instance.isNewPlayerAnalytics)
				{
					AnalyticsManager.Instance.SendStageCompletionAnalytics();
					// The attempt count restarts at 0 for the next stage and is saved with it.
					AnalyticsState.Instance.attemptCount = 0;
					AnalyticsState.Instance.SaveStageAttemptData();
				}

				AchievementReportManager.Instance.CheckFirstWorldSavior();
				AchievementReportManager.Instance.CheckSecondWorldSavior();
			}
		}

		// Set options.
		StartCoroutine(gameplayInterface.ShowNextStage());
		StartCoroutine(gameplayInterface.ShowRestartStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Sums the stored score of every stage; the total is reported only when it is at most
			// 160000, and the report result is ignored.
			int totalScore = 0;
			for (int i = 0; i < StageSetting.Instance.stageCount; i++)
			{
				totalScore += PlayerState.Instance.stageScore[i];
			}
			if (totalScore <= 160000)
			{
				Social.ReportScore(totalScore, LEADERBOARD_ID, (bool result) => {});
			}
			
			// Save data.
			if (!GameState.Instance.isDebugPlayerState)
			{
				PlayerState.Instance.SaveSinglePlayerGameplayData();
			}
			
			// Rate the app.
			if (isEnableRatePopup)
			{
				// The victory sequence waits for the rate popup before stopping sound and enabling
				// input.
				yield return StartCoroutine(otherPopupInterface.ShowRatePopup("Enjoying our game?", "Please put some stars for our game.\nYour support will favor us greatly."));
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Save data.
			if (!GameState.Instance.isDebugPlayerState)
			{
				PlayerState.Instance.SaveLocalSpeedraceGameplayData();
			}
		}
		
		// Stop all.
		SoundManager.Instance.StopAll();
		
		// Get on from screen interface input.
		isInVictory = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Show online victory screen. 
	/// </summary>
	private IEnumerator ShowOnlineVictoryScreen()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputSideTopInterface[0] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[0] = false;
		// Online victory accepts victory-screen taps from here on.
		GameplayState.Instance.isEnableInputVictoryScreen = true;
		
		// Cross fade to victory music.
		StartCoroutine(gameplayMusic.CrossFadeToVictory());

		// Wait for animation in hero.
		isVictoryScreenCalled = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return new WaitForSeconds(HOLD_CAMERA_VICTORY_DURATION);

		// Show black screen with victory camera.
		GameplayState.Instance.isGameVictory = true;
		cameraGameplayFollow[0].SetToVictoryCamera();
		yield return new WaitForSeconds(HOLD_SHOW_VICTORY_SCREEN);
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowAlmightreeSeedlingResurrected());
		{
			StartCoroutine(gameplayInterface.ShowOnlineMap());
			StartCoroutine(gameplayInterface.ShowOnlineOpponent());
		}
		// The win title reflects whether the online player won.
		yield return StartCoroutine(gameplayInterface.ShowWinTitle(onlineMultiplayer.DoesPlayerWin()));

		// Set options.
		StartCoroutine(gameplayInterface.ShowOnlineNextStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		
		// Show online message indicating disabled next stage.
		if (onlineMultiplayer != null && !onlineMultiplayer.IsOpponentPlaying())
		{
			// When the opponent is no longer playing, the next-stage option is disabled with a
			// localized message.
			gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
		}
		
		// Save data.
		if (!GameState.Instance.isDebugPlayerState)
		{
			// Online results are saved unless the debug player-state flag is set.
			PlayerState.Instance.SaveOnlineSpeedraceGameplayData();
		}
		
		// Stop all.
		SoundManager.Instance.StopAll();
		
		// Get on from screen interface input.
		isInVictory = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Popup headline for online. 
	/// </summary>
	private IEnumerator PopupHeadline(string headline)
	{
		// The headline is shown, held for 3 s, then hidden before the online side is told to clear
		// it.
		yield return StartCoroutine(gameplayInterface.ShowOnlineHeadline(headline));
		yield return new WaitForSeconds(3f);
		yield return StartCoroutine(gameplayInterface.HideOnlineHeadline(headline));
		
		// Clear headline.
		if (gameplayInterface.IsHeadlineValid(headline) &&  
			onlineMultiplayer != null)
		{
			// Cleared only when the interface reports the headline as valid.
			onlineMultiplayer.ClearHeadline();
		}
	}
	
	/// <summary>
	/// Hide and activate link accept.
	/// </summary>
	private IEnumerator TouchAccept()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Hide rate.
		yield return StartCoroutine(otherPopupInterface.TwitchAccept());
		// The store link opens after the button twitch; marking rating as done and saving keeps
		// Awake from creating the popup again.
		otherPopupInterface.OpenStoreLink();
		RatePopupState.Instance.isRatePopupDone = true;
		RatePopupState.Instance.SaveRatePopupData();
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Hide and activate link remind.
	/// </summary>
	private IEnumerator TouchRemind()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Hide rate.
		yield return StartCoroutine(otherPopupInterface.TwitchRemind());
		// Rating is not marked done here, so Awake can show the popup again whenever the stored
		// popup stage matches.
		otherPopupInterface.AddIndexStageReminder();
		RatePopupState.Instance.SaveRatePopupData();
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Hide and activate link decline.
	/// </summary>
	private IEnumerator TouchDecline()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Hide rate.
		yield return StartCoroutine(otherPopupInterface.TwitchDecline());
		// Declining marks rating done like accepting, but opens no link.
		RatePopupState.Instance.isRatePopupDone = true;
		RatePopupState.Instance.SaveRatePopupData();
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		
		// Get on from screen interface input.
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}
	
	/// <summary>
	/// Show fading, play press and then change level. 
	/// </summary>
	private IEnumerator TouchRestartStage()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		
		// Achievement check.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Restarting after a death or victory in single player reports true to the achievement
			// check.
			if (isDeathScreenCalled[0] || isVictoryScreenCalled)
			{
				AchievementReportManager.Instance.CheckIllBeBack(true);
			}
		}
		
		// Mute all sound.
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		// Restart the stage.
		yield return StartCoroutine(gameplayInterface.TwitchRestartStage());
		StartCoroutine(gameplayMusic.FadeOutAll());
		// The active scene reloads by name with 0.75 s fades, so this component and its flags
		// start fresh.
		Transition.Instance.FadeLoad(SceneManager.GetActiveScene().name, 0.75f, 0.75f);
	}
	
	/// <summary>
	/// Load level for next stage. 
	/// </summary>
	private IEnumerator TouchNextStage()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		
		// Mute all sound.
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Back to menu.
		yield return StartCoroutine(gameplayInterface.TwitchNextStage());
		StartCoroutine(gameplayMusic.FadeOutAll());
		
		// Achievement check.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Leaving by next stage reports false to the achievement check.
			AchievementReportManager.Instance.CheckIllBeBack(false);
		}
		
		// Gallery view.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Stage index 19 leads to the Story2 scene instead of another stage. Gallery progress
			// moves past GalleryData.STORY_2 only when it is exactly that.
			if (PlayerState.Instance.indexStage == 19)
			{
				if (PlayerState.Instance.galleryCompleted == (int)GalleryData.STORY_2)
				{
					// Gallery progress steps by exactly one and is saved unless the debug
					// player-state flag is set.
					PlayerState.Instance.galleryCompleted++;
					if (!GameState.Instance.isDebugPlayerState)
					{
						PlayerState.Instance.SaveGalleryData();
					}
				}
		
				Transition.Instance.FadeLoad("Story2", 0.75f, 0.75f, 3.5f);
			}
			else
			{
				// The stage index advances first; an even new index loads GalleryShow, an odd one
				// loads the 1-based stage scene, e.g. index 2 becomes 3 and loads Stage4, while 3
				// becomes 4 and loads GalleryShow.
				PlayerState.Instance.indexStage++;
				if (PlayerState.Instance.indexStage % 2 == 0)
				{
					Transition.Instance.FadeLoad("GalleryShow", 0.75f, 0.75f);
				}
				else
				{
					Transition.Instance.FadeLoad("Stage" + (PlayerState.Instance.indexStage + 1), 0.75f, 0.75f);
				}
			}
		}
		// Load random level.
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Random.Range with int bounds excludes the upper bound, so a stage from 1 to 20 is
			// picked, possibly the current one; indexStage stores it 0-based.
			int randomStage = Random.Range(1, 21);
			PlayerState.Instance.indexStage = randomStage - 1;
			Transition.Instance.FadeLoad("LocalSpeedrace" + randomStage, 0.75f, 0.75f);
		}
	}
	
	/// <summary>
	/// Back to menu. 
	/// </summary>
	private IEnumerator TouchExitToMenu()
	{
		// Get off from screen interface input until animation end.
		GameplayState.Instance.isEnableInputScreenInterface = false;
		
		// Mute all sound.
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		// Back to menu.
		yield return StartCoroutine(gameplayInterface.TwitchExitToMenu());
		StartCoroutine(gameplayMusic.FadeOutAll());
		// Exiting from single player reports false to the achievement check.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			AchievementReportManager.Instance.CheckIllBeBack(false);
		}
		// Returns to the Menu scene with 0.75 s fades.
		Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f);
	}
	
	/// <summary>
	/// Handle pausing animation on hero. 
	/// </summary>
	private void PauseAnimation(int playerIndex = 0)
	{
		// Only the firefly particle system of that player's camera is paused, and only while it is
		// alive.
		if (fireflyParticle[playerIndex].IsAlive())
		{
			fireflyParticle[playerIndex].Pause();
		}
	}
	
	/// <summary>
	/// Handle resuming animation on hero. 
	/// </summary>
	private void ResumeAnimation(int playerIndex = 0)
	{
		// Resumes the same particle system, again only while it is alive.
		if (fireflyParticle[playerIndex].IsAlive())
		{
			fireflyParticle[playerIndex].Play();
		}
	}
	
	/// <summary>
	/// Get interface reference. 
	/// </summary>
	public GameplayInterface GetInterface()
	{
		// Gives other components the interface built in Awake.
		return gameplayInterface;
	}
}
