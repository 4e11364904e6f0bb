/*
 * Drives the main menu scene. On load it applies graphics and language settings, builds the menu,
 * popup, music and hero-face helpers, and then turns each frame's touches and back-button presses
 * into screen transitions. A set of isIn* flags records the current screen, and isEnableInput
 * gates all input. Each transition coroutine clears that gate first and restores it at the end, so
 * a tap cannot start a second transition during an animation. Hero animation coroutines run
 * alongside the screen transitions and share isHeroAnimationPlaying as a lock. Options choices go
 * into PlayerState, GraphicsState and ControlsState, while graphics changes wait in temp fields
 * until they are confirmed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MenuActionTrigger : MonoBehaviour
{
    /// <summary>
    /// Value passed with the main camera to MultiresolutionUtility.CalculateFieldOfView in
    /// SceneSetup; the camera gets the computed result, not this number directly.
    /// </summary>
    const float CAMERA_MAX_FIELD_OF_VIEW = 36.0f;
    /// <summary>
    /// Blend time in seconds for every camera Animation.CrossFade in the transition coroutines,
    /// both into the move clip and into the idle clip that follows.
    /// </summary>
    const float CAMERA_CROSS_FADE_TIME = 0.3f;
    /// <summary>
    /// Seconds HeroSelectionToTitle waits between starting the Rest clip and switching to IdleRest
    /// with the sleeping face.
    /// </summary>
    const float HERO_REST_DURATION = 2.0f;
    /// <summary>
    /// Wake length in seconds. HeroTitleToSelection scales its loop step by it, and
    /// SelectionToStage subtracts the elapsed wake time from it to lengthen the stage load, e.g.
    /// 1.0 s already elapsed adds (2.6 - 1.0) * 1.6 = 2.56 to the base 4.2.
    /// </summary>
    const float HERO_WAKE_DURATION = 2.6f;
    /// <summary>
    /// Seconds the camera's title/selection move clip gets before the idle clip takes over; used in
    /// both directions, like the help, gallery and credits values below.
    /// </summary>
    const float TITLE_SELECTION_DURATION = 1.5f;
    const float TITLE_HELP_DURATION = 1.5f;
    /// <summary>
    /// Used going into options; the return in OptionsToTitle waits a literal 1.5 s instead.
    /// </summary>
    const float TITLE_OPTIONS_DURATION = 1.35f;
    const float TITLE_GALLERY_DURATION = 0.7f;
    const float TITLE_CREDITS_DURATION = 0.95f;
    /// <summary>
    /// Pause at scene start before the title begins fading in; see StartTitle.
    /// </summary>
    const float HOLD_START_TITLE_DURATION = 1.75f;
    /// <summary>
    /// Gap in each *ToTitle coroutine between starting the screen's fade-out and starting the
    /// camera's return clip.
    /// </summary>
    const float HOLD_TO_TITLE_DURATION = 0.3f;

    /// <summary>
    /// Animation on the main camera; it must hold every clip name passed to CrossFade below, such
    /// as TitleToSelection and IdleTitle.
    /// </summary>
    Animation cameraAnimation;

    /// <summary>
    /// Animation on the Hero-tagged object; it needs the Wake, IdleWake, Rest, IdleRest and Run
    /// clips.
    /// </summary>
    Animation heroAnimation;

    /// <summary>
    /// Overlay camera instantiated in Awake. HandleInput casts a second ray through it to reach
    /// popup buttons, corner logos and the help and gallery back buttons.
    /// </summary>
    Camera cameraInterface;

    HeroExpression heroExpression;

    /// <summary>
    /// Builds and animates the 3D menu items, swipe strips and black layer, and reports the
    /// collider instance IDs that HandleInput compares hits against.
    /// </summary>
    MenuInterface menuInterface;

    /// <summary>
    /// Options popups (music, sound, difficulty, graphics, controls, language); the
    /// isXxxPopupCreated flags below record which one is open.
    /// </summary>
    OptionsPopupInterface optionsPopupInterface;

    /// <summary>
    /// Holds the exit confirmation popup shown from the title by the back button.
    /// </summary>
    PopupInterface otherPopupInterface;

    MenuMusic menuMusic;

    /// <summary>
    /// Scratch ray and hit shared by all raycasts in HandleInput; each raycast overwrites them.
    /// </summary>
    Ray touchRay;

    RaycastHit touchHit;



    bool isLocalSpeedracePopupCreated = false;

    bool isOnlineSpeedracePopupCreated = false;

    /// <summary>
    /// Which options popup is open. Update's back-button branch and HandleInput's popup branch test
    /// these in the order music, sound, difficulty, graphics, controls, language, and act only on
    /// the first true one. The opening coroutines set a flag only after the popup's show animation
    /// has finished. The select and close coroutines clear it at their start.
    /// </summary>
    bool isMusicPopupCreated = false;

    bool isSoundPopupCreated = false;

    bool isDifficultyPopupCreated = false;

    bool isGraphicsPopupCreated = false;

    bool isControlsPopupCreated = false;

    bool isLanguagePopupCreated = false;

    /// <summary>
    /// Staged graphics choices, copied from GraphicsState in Awake. The TouchGraphics*Select
    /// coroutines change only these. TouchGraphicsSelect writes all of them back, then reloads the
    /// scene, if any one differs from GraphicsState.
    /// </summary>
    int currentResolutionIndexTemp;

    bool isFullScreenTemp;

    bool isBloomOnTemp;

    bool isCreaseShadingOnTemp;

    ShadowResolution shadowResolutionTemp;

    bool isAmbientOcclusionOnTemp;

    /// <summary>
    /// Working copies of three key bindings per action, filled from ControlsState in Awake. Unity
    /// serializes these public arrays, but Awake replaces any serialized content with fresh
    /// three-slot arrays.
    /// </summary>
    public KeyCode[] moveUpKeyCodeTemp;

    public KeyCode[] moveRightKeyCodeTemp;

    public KeyCode[] moveDownKeyCodeTemp;

    public KeyCode[] moveLeftKeyCodeTemp;

    public KeyCode[] plantsportationKeyCodeTemp;

    public KeyCode[] plantsportationCancelKeyCodeTemp;

    public KeyCode[] plantsportationUndoKeyCodeTemp;



    /// <summary>
    /// Master gate checked by Update. It is false until StartTitle finishes and while any
    /// transition or popup coroutine runs. Each coroutine clears it in its first statement, which
    /// StartCoroutine runs immediately, so touches in later frames are ignored right away.
    /// </summary>
    bool isEnableInput = false;

    bool isGetNewKeyCode = false;



    /// <summary>
    /// Lock between the hero coroutines. Each polls every 0.01 s until this is false, then holds it
    /// for its whole clip sequence, so a wake and a rest never overlap on the hero.
    /// </summary>
    bool isHeroAnimationPlaying = false;

    /// <summary>
    /// True once the wake sequence reaches IdleWake, and false from the start of Rest;
    /// HeroSelectionToStage waits on it before playing Run.
    /// </summary>
    bool isHeroWake = false;

    /// <summary>
    /// Set by SelectionToStage. From then on HeroTitleToSelection stops adding to
    /// currentHeroWakeTime.
    /// </summary>
    bool isEnteringStage = false;

    /// <summary>
    /// When true, the next touch in a swiping screen only records the swipe origin and does not
    /// move the strip. Set after every release and on the return to title.
    /// </summary>
    bool isFirstSwipe = false;

    /// <summary>
    /// Screen flags. Each transition clears the old screen's flag before animating and sets the new
    /// one only at the end. In between, no screen branch in Update or HandleInput matches.
    /// </summary>
    bool isInTitle = false;

    bool isInSelection = false;

    bool isInHelp = false;

    bool isInLobby = false;

    bool isInOptions = false;

    bool isInGallery = false;

    bool isInCredits = false;

    bool isInvited = false;

    /// <summary>
    /// Seconds of wake animation counted so far. The hero coroutines reset it to 0, and
    /// SelectionToStage reads it to size the load timing.
    /// </summary>
    float currentHeroWakeTime;



    /// <summary>
    /// Runs before Start. SceneSetup goes first so camera, light and effect settings are in place
    /// before anything is built. The scene needs objects tagged Hero and GlobalLight and a loadable
    /// Camera/CameraInterface prefab; otherwise the lookups below throw.
    /// </summary>
    public void Awake()
    {
        SceneSetup();

        // Language
        LocalizationManager.Instance.SetLanguage(PlayerState.Instance.language);

        // Read setting
        StageSetting.Instance.ReadStageSettingConfig();
        GallerySetting.Instance.ReadGallerySettingConfig();

        // Get components
        cameraAnimation = Camera.main.GetComponent<Animation>();
		// Instantiated from Resources and renamed so the object is called CameraInterface, without
		// the clone suffix.
		cameraInterface = ((GameObject) Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
        cameraInterface.name = "CameraInterface";
        // Orthographic size is half the view height in world units, so Screen.height * 0.5 makes
        // one world unit one screen pixel; e.g. a 1080-pixel-tall screen gives 540.
        cameraInterface.orthographicSize = Screen.height * 0.5f;

		GameObject hero = GameObject.FindGameObjectWithTag("Hero");
		heroAnimation = hero.GetComponent<Animation>();

        // Create
        heroExpression = new HeroExpression();
        // Attaches the face to the hero's transform; the hero coroutines later switch it between
        // NORMAL and SLEEP.
        heroExpression.CreateExpression(hero.transform);

        menuInterface = new MenuInterface();
        menuInterface.CreateInterface();

        optionsPopupInterface = new OptionsPopupInterface();
        optionsPopupInterface.CreateInterface();

        otherPopupInterface = new PopupInterface();
        otherPopupInterface.CreateInterface();

        menuMusic = new MenuMusic();
        menuMusic.CreateMusic();



        // Disable nav bar in Android
        ImmersiveModeAndroid.DisableNavUI();



        // Snapshot of the saved graphics settings, so an options session starts from the current
        // values and TouchGraphicsSelect can detect changes.
        currentResolutionIndexTemp = GraphicsState.Instance.currentResolutionIndex;
        isFullScreenTemp = GraphicsState.Instance.isFullScreen;
        isBloomOnTemp = GraphicsState.Instance.isBloomOn;
        isCreaseShadingOnTemp = GraphicsState.Instance.isCreaseShadingOn;
        shadowResolutionTemp = GraphicsState.Instance.shadowResolution;
        isAmbientOcclusionOnTemp = GraphicsState.Instance.isAmbientOcclusionOn;

        moveUpKeyCodeTemp = new KeyCode[3];
        moveRightKeyCodeTemp = new KeyCode[3];
        moveDownKeyCodeTemp = new KeyCode[3];
        moveLeftKeyCodeTemp = new KeyCode[3];
        plantsportationKeyCodeTemp = new KeyCode[3];
        plantsportationCancelKeyCodeTemp = new KeyCode[3];
        plantsportationUndoKeyCodeTemp = new KeyCode[3];

        // Copies slots 0 to 2 of each ControlsState binding. KeyCode is an enum, so these arrays
        // hold independent values. Each ControlsState array needs at least three entries or this
        // loop throws.
        for (int i = 0; i <= 2; i++)
        {
            moveUpKeyCodeTemp[i] = ControlsState.Instance.moveUpKeyCode[i];
            moveRightKeyCodeTemp[i] = ControlsState.Instance.moveRightKeyCode[i];
            moveDownKeyCodeTemp[i] = ControlsState.Instance.moveDownKeyCode[i];
            moveLeftKeyCodeTemp[i] = ControlsState.Instance.moveLeftKeyCode[i];
            plantsportationKeyCodeTemp[i] = ControlsState.Instance.plantsportationKeyCode[i];
            plantsportationCancelKeyCodeTemp[i] = ControlsState.Instance.plantsportationCancelKeyCode[i];
            plantsportationUndoKeyCodeTemp[i] = ControlsState.Instance.plantsportationUndoKeyCode[i];
        }



        // The scene opens on the title with a fresh swipe pending; input stays off until
        // StartTitle enables it.
        isInTitle = true;

        isFirstSwipe = true;
    }

    /// <summary>
    /// Configures rendering path, global light, graphics effect and field of view from
    /// GraphicsState and ShaderManager.
    /// </summary>
    void SceneSetup()
    {
        // Rendering path
        Camera.main.renderingPath = GraphicsState.Instance.renderingPath;

        // Global Light
        Light globalLight = GameObject.FindGameObjectWithTag("GlobalLight").GetComponent<Light>();
        // With the VertexLit rendering path the global light is turned off and a white ambient
        // light lights the scene evenly.
        if (GraphicsState.Instance.renderingPath == RenderingPath.VertexLit)
        {
            globalLight.enabled = false;
            RenderSettings.ambientLight = Color.white;
        }
        else
        {
            // Shadow distance equals the camera's far clip plane, so every visible object can cast
            // shadows.
            QualitySettings.shadowDistance = Camera.main.farClipPlane;
            // The vertex-lit (diffuse) material shader gets a bright light with strong soft shadows. Any other
            // shader type gets a dim light with weak hard shadows.
            if (ShaderManager.Instance.GetCurrentMainMaterialShaderType() == ShaderManager.Type.VERTEX_LIT)
            {
                globalLight.intensity = 0.9f;
                globalLight.shadowStrength = 1.0f;
                globalLight.shadows = LightShadows.Soft;
            }
            else
            {
                globalLight.intensity = 0.3f;
                globalLight.shadowStrength = 0.3f;
                globalLight.shadows = LightShadows.Hard;
            }
        }

        // Graphics Effect
        GraphicsEffectManager.Instance.SetEffect(Camera.main);

        // Camera field of view
        Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
    }

    /// <summary>
    /// Runs after Awake; the title intro coroutine started here is what first enables input.
    /// </summary>
    public void Start()
    {
        StartCoroutine(StartTitle());
    }

    /// <summary>
    /// Unity calls this with false when the app resumes; the navigation bar is hidden again because
    /// the system can show it during a pause.
    /// </summary>
    public void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            ImmersiveModeAndroid.DisableNavUI();
        }
    }

    /// <summary>
    /// Each frame keeps the music loop going. Only while input is enabled does it process touches
    /// and then the cancel/Escape key. The back action depends on the screen flag: the title
    /// toggles the exit popup, options closes an open popup before leaving, and the other screens
    /// return to the title.
    /// </summary>
    public void Update()
    {
        // Music handling
        if (!menuMusic.IsHandleLoopDone())
        {
            // Called every frame until MenuMusic reports the loop as handled.
            menuMusic.TriggerLoop();
        }



        if (isEnableInput)
        {
            HandleInput();

            if (ControlsManager.Instance.GetCancelButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
            {
                if (isInTitle)
                {
                    // With the exit popup already open, back acts the same as tapping No.
                    if (otherPopupInterface.IsPopupCreated())
                    {
                        StartCoroutine(TouchNo());
                    }
                    else
                    {
                        StartCoroutine(TouchEscape());
                    }
                }
                else if (isInSelection)
                {
                    // Menu return and hero return run in parallel; the hero one first waits for
                    // any wake still playing.
                    StartCoroutine(SelectionToTitle());
                    StartCoroutine(HeroSelectionToTitle());
                }
                else if (isInHelp)
                {
                    StartCoroutine(HelpToTitle());
                }
                else if (isInOptions)
                {
                    // An open options popup is closed first; back leaves options only when no
                    // popup is open.
                    if (optionsPopupInterface.IsPopupCreated())
                    {
                        if (isMusicPopupCreated)
                        {
                            StartCoroutine(TouchCloseMusicPopup());
                        }
                        else if (isSoundPopupCreated)
                        {
                            StartCoroutine(TouchCloseSoundPopup());
                        }
                        else if (isDifficultyPopupCreated)
                        {
                            StartCoroutine(TouchCloseDifficultyPopup());
                        }
                        else if (isGraphicsPopupCreated)
                        {
                            StartCoroutine(TouchCloseGraphicsPopup());
                        }
                        else if (isControlsPopupCreated)
                        {
                            StartCoroutine(TouchCloseControlsPopup());
                        }
                        else if (isLanguagePopupCreated)
                        {
                            StartCoroutine(TouchCloseLanguagePopup());
                        }
                    }
                    else
                    {
                        StartCoroutine(OptionsToTitle());
                    }
                }
                else if (isInGallery)
                {
                    StartCoroutine(GalleryToTitle());
                }
                else if (isInCredits)
                {
                    StartCoroutine(CreditsToTitle());
                }
            }
        }
    }

    /// <summary>
    /// Handles touches in up to four steps. A touch ending in a swiping screen may select the
    /// centered item and snaps the strip. Touches in a swiping screen move the strip. A beginning
    /// touch is ray-cast from the main camera at 3D menu items, then from the overlay camera at
    /// popup buttons and logos. The first, third and fourth steps break out of the loop when they
    /// act, so later touches in that frame are not examined.
    /// </summary>
    void HandleInput()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                if (isInSelection || isInHelp || isInGallery)
                {
                    if (isInSelection)
                    {
                        // Ray from the main camera through the point where the finger lifted.
                        touchRay = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
                        // A stage opens only when all three hold: the strip has settled, the ray
                        // hits the centered stage's collider within 25 units, and the index is not
                        // beyond stageCompleted. E.g. with stageCompleted 2, indices 0 to 2 can
                        // open and 3 cannot.
                        if (menuInterface.IsSwipeAligned() && Physics.Raycast(touchRay, out touchHit, 25) &&
                           touchHit.collider.GetInstanceID() == menuInterface.GetMapStageInstanceID(menuInterface.GetCurrentSelectionAlignIndex()) &&
                           menuInterface.GetCurrentSelectionAlignIndex() <= PlayerState.Instance.stageCompleted)
                        {
                            SelectionToStage();
                            StartCoroutine(HeroSelectionToStage());
                        }
                        // Snapping runs after every release, whether or not a stage was entered,
                        // and the next touch starts a new swipe.
                        StartCoroutine(menuInterface.AlignSelection(touch.position, 0));
                        isFirstSwipe = true;
                    }
                    else if (isInHelp)
                    {
                        StartCoroutine(menuInterface.AlignHelp(touch.position, 0));
                        isFirstSwipe = true;
                    }
                    else if (isInGallery)
                    {
                        // A gallery tap opens a story only when the strip has settled and a 1-unit
                        // ray hits the centered image's collider.
                        if (menuInterface.IsSwipeAligned() && Physics.Raycast(touchRay, out touchHit, 1) &&
                           touchHit.collider.GetInstanceID() == menuInterface.GetGalleryImageInstanceID(menuInterface.GetCurrentGalleryAlignIndex()))
                        {
                            GalleryToStory();
                        }
                        StartCoroutine(menuInterface.AlignGallery(touch.position, 0));
                        isFirstSwipe = true;
                    }
                    // The release is fully handled, so the swipe and button steps below are
                    // skipped for this frame.
                    break;
                }
            }
            // Touches here drive the swipe; the first one after a reset only stores its position
            // as the swipe origin.
            if (isInSelection || isInHelp || isInGallery)
            {
                if (isFirstSwipe)
                {
                    menuInterface.SetStartSwipe(touch.position);
                    isFirstSwipe = false;
                }
                else if (isInSelection)
                {
                    menuInterface.SwipeSelection(touch.position);
                }
                else if (isInHelp)
                {
                    menuInterface.SwipeHelp(touch.position);
                }
                else if (isInGallery)
                {
                    menuInterface.SwipeGallery(touch.position);
                }
            }
            // Main-camera ray for the 3D title, selection, options and credits items. It is tested
            // only on touch begin and only while neither popup helper reports an open popup.
            touchRay = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
            if (touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out touchHit, 25) && !optionsPopupInterface.IsPopupCreated() && !otherPopupInterface.IsPopupCreated())
            {
                if (isInTitle)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetSinglePlayerInstanceID())
                    {
                        StartCoroutine(TitleToSelection());
                        StartCoroutine(HeroTitleToSelection());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetHelpInstanceID())
                    {
                        StartCoroutine(TitleToHelp());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetOptionsInstanceID())
                    {
                        StartCoroutine(TitleToOptions());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetGalleryInstanceID())
                    {
                        StartCoroutine(TitleToGallery());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetCreditsInstanceID())
                    {
                        StartCoroutine(TitleToCredits());
                    }
                }
                else if (isInSelection)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetBackSelectionInstanceID())
                    {
                        StartCoroutine(SelectionToTitle());
                        StartCoroutine(HeroSelectionToTitle());
                    }
                }
                else if (isInOptions)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetMusicInstanceID())
                    {
                        StartCoroutine(TouchMusic());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetSoundInstanceID())
                    {
                        StartCoroutine(TouchSound());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetDifficultyInstanceID())
                    {
                        StartCoroutine(TouchDifficulty());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetControlsInstanceID())
                    {
                        StartCoroutine(TouchControls());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetLanguageInstanceID())
                    {
                        StartCoroutine(TouchLanguage());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetBackOptionsInstanceID())
                    {
                        StartCoroutine(OptionsToTitle());
                    }
                }
                else if (isInCredits)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetLikeUsInstanceID())
                    {
                        StartCoroutine(TouchLikeUs());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetWatchUsInstanceID())
                    {
                        StartCoroutine(TouchWatchUs());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetFollowUsInstanceID())
                    {
                        StartCoroutine(TouchFollowUs());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetRateUsInstanceID())
                    {
                        StartCoroutine(TouchRateUs());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetMailUsInstanceID())
                    {
                        StartCoroutine(TouchMailUs());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetTalsazoLogoSmallInstanceID())
                    {
                        StartCoroutine(TouchTalsazoLogoSmall());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetIxnoRexLogoInstanceID())
                    {
                        StartCoroutine(TouchIxnoRexLogo());
                    }
                    else if (touchHit.collider.GetInstanceID() == menuInterface.GetBackCreditsInstanceID())
                    {
                        StartCoroutine(CreditsToTitle());
                    }
                }
                // Any hit from this ray ends the loop, even one that matches no button, so the
                // overlay-camera test is not reached for that touch.
                break;
            }
            // Overlay-camera ray of length 10 for exit popup buttons, corner logos, the help and
            // gallery back buttons and options popup choices.
            touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
            if (touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out touchHit, 10))
            {
                if (isInTitle)
                {
                    // While the exit popup is open, only its Yes and No buttons respond.
                    if (otherPopupInterface.IsPopupCreated())
                    {
                        if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetYesInstanceID())
                        {
                            StartCoroutine(TouchYes());
                        }
                        else if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetNoInstanceID())
                        {
                            StartCoroutine(TouchNo());
                        }
                    }
                    // Checked again rather than written as an else. A TouchYes or TouchNo started
                    // just above has not hidden the popup yet, so the logos stay blocked in the
                    // same frame.
                    if (!otherPopupInterface.IsPopupCreated())
                    {
                        if (touchHit.collider.GetInstanceID() == menuInterface.GetAchievementsLogoInstanceID())
                        {
                            StartCoroutine(TouchAchievements());
                        }
                        else if (touchHit.collider.GetInstanceID() == menuInterface.GetLeaderboardLogoInstanceID())
                        {
                            StartCoroutine(TouchLeaderboard());
                        }
                    }
                }
                else if (isInHelp)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetBackHelpInstanceID())
                    {
                        StartCoroutine(HelpToTitle());
                    }
                }
                else if (isInOptions)
                {
                    // Choice buttons are matched against the popup named by the first flag that is
                    // set.
                    if (optionsPopupInterface.IsPopupCreated())
                    {
                        if (isMusicPopupCreated)
                        {
                            if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOnInstanceID())
                            {
                                StartCoroutine(TouchMusicSelect(true));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOffInstanceID())
                            {
                                StartCoroutine(TouchMusicSelect(false));
                            }
                        }
                        else if (isSoundPopupCreated)
                        {
                            if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOnInstanceID())
                            {
                                StartCoroutine(TouchSoundSelect(true));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOffInstanceID())
                            {
                                StartCoroutine(TouchSoundSelect(false));
                            }
                        }
                        else if (isDifficultyPopupCreated)
                        {
                            if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyEasyInstanceID())
                            {
                                StartCoroutine(TouchDifficultySelect(Difficulty.EASY));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyNormalInstanceID())
                            {
                                StartCoroutine(TouchDifficultySelect(Difficulty.NORMAL));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyHardInstanceID())
                            {
                                StartCoroutine(TouchDifficultySelect(Difficulty.HARD));
                            }
                        }
                        else if (isControlsPopupCreated)
                        {
                            if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsDirectionalPadInstanceID())
                            {
                                StartCoroutine(TouchControlsSelect(ControlType.DIRECTIONAL_PAD));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsJoystickInstanceID())
                            {
                                StartCoroutine(TouchControlsSelect(ControlType.JOYSTICK));
                            }
                        }
                        else if (isLanguagePopupCreated)
                        {
                            if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageEnglishInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.ENGLISH));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageGermanInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.GERMAN));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageDutchInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.DUTCH));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageFrenchInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.FRENCH));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageItalianInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.ITALIAN));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSpanishInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.SPANISH));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.BRAZILIAN_PORTUGUESE));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageRussianInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.RUSSIAN));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageJapaneseInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.JAPANESE));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageKoreanInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.KOREAN));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.SIMPLIFIED_CHINESE));
                            }
                            else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID())
                            {
                                StartCoroutine(TouchLanguageSelect(Language.TRADITIONAL_CHINESE));
                            }
                        }
                    }
                }
                else if (isInGallery)
                {
                    if (touchHit.collider.GetInstanceID() == menuInterface.GetBackGalleryInstanceID())
                    {
                        StartCoroutine(GalleryToTitle());
                    }
                }
                // As with the main-camera ray, any overlay hit ends the loop.
                break;
            }
        }
    }

    /// <summary>
    /// Waits 1.75 s, then waits for the whole title fade-in, and only then lets input through.
    /// </summary>
    IEnumerator StartTitle()
    {
        // Hold start title
        yield return new WaitForSeconds(HOLD_START_TITLE_DURATION);

        // Menu interface
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Requests and then shows the back-button ad type, and only when the ad manager instance
    /// exists.
    /// </summary>
    void ShowAdvertisement()
    {
        if (OpenClikManager.instance != null)
        {
            OpenClikManager.instance.Request(OpenClikManager.AdType.BACKBUTTON);
            OpenClikManager.instance.Show(OpenClikManager.AdType.BACKBUTTON);
        }
    }

    /// <summary>
    /// After the twitch, opens the platform achievements screen through Unity's Social API. If the
    /// user is not signed in it authenticates first, and the screen appears only if that succeeds.
    /// Input comes back right away, without waiting for the sign-in callback.
    /// </summary>
    IEnumerator TouchAchievements()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchAchievements());

        // Leads to Google Play Games achievement window
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Social.ShowAchievementsUI();
                }
            });
        }

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Same flow as TouchAchievements, but for the leaderboard screen.
    /// </summary>
    IEnumerator TouchLeaderboard()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchLeaderboard());

        // Leads to Google Play Games leaderboard window
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        }

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Starts the title fade-out without waiting for it and waits for the exit popup's show
    /// animation. Once input is back, Update and HandleInput send further input to Yes and No.
    /// </summary>
    IEnumerator TouchEscape()
    {
        // Disable input
        isEnableInput = false;

        // Fade out title
        StartCoroutine(menuInterface.FadeOutTitle());

        // Show popup
        yield return StartCoroutine(otherPopupInterface.ShowExitPopup(LocalizationManager.Instance.GetText("ExitTitle"), LocalizationManager.Instance.GetText("ExitDescription")));

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Quits after the Yes twitch. Where Application.Quit has no effect, as in the editor, the code
    /// goes on and re-enables input.
    /// </summary>
    IEnumerator TouchYes()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(otherPopupInterface.TwitchYes(true));

        // Exit
        Application.Quit();

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Hides the popup in parallel with the title fade-in, and waits only for the fade-in before
    /// restoring input.
    /// </summary>
    IEnumerator TouchNo()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(otherPopupInterface.TwitchNo(true));

        // Hide popup
        StartCoroutine(otherPopupInterface.HideExitPopup());

        // Fade in title
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Leaves the title. isInTitle is cleared first so no title button can fire. After the button
    /// twitch, the title fade-out, selection fade-in and music cross-fade start together. The
    /// camera plays TitleToSelection for 1.5 s, then loops IdleSelection. isInSelection is set
    /// last, so swiping starts only once the camera has arrived, about twitch time plus 1.5 s after
    /// the tap.
    /// </summary>
    IEnumerator TitleToSelection()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInTitle = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchSinglePlayer());

        // Fade
        StartCoroutine(menuInterface.FadeOutTitle());
        StartCoroutine(menuInterface.FadeInSelection());
        StartCoroutine(menuMusic.CrossFadeToSelection());

        // Cross fade camera
        cameraAnimation.CrossFade("TitleToSelection", CAMERA_CROSS_FADE_TIME);
        // The wait covers the move clip before the idle loop replaces it; shortening it cuts the
        // camera move.
        yield return new WaitForSeconds(TITLE_SELECTION_DURATION);
        cameraAnimation.CrossFade("IdleSelection", CAMERA_CROSS_FADE_TIME);

        // Change state
        isInSelection = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Wakes the hero alongside TitleToSelection. It waits for any rest to release the lock, shows
    /// the NORMAL face and plays Wake. It counts wake time until a stage entry stops the count. i
    /// steps by deltaTime / 2.6 until it reaches 1, so the loop lasts about 2.6 s; at 60 fps each
    /// step is about 0.0064, about 156 passes.
    /// </summary>
    IEnumerator HeroTitleToSelection()
    {
        while (isHeroAnimationPlaying)
        {
            yield return new WaitForSeconds(0.01f);
        }

        heroExpression.ChangeExpression(HeroFace.NORMAL);

        isHeroAnimationPlaying = true;

        currentHeroWakeTime = 0;

        heroAnimation.CrossFade("Wake", 0.1f);

        for (float i = 0; i < 1.0f; i += Time.deltaTime / HERO_WAKE_DURATION)
        {
            if (!isEnteringStage)
            {
                currentHeroWakeTime += Time.deltaTime;
            }
            yield return new WaitForSeconds(0.01f);
        }

        // Wake finished: IdleWake loops and isHeroWake lets a pending HeroSelectionToStage play
        // Run.
        heroAnimation.CrossFade("IdleWake", 0.1f);

        isHeroWake = true;

        isHeroAnimationPlaying = false;
    }

    /// <summary>
    /// Reverse of TitleToSelection. The music cross-fade and selection fade-out start together.
    /// After 0.3 s the camera plays SelectionToTitle for 1.5 s, then IdleTitle loops, and the title
    /// fade-in is awaited before the title becomes active.
    /// </summary>
    IEnumerator SelectionToTitle()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInSelection = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchBackSelection());

        // Fade
        StartCoroutine(menuMusic.CrossFadeToTitle());
        StartCoroutine(menuInterface.FadeOutSelection());
        yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

        // Cross fade camera
        cameraAnimation.CrossFade("SelectionToTitle", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_SELECTION_DURATION);
        cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Change state
        isInTitle = true;

        // The next visit to a swiping screen starts with a fresh swipe origin.
        isFirstSwipe = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Puts the hero back to sleep. It waits for the lock and clears isHeroWake at once, so any
    /// HeroSelectionToStage started later waits for the next wake. It plays Rest for 2 s, then
    /// loops IdleRest and shows the SLEEP face.
    /// </summary>
    IEnumerator HeroSelectionToTitle()
    {
        while (isHeroAnimationPlaying)
        {
            yield return new WaitForSeconds(0.01f);
        }

        isHeroAnimationPlaying = true;

        isHeroWake = false;

        currentHeroWakeTime = 0;

        heroAnimation.CrossFade("Rest", 0.1f);

        yield return new WaitForSeconds(HERO_REST_DURATION);

        heroAnimation.CrossFade("IdleRest", 0.1f);

        heroExpression.ChangeExpression(HeroFace.SLEEP);

        isHeroAnimationPlaying = false;
    }

    /// <summary>
    /// Starts a stage from the centered map tile. It stores the index and single-player mode in
    /// PlayerState, fades the music out and hands the scene load to Transition. Input stays off
    /// because the scene is replaced.
    /// </summary>
    void SelectionToStage()
    {
        // Disable input
        isEnableInput = false;

        // Stops the wake-time count; the value used for the load timing below is read now.
        isEnteringStage = true;

        // Mute
        StartCoroutine(menuMusic.FadeOutAll());

        // Set player state
        PlayerState.Instance.indexStage = menuInterface.GetCurrentSelectionAlignIndex();
        PlayerState.Instance.gameMode = GameMode.SINGLE_PLAYER;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Change scene
        if ((PlayerState.Instance.indexStage != 0) && (PlayerState.Instance.indexStage % 2 == 0))
        {
            // The second FadeLoad argument is 4.2 plus 1.6 times the wake time still left, e.g.
            // with 2.0 s done: 4.2 + (2.6 - 2.0) * 1.6 = 5.16.
            Transition.Instance.FadeLoad("GalleryShow", 4.2f + (HERO_WAKE_DURATION - currentHeroWakeTime) * 1.6f, 0.75f, 0);
        }
        else
        {
            Transition.Instance.FadeLoad("Stage" + (menuInterface.GetCurrentSelectionAlignIndex() + 1), 4.2f + (HERO_WAKE_DURATION - currentHeroWakeTime) * 1.6f, 0.75f, 0);
        }
    }

    /// <summary>
    /// Plays Run only once the hero is awake, polling every 0.01 s, so a wake still in progress
    /// finishes first.
    /// </summary>
    IEnumerator HeroSelectionToStage()
    {
        while (!isHeroWake)
        {
            yield return new WaitForSeconds(0.01f);
        }

        heroAnimation.CrossFade("Run", 0.1f);
    }

    /// <summary>
    /// Same sequence as TitleToSelection for the help screen, with a 1.5 s camera move and no music
    /// change.
    /// </summary>
    IEnumerator TitleToHelp()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInTitle = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchHelp());

        // Fade
        StartCoroutine(menuInterface.FadeOutTitle());
        StartCoroutine(menuInterface.FadeInHelp());

        // Cross fade camera
        cameraAnimation.CrossFade("TitleToHelp", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_HELP_DURATION);
        cameraAnimation.CrossFade("IdleHelp", CAMERA_CROSS_FADE_TIME);

        // Change state
        isInHelp = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Same return sequence as SelectionToTitle, for the help screen and without the music
    /// cross-fade.
    /// </summary>
    IEnumerator HelpToTitle()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInHelp = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchBackHelp());

        // Fade
        StartCoroutine(menuInterface.FadeOutHelp());
        yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

        // Cross fade camera
        cameraAnimation.CrossFade("HelpToTitle", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_HELP_DURATION);
        cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Change state
        isInTitle = true;

        isFirstSwipe = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Enters options with the 1.35 s camera move; options items are then matched by the
    /// main-camera ray.
    /// </summary>
    IEnumerator TitleToOptions()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInTitle = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchOptions());

        // Fade
        StartCoroutine(menuInterface.FadeOutTitle());
        StartCoroutine(menuInterface.FadeInOptions());

        // Cross fade camera
        cameraAnimation.CrossFade("TitleToOptions", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_OPTIONS_DURATION);
        cameraAnimation.CrossFade("IdleOptions", CAMERA_CROSS_FADE_TIME);

        // Change state
        isInOptions = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Returns from options and only after the title fade-in saves settings. Menu, graphics and
    /// controls data are saved unless GameState's debug flag is set. Cloud save then runs if
    /// enabled. Music, sound, difficulty and control-type choices therefore reach storage on
    /// leaving options, while language and graphics changes save on their own before reloading.
    /// </summary>
    IEnumerator OptionsToTitle()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInOptions = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchBackOptions());

        // Fade
        StartCoroutine(menuInterface.FadeOutOptions());
        yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

        // Cross fade camera
        cameraAnimation.CrossFade("OptionsToTitle", CAMERA_CROSS_FADE_TIME);
        // Fixed 1.5 s hold for the return clip before IdleTitle loops.
        yield return new WaitForSeconds(1.5f);
        cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Save player state
        if (!GameState.Instance.isDebugPlayerState)
        {
            PlayerState.Instance.SaveMenuData();
            GraphicsState.Instance.SaveGraphicsData();
            ControlsState.Instance.SaveControlsData();
        }
        if (CloudSaveManager.Instance.isCloudSaveEnabled)
        {
            CloudSaveManager.Instance.SaveToCloud();
        }

        // Change state
        isInTitle = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Opens the music popup. The black layer fades in without a wait, the popup show is awaited,
    /// and only then is isMusicPopupCreated set so choices and back presses reach it. TouchSound,
    /// TouchDifficulty, TouchControls and TouchLanguage follow the same pattern.
    /// </summary>
    IEnumerator TouchMusic()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchMusic());

        // Show popup
        StartCoroutine(menuInterface.ShowBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.ShowMusicPopup());
        isMusicPopupCreated = true;

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchMusicSelect(bool isMusicOn)
    {
        // Disable input
        isEnableInput = false;
        isMusicPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchMusicSelect(isMusicOn));

        // Mute music
        PlayerState.Instance.isMusicOn = isMusicOn;
        // Only the in-memory PlayerState value changes here before TriggerMute runs;
        // OptionsToTitle writes it to storage.
        menuMusic.TriggerMute();

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideMusicPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchSound()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchSound());

        // Show popup
        StartCoroutine(menuInterface.ShowBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.ShowSoundPopup());
        isSoundPopupCreated = true;

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchSoundSelect(bool isSoundOn)
    {
        // Disable input
        isEnableInput = false;
        isSoundPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchSoundSelect(isSoundOn));

        // Mute sound
        PlayerState.Instance.isSoundOn = isSoundOn;
        // As with music, the flag is set first, then SoundManager toggles its mute; storage waits
        // for OptionsToTitle.
        SoundManager.Instance.TriggerMute();

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideSoundPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchDifficulty()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchDifficulty());

        // Show popup
        StartCoroutine(menuInterface.ShowBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.ShowDifficultyPopup());
        isDifficultyPopupCreated = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Stores the chosen difficulty in PlayerState and closes the popup; it is persisted when
    /// OptionsToTitle saves.
    /// </summary>
    IEnumerator TouchDifficultySelect(Difficulty difficulty)
    {
        // Disable input
        isEnableInput = false;
        isDifficultyPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchDifficultySelect(difficulty));

        // Set difficulty
        PlayerState.Instance.difficulty = difficulty;

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideDifficultyPopup());

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Changes only the staged bloom value after the twitch. The popup stays open and nothing
    /// applies until TouchGraphicsSelect. The crease-shading, shadow-resolution and
    /// ambient-occlusion selectors below work the same way.
    /// </summary>
    IEnumerator TouchGraphicsBloomSelect(bool isBloomOn)
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsBloomSelect(isBloomOn));

        // Set bloom temp
        isBloomOnTemp = isBloomOn;

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchGraphicsCreaseShadingSelect(bool isCreaseShadingOn)
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsCreaseShadingSelect(isCreaseShadingOn));

        // Set crease shading temp
        isCreaseShadingOnTemp = isCreaseShadingOn;

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchGraphicsShadowResolutionSelect(ShadowResolution shadowResolution)
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsShadowResolutionSelect(shadowResolution));

        // Set shadow resolution temp
        shadowResolutionTemp = shadowResolution;

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchGraphicsAmbientOcclusionSelect(bool isAmbientOcclusionOn)
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsAmbientOcclusionSelect(isAmbientOcclusionOn));

        // Set ambient occlusion temp
        isAmbientOcclusionOnTemp = isAmbientOcclusionOn;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Confirms the graphics popup in one of three ways. Default resets GraphicsState and reloads
    /// the active scene, so Awake and SceneSetup rebuild with the new values. If any staged value
    /// differs from GraphicsState, all six are copied over, saved, and the scene reloads. With no
    /// difference the popup just closes. Input stays off on the reload paths because the scene is
    /// replaced.
    /// </summary>
    IEnumerator TouchGraphicsSelect(bool isGraphicsDefault)
    {
        // Disable input
        isEnableInput = false;
        isGraphicsPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsSelect(isGraphicsDefault));

        // Setting graphics
        if (isGraphicsDefault)
        {
            GraphicsState.Instance.SetDefault();
            StartCoroutine(menuMusic.FadeOutAll());
            Transition.Instance.FadeLoad(SceneManager.GetActiveScene().name, 0.75f, 0.75f, 0);
        }
        else if (
            (GraphicsState.Instance.currentResolutionIndex != currentResolutionIndexTemp) ||
            (GraphicsState.Instance.isFullScreen != isFullScreenTemp) ||
            (GraphicsState.Instance.isBloomOn != isBloomOnTemp) ||
            (GraphicsState.Instance.isCreaseShadingOn != isCreaseShadingOnTemp) ||
            (GraphicsState.Instance.shadowResolution != shadowResolutionTemp) ||
            (GraphicsState.Instance.isAmbientOcclusionOn != isAmbientOcclusionOnTemp)
        )
        {
            // All six staged values are copied together, so a change in one also writes back the
            // unchanged others.
            GraphicsState.Instance.currentResolutionIndex = currentResolutionIndexTemp;
            GraphicsState.Instance.isFullScreen = isFullScreenTemp;
            GraphicsState.Instance.isBloomOn = isBloomOnTemp;
            GraphicsState.Instance.isCreaseShadingOn = isCreaseShadingOnTemp;
            GraphicsState.Instance.shadowResolution = shadowResolutionTemp;
            GraphicsState.Instance.isAmbientOcclusionOn = isAmbientOcclusionOnTemp;
            GraphicsState.Instance.SaveGraphicsData();
            StartCoroutine(menuMusic.FadeOutAll());
            Transition.Instance.FadeLoad(SceneManager.GetActiveScene().name, 0.75f, 0.75f, 0);
        }
        else
        {
            // Hide popup
            StartCoroutine(menuInterface.HideBlackLayer());
            // No change: closing waits for the popup hide, then input returns.
            yield return StartCoroutine(optionsPopupInterface.HideGraphicsPopup());
            isEnableInput = true;
        }
    }

    IEnumerator TouchControls()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchControls());

        // Show popup
        StartCoroutine(menuInterface.ShowBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.ShowControlsPopup());
        isControlsPopupCreated = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Stores the chosen touch control type in PlayerState; it is persisted when leaving options.
    /// </summary>
    IEnumerator TouchControlsSelect(ControlType controlType)
    {
        // Disable input
        isEnableInput = false;
        isControlsPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchControlsSelect(controlType));

        // Set control type
        PlayerState.Instance.controlType = controlType;

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideControlsPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchLanguage()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchLanguage());

        // Show popup
        StartCoroutine(menuInterface.ShowBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.ShowLanguagePopup());
        isLanguagePopupCreated = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// A different language is saved at once and the active scene reloads, because Awake is where
    /// LocalizationManager receives the language. Picking the current language just closes the
    /// popup. E.g. choosing GERMAN while ENGLISH is set reloads, and choosing ENGLISH again does
    /// not.
    /// </summary>
    IEnumerator TouchLanguageSelect(Language language)
    {
        // Disable input
        isEnableInput = false;
        isLanguagePopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(optionsPopupInterface.TwitchLanguageSelect(language));

        // Set language
        if (PlayerState.Instance.language != language)
        {
            PlayerState.Instance.language = language;
            PlayerState.Instance.SaveMenuData();

            // Reload level : Current scene
            StartCoroutine(menuMusic.FadeOutAll());
            Transition.Instance.FadeLoad(SceneManager.GetActiveScene().name, 0.75f, 0.75f, 0);
        }
        else
        {
            // Hide popup
            StartCoroutine(menuInterface.HideBlackLayer());
            yield return StartCoroutine(optionsPopupInterface.HideLanguagePopup());
            isEnableInput = true;
        }
    }

    /// <summary>
    /// Back-button close: clears the flag and hides the popup and black layer without changing any
    /// setting. The other TouchClose coroutines do the same for their own popups.
    /// </summary>
    IEnumerator TouchCloseMusicPopup()
    {
        // Disable input
        isEnableInput = false;
        isMusicPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideMusicPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchCloseSoundPopup()
    {
        // Disable input
        isEnableInput = false;
        isSoundPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideSoundPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchCloseDifficultyPopup()
    {
        // Disable input
        isEnableInput = false;
        isDifficultyPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideDifficultyPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchCloseGraphicsPopup()
    {
        // Disable input
        isEnableInput = false;
        isGraphicsPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideGraphicsPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchCloseControlsPopup()
    {
        // Disable input
        isEnableInput = false;
        isControlsPopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideControlsPopup());

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchCloseLanguagePopup()
    {
        // Disable input
        isEnableInput = false;
        isLanguagePopupCreated = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Hide popup
        StartCoroutine(menuInterface.HideBlackLayer());
        yield return StartCoroutine(optionsPopupInterface.HideLanguagePopup());

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Enters the gallery with the shortest camera move, 0.7 s. Swiping then moves between images,
    /// and a tap on the settled image can open a story.
    /// </summary>
    IEnumerator TitleToGallery()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInTitle = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchGallery());

        // Fade
        StartCoroutine(menuInterface.FadeOutTitle());
        StartCoroutine(menuInterface.FadeInGallery());

        // Cross fade camera
        cameraAnimation.CrossFade("TitleToGallery", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_GALLERY_DURATION);
        cameraAnimation.CrossFade("IdleGallery", CAMERA_CROSS_FADE_TIME);

        // Change state
        isInGallery = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Same return sequence as the other *ToTitle coroutines, using the gallery's 0.7 s timing.
    /// </summary>
    IEnumerator GalleryToTitle()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInGallery = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchBackGallery());

        // Fade
        StartCoroutine(menuInterface.FadeOutGallery());
        yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

        // Cross fade camera
        cameraAnimation.CrossFade("GalleryToTitle", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_GALLERY_DURATION);
        cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Change state
        isInTitle = true;

        isFirstSwipe = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Opens a story scene when the centered gallery index equals GalleryData.STORY_1 or STORY_2;
    /// each has its own FadeLoad timings. Music fades out first, and input stays off.
    /// </summary>
    void GalleryToStory()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Mute
        StartCoroutine(menuMusic.FadeOutAll());

        // Change scene
        if (menuInterface.GetCurrentGalleryAlignIndex() == (int)GalleryData.STORY_1)
        {
            Transition.Instance.FadeLoad("Story1", 1.5f, 0.75f, 5.5f);
        }
        else if (menuInterface.GetCurrentGalleryAlignIndex() == (int)GalleryData.STORY_2)
        {
            Transition.Instance.FadeLoad("Story2", 1.5f, 1.5f, 3.5f);
        }
    }

    /// <summary>
    /// Enters credits with a 0.95 s camera move; the credits links are then matched by the
    /// main-camera ray.
    /// </summary>
    IEnumerator TitleToCredits()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInTitle = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchCredits());

        // Fade
        StartCoroutine(menuInterface.FadeOutTitle());
        StartCoroutine(menuInterface.FadeInCredits());

        // Cross fade camera
        cameraAnimation.CrossFade("TitleToCredits", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_CREDITS_DURATION);
        cameraAnimation.CrossFade("IdleCredits", CAMERA_CROSS_FADE_TIME);

        // Change state
        isInCredits = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Return sequence like the other *ToTitle coroutines, using the credits timing.
    /// </summary>
    IEnumerator CreditsToTitle()
    {
        // Disable input
        isEnableInput = false;

        // Change state
        isInCredits = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchBackCredits());

        // Fade
        StartCoroutine(menuInterface.FadeOutCredits());
        yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

        // Cross fade camera
        cameraAnimation.CrossFade("CreditsToTitle", CAMERA_CROSS_FADE_TIME);
        yield return new WaitForSeconds(TITLE_CREDITS_DURATION);
        cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
        yield return StartCoroutine(menuInterface.FadeInTitle());

        // Change state
        isInTitle = true;

        // Enable input
        isEnableInput = true;
    }

    /// <summary>
    /// Each link coroutine plays the tap sound, waits for its button twitch, passes a fixed address
    /// to Application.OpenURL and restores input right away, even though the app may lose focus as
    /// the link opens.
    /// </summary>
    IEnumerator TouchRateUs()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchRateUs());
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchWatchUs()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchWatchUs());
        // Opens the video channel page after the twitch.
        Application.OpenURL("http://www.youtube.com/SampleStudio");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchFollowUs()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchFollowUs());
        // Opens the social profile page after the twitch.
        Application.OpenURL("http://www.twitter.com/SampleStudio");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchLikeUs()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchLikeUs());
        // Opens the social page after the twitch.
        Application.OpenURL("http://www.facebook.com/SampleStudio");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchMailUs()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchMailUs());
        // A mailto link, so the device's mail app opens with the recipient and an encoded subject
        // already filled in.
        Application.OpenURL("mailto:support@samplestudio.example?subject=Almightree:%20The%20Last%20Dreamer%20v1.10");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchTalsazoLogoSmall()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchTalsazoLogoSmall());
        // Opens the web site for the tapped small logo.
        Application.OpenURL("http://www.samplestudio.example");

        // Enable input
        isEnableInput = true;
    }

    IEnumerator TouchIxnoRexLogo()
    {
        // Disable input
        isEnableInput = false;

        // Play sound effect
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Menu twitch
        yield return StartCoroutine(menuInterface.TwitchIxnoRexLogo());
        // Opens the web site for the tapped logo.
        Application.OpenURL("http://www.composer.example/");

        // Enable input
        isEnableInput = true;
    }
}
