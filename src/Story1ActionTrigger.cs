/*
 * Plays the first story cutscene as a timed script. Awake collects scene objects, sorts wood
 * blocks and decorations into seven shatter groups by position, builds an overlay camera and a
 * dream layer, and reads event times from a config asset. Each Update compares the time since the
 * first frame with the next subtitle time and the next event time, firing at most one event per
 * frame through TriggerEvent's switch. Once the skip button has appeared, a touch on it or an
 * escape press runs SkipAction, which stops the timeline and leaves through NextScene, the same
 * exit the last event takes. A five-second frame-rate check can lower the quality level and re-run
 * SceneSetup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story1ActionTrigger : MonoBehaviour 
{
	/// <summary>
	/// Largest random offset, in local units on each axis, that a shaking wood block gets from its
	/// starting position in Shatter.
	/// </summary>
	private const float BLOCK_SHAKE_DELTA_POSITION = 0.03f;					// with multiple different blocks

	private const float DECORATION_SHAKE_DELTA_POSITION = 0.04f;			// with a few stage decors plus slight difference for this delta value

	/// <summary>
	/// Largest random tilt, in degrees on each axis, applied around a block's starting Euler angles
	/// while it shakes and falls.
	/// </summary>
	private const float BLOCK_SHAKE_DELTA_ROTATION = 2.5f;					// with multiple different blocks 

	private const float DECORATION_SHAKE_DELTA_ROTATION = 1.5f;				// with a few stage decors plus slight difference for this delta value

	/// <summary>
	/// Indexed by Shatter's index argument (0 to 2), paired with MAX_SHAKE_DURATION; for example,
	/// index 2 draws a shake time between 2.5 and 4.0 seconds.
	/// </summary>
	private static readonly float[] MIN_SHAKE_DURATION = 						// layer dependent
	{ 
		1.3f, 			// layer 1
		2.9f, 			// layer 2
		2.5f, 			// layer 3
	};

	private static readonly float[] MAX_SHAKE_DURATION =						// layer dependent
	{
		1.8f,			// layer 1
		3.4f,			// layer 2
		4.0f,			// layer 3
	};

	/// <summary>
	/// Fall time is drawn between this and MAX_FALL_DURATION, in seconds, separately for each
	/// object.
	/// </summary>
	private const float MIN_FALL_DURATION = 0.4f;

	private const float MAX_FALL_DURATION = 0.6f;

	private const float AURA_SCALE_SHOW_DURATION = 0.30f;

	private const float AURA_SPIN_SPEED = 50.0f;

	private const float CAMERA_MAX_FIELD_OF_VIEW = 36.0f;

	/// <summary>
	/// Length in seconds of the frame-rate sample taken by CheckFPS.
	/// </summary>
	private const float CHECK_FPS_DURATION = 5.0f;

	/// <summary>
	/// Reused for every touch in HandleInput instead of being allocated per frame.
	/// </summary>
	private Ray touchRay;

	private RaycastHit touchHit;

	// shatter scene
	private List<Transform> shatteringObjectTransform1;

	private List<Transform> shatteringObjectTransform2;

	private List<Transform> shatteringObjectTransform3;

	private List<Transform> shatteringObjectTransform4;

	private List<Transform> shatteringObjectTransform5;

	private List<Transform> shatteringObjectTransform6;

	private List<Transform> shatteringObjectTransform7;

	private Camera cameraInterface;

	// action handler
	private HeroExpression heroExpression;
	
	private HeroEffectStory1 heroEffectStory1;

	// component interface and music
	private Story1Interface storyInterface;

	private Story1Music storyMusic;
	
	// camera component
	private Camera cameraView;

	private Animation cameraAnimation;

	// scene animation
	private Animation heroAnimation;

	private Animation almightreeAnimation;

	private Animation almightreeSeedlingAnimation;

	private ParticleSystem almightreeSeedlingParticle;

	private GameObject dreamLayer;

	// plantsportation component
	private Transform plantsportedBlockTransform;

	/// <summary>
	/// Seconds after the first Update at which each event fires, indexed by event number; filled by
	/// ReadEventTime.
	/// </summary>
	private float[] eventTime;

	/// <summary>
	/// Time.time captured on the first Update, not in Awake, so loading time is not counted against
	/// the timeline.
	/// </summary>
	private float beginningTime;

	/// <summary>
	/// Number of event times read from the config; the last valid index is maxEventCounter - 1.
	/// </summary>
	private int maxEventCounter;

	/// <summary>
	/// Index of the next event to fire; it stops advancing at the last index and isEventDone takes
	/// over.
	/// </summary>
	private int currentEventCounter;

	/// <summary>
	/// Lets TriggerCheckTime record beginningTime exactly once.
	/// </summary>
	private bool isBeginningTimeAssigned;

	/// <summary>
	/// Set by SkipAction so CheckFPS ends its measurement early.
	/// </summary>
	private bool isSkipPressed;

	/// <summary>
	/// False until the skip button has been shown, and again once skipping or leaving the scene
	/// starts, so input cannot trigger a second skip.
	/// </summary>
	private bool isEnableInput;

	private bool isSubtitleDone;
	
	/// <summary>
	/// Once true, no further events fire; set either after the last event or by a skip.
	/// </summary>
	private bool isEventDone;

	private bool isBreakPlantsportationAuraSpin;

	public void Awake()
	{
		// scene component
		SceneSetup();

		// event trigger time
		ReadEventTime();

		// camera component
		cameraView = Camera.main;
		// The camera's Animation receives the same queued Action clips as the hero in event 0, so
		// the camera path follows the hero's moves.
		cameraAnimation = cameraView.GetComponent<Animation>();
		cameraInterface = ((GameObject)Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		// An orthographic size of half the screen height makes one world unit equal one pixel; on
		// a 1080-pixel-high screen it is 540.
		cameraInterface.orthographicSize = Screen.height * 0.5f;

		// scene object component
		// almightree
		almightreeAnimation = GameObject.FindGameObjectWithTag("Almightree").GetComponent<Animation>();
		// hero
		GameObject heroObject = GameObject.FindGameObjectWithTag("Hero");
		// Hero animations, face changes and arm effects all hang off this one tagged object.
		heroAnimation = heroObject.GetComponent<Animation>();
		heroExpression = new HeroExpression();
		heroExpression.CreateExpression(heroObject.transform);
		heroEffectStory1 = new HeroEffectStory1();
		heroEffectStory1.CreateEffect(heroObject.transform);
		
		// UI component and music
		storyInterface = new Story1Interface();
		storyInterface.CreateInterface();
		storyMusic = new Story1Music();
		storyMusic.CreateMusic();

		// shatter scene
		shatteringObjectTransform1 = new List<Transform>();
		shatteringObjectTransform2 = new List<Transform>();
		shatteringObjectTransform3 = new List<Transform>();
		shatteringObjectTransform4 = new List<Transform>();
		shatteringObjectTransform5 = new List<Transform>();
		shatteringObjectTransform6 = new List<Transform>();
		shatteringObjectTransform7 = new List<Transform>();
		// wood block
		GameObject[] woodBlocks = GameObject.FindGameObjectsWithTag("WoodBlock");
		foreach (GameObject woodBlock in woodBlocks)
		{
			// Each block goes to the first position box it falls inside, since the tests are
			// else-if; blocks outside every box are not shattered.
			if ((woodBlock.transform.localPosition.x > -81.0f) && (woodBlock.transform.localPosition.x < -54.0f) && (woodBlock.transform.localPosition.z > -12.0f) && (woodBlock.transform.localPosition.z < 10.0f))
			{
				shatteringObjectTransform1.Add(woodBlock.transform);
			}
			else if ((woodBlock.transform.localPosition.x > -65.0f) && (woodBlock.transform.localPosition.x < -49.0f) && (woodBlock.transform.localPosition.z > 38.0f) && (woodBlock.transform.localPosition.z < 68.0f))
			{
				shatteringObjectTransform2.Add(woodBlock.transform);
			}
			else if ((woodBlock.transform.localPosition.x > 33.0f) && (woodBlock.transform.localPosition.x < 43.0f) && (woodBlock.transform.localPosition.z > -10.0f) && (woodBlock.transform.localPosition.z < 2.0f))
			{
				shatteringObjectTransform3.Add(woodBlock.transform);
			}
			else if (((woodBlock.transform.localPosition.x > 319.0f) && (woodBlock.transform.localPosition.x < 328.0f) && (woodBlock.transform.localPosition.z > 117.0f) && (woodBlock.transform.localPosition.z < 123.0f)) || ((woodBlock.transform.localPosition.x > 320.0f) && (woodBlock.transform.localPosition.x < 333.0f) && (woodBlock.transform.localPosition.z > 127.0f) && (woodBlock.transform.localPosition.z < 132.0f)))
			{
				shatteringObjectTransform4.Add(woodBlock.transform);
			}
			else if ((woodBlock.transform.localPosition.x > 326.0f) && (woodBlock.transform.localPosition.x < 346.0f) && (woodBlock.transform.localPosition.z > 131.0f) && (woodBlock.transform.localPosition.z < 149.0f))
			{
				shatteringObjectTransform5.Add(woodBlock.transform);
			}
			else if ((woodBlock.transform.localPosition.x > 61.0f) && (woodBlock.transform.localPosition.x < 74.0f) && (woodBlock.transform.localPosition.z > 208.0f) && (woodBlock.transform.localPosition.z < 221.0f))
			{
				shatteringObjectTransform6.Add(woodBlock.transform);
			}
			else if ((woodBlock.transform.localPosition.x > 67.0f) && (woodBlock.transform.localPosition.x < 74.0f) && (woodBlock.transform.localPosition.z > 220.0f) && (woodBlock.transform.localPosition.z < 228.0f))
			{
				shatteringObjectTransform7.Add(woodBlock.transform);
			}
			else if (Mathf.RoundToInt(woodBlock.transform.localPosition.x) == 77 && Mathf.RoundToInt(woodBlock.transform.localPosition.y) == 1 && Mathf.RoundToInt(woodBlock.transform.localPosition.z) == 49)	// plantsportation block transform
			{
				plantsportedBlockTransform = woodBlock.transform;
			}
		}
		// stage decoration
		GameObject[] stageDecorations = GameObject.FindGameObjectsWithTag("StageDecoration");
		foreach (GameObject stageDecoration in stageDecorations)
		{
			// Decorations use their own boxes but land in the same lists as the blocks, so they
			// collapse at the same event; Shatter gives them different shake amounts by tag.
			if ((stageDecoration.transform.localPosition.x > -75.0f) && (stageDecoration.transform.localPosition.x < -61.0f) && (stageDecoration.transform.localPosition.z > -21.0f) && (stageDecoration.transform.localPosition.z < 1.0f))
			{
				shatteringObjectTransform1.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > -70.0f) && (stageDecoration.transform.localPosition.x < -53.0f) && (stageDecoration.transform.localPosition.z > 44.0f) && (stageDecoration.transform.localPosition.z < 57.0f))
			{
				shatteringObjectTransform2.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > 36.0f) && (stageDecoration.transform.localPosition.x < 50.0f) && (stageDecoration.transform.localPosition.z > -15.0f) && (stageDecoration.transform.localPosition.z < 0.0f))
			{
				shatteringObjectTransform3.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > 331.0f) && (stageDecoration.transform.localPosition.x < 332.0f) && (stageDecoration.transform.localPosition.z > 124.0f) && (stageDecoration.transform.localPosition.z < 125.0f))
			{
				shatteringObjectTransform4.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > 322.0f) && (stageDecoration.transform.localPosition.x < 337.0f) && (stageDecoration.transform.localPosition.z > 137.0f) && (stageDecoration.transform.localPosition.z < 145.0f))
			{
				shatteringObjectTransform5.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > 59.0f) && (stageDecoration.transform.localPosition.x < 60.0f) && (stageDecoration.transform.localPosition.z > 216.0f) && (stageDecoration.transform.localPosition.z < 217.0f))
			{
				shatteringObjectTransform6.Add(stageDecoration.transform);
			}
			else if ((stageDecoration.transform.localPosition.x > 76.0f) && (stageDecoration.transform.localPosition.x < 77.0f) && (stageDecoration.transform.localPosition.z > 217.0f) && (stageDecoration.transform.localPosition.z < 218.0f))
			{
				shatteringObjectTransform7.Add(stageDecoration.transform);
			}
		}
		// almightree seedling
		GameObject[] almightreeSeedlings = GameObject.FindGameObjectsWithTag("AlmightreeSeedling");
		foreach (GameObject almightreeSeedling in almightreeSeedlings)
		{
			// Unlike the block tests, this compares world position, picking the seedling near (20,
			// 77) whose animation and particles events 18 and 19 drive.
			if ((almightreeSeedling.transform.position.x > 19.0f) && (almightreeSeedling.transform.position.x < 21.0f) && (almightreeSeedling.transform.position.z > 76.0f) && (almightreeSeedling.transform.position.z < 78.0f))
			{
				almightreeSeedlingAnimation = almightreeSeedling.GetComponent<Animation>();
				almightreeSeedlingParticle = almightreeSeedling.GetComponentInChildren<ParticleSystem>();
			}
		}
		// dream layer
		dreamLayer = (GameObject)Instantiate(Resources.Load("Geometry/ModifiedPlane"));
		dreamLayer.GetComponent<Renderer>().material = (Material)Resources.Load("Effect/DreamLayer");
		dreamLayer.name = "DreamLayer";
		Transform dreamLayerTransform = dreamLayer.transform;
		// Parented to the overlay camera 8 units in front of it, the layer stays fixed on screen
		// while the main camera animates.
		dreamLayerTransform.parent = cameraInterface.transform;
		dreamLayerTransform.localPosition = new Vector3(0.0f, 0.0f, 8.0f);
		dreamLayerTransform.localRotation = Quaternion.Euler(180.0f, 0.0f, 90.0f);
		dreamLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f, 1.0f);
		dreamLayer.layer = 5;
		// Starts hidden; events 23, 27, 29 and 33 switch it on and off.
		dreamLayer.SetActive(false);
	}

	private void SceneSetup()
	{
		// camera rendering path
		Camera.main.renderingPath = GraphicsState.Instance.renderingPath;

		// global light
		Light globalLight = GameObject.FindGameObjectWithTag("GlobalLight").GetComponent<Light>();
		// The vertex-lit path has no dynamic shadows, so the light is turned off and white ambient
		// light lights everything evenly.
		if (GraphicsState.Instance.renderingPath == RenderingPath.VertexLit)
		{
			// nope, there's no dynamic shadow
			globalLight.enabled = false;

			// make sure the rest is handled by ambience
			RenderSettings.ambientLight = Color.white;
		}
		else
		{
			// shadow distance adjusted with camera far clip plane
			QualitySettings.shadowDistance = Camera.main.farClipPlane;

			// only mobile shader calculates shadow, no more light source settings required
			if (ShaderManager.Instance.GetCurrentMainMaterialShaderType() == ShaderManager.Type.VERTEX_LIT)
			{
				// With the vertex-lit shader type the light is brighter and casts full-strength
				// soft shadows; any other shader type gets a dimmer light with weaker hard
				// shadows.
				globalLight.intensity = 0.9f;
				globalLight.shadowStrength = 1.0f;															// shadow strength
				globalLight.shadows = LightShadows.Soft;													// shadow type
			}
			else
			{
				globalLight.intensity = 0.3f;
				globalLight.shadowStrength = 0.3f;															// shadow strength
				globalLight.shadows = LightShadows.Hard;													// shadow type
			}
		}

		// graphics effect, auto on or off based on graphics effect benchmark result
		GraphicsEffectManager.Instance.SetEffect(Camera.main);

		// camera field of view
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
	}

	private void ReadEventTime()
	{
		// Format: the first line holds the event count, then one line per event whose first
		// tab-separated token is the trigger time in seconds.
		TextAsset eventConfig = (TextAsset)Resources.Load("Config/Story1EventConfig");
		StringReader stringReader = new StringReader(eventConfig.text);
		maxEventCounter = int.Parse(stringReader.ReadLine());
		eventTime = new float[maxEventCounter];
		for (int index = 0; index < maxEventCounter; index++)
		{
			// Invariant culture keeps a value such as 12.5 parsing the same on devices whose
			// locale uses a comma as decimal separator.
			eventTime[index] = float.Parse(new StringTokenizer(stringReader.ReadLine(), "\t").nextToken(), CultureInfo.InvariantCulture);
		}
	}

	public void Start()
	{
		// Input stays disabled until this coroutine finishes showing the skip button.
		StartCoroutine(ShowSkip());
	}

	public void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
			// Returning from pause re-hides the Android navigation bar, which can reappear while
			// the app is in the background.
			ImmersiveModeAndroid.DisableNavUI();
		}
	}

	public void Update()
	{
		// Timeline checks run every frame, even before input is enabled, so the story plays while
		// the skip button is still appearing.
		TriggerCheckTime();

		if (isEnableInput)
		{
			// input
			HandleInput();

			// escape
			if (ControlsManager.Instance.GetEscapeButtonDown(0) || ControlsManager.Instance.GetCancelButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
			{
				StartCoroutine(SkipAction());
			}
		}
	}

	/**
	 * Helper function
	 */
	private void HandleInput()
	{
		foreach (Touch touch in Input.touches)
		{
			// Rays come from the overlay camera, where the skip button lives, and reach 10 units.
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			// Only touches that have just begun count, so a held finger does not fire repeatedly.
			if ((touch.phase == TouchPhase.Began) && Physics.Raycast(touchRay, out touchHit, 10.0f))
			{
				if (touchHit.collider.GetInstanceID() == storyInterface.GetSkipInstanceID())
				{
					StartCoroutine(SkipAction());
				}
				// Stops at the first new touch that hits any collider, whether or not it was the
				// skip button.
				break;
			}
		}
	}

	private void TriggerCheckTime()
	{
		// keep current time first
		if (!isBeginningTimeAssigned)
		{
			isBeginningTimeAssigned = true;
			beginningTime = Time.time;
		}

		// show current subtitle based on current time
		if (!isSubtitleDone && ((Time.time - beginningTime) > storyInterface.GetCurrentSubtitleTime()))
		{
			// A false result means there are no more subtitles, so subtitle checks stop for the
			// rest of the scene.
			if (!storyInterface.NextSubtitle())
			{
				// next subtitle finished
				isSubtitleDone = true;
			}
		}

		// trigger event base on current time
		if (!isEventDone && ((Time.time - beginningTime) > eventTime[currentEventCounter]))
		{
			// If several event times have passed in one frame, they fire on later frames, one per
			// frame; with eventTime[3] = 10.2 and 10.25 seconds elapsed, event 3 fires and the
			// counter moves to 4.
			TriggerEvent(currentEventCounter);

			if (currentEventCounter + 1 < maxEventCounter)
			{
				currentEventCounter++;
			}
			else
			{
				isEventDone = true;
			}
		}
	}
	
	private void TriggerEvent(int currentEventCounter)
	{
		switch (currentEventCounter)
		{
		case 0:
			// Queues Action1 to Action36 on both hero and camera so each clip starts when the
			// previous one finishes, keeping the two in step for the whole cutscene.
			for (int actionIndex = 1; actionIndex <= 36; actionIndex++)
			{
				// scene
				heroAnimation.PlayQueued("Action" + actionIndex, QueueMode.CompleteOthers); 
				cameraAnimation.PlayQueued("Action" + actionIndex, QueueMode.CompleteOthers); 
			}
			break;
		case 1:
			heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
			break;
		case 2:
			// trigger shattering object scene
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform1)
			{
				// Group 1 uses the shortest shake times, index 0; groups 2 and 3 use index 1, and
				// groups 4 to 7 use index 2.
				StartCoroutine(Shatter(0, shatteringObjectTransform));
			}
			break;
		case 3:
			heroExpression.ChangeExpression(HeroFace.ACTION);
			break;
		case 4:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_RIGHT);
			break;
		case 5:
			// trigger shattering object scene
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform2)
			{
				StartCoroutine(Shatter(1, shatteringObjectTransform));
			}
			break;
		case 6:
			heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
			break;
		case 7:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
		case 8:
			// trigger shattering object scene
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform3)
			{
				StartCoroutine(Shatter(1, shatteringObjectTransform));
			}
			break;
		case 9:
			heroExpression.ChangeExpression(HeroFace.CONFUSED);
			break;
		case 10:
			// hero
			heroExpression.ChangeExpression(HeroFace.ACTION);
			// block plantation power
			heroEffectStory1.ShowArmPlant();
			StartCoroutine(heroEffectStory1.InvokePlantsportationTarget());
			break;
		case 11:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
		case 12:
			StartCoroutine(heroEffectStory1.InvokePlantsportationSource());
			break;
		case 13:
			// Moves the tracked block one unit in x and z at the moment both plantsportation
			// effects are broken.
			plantsportedBlockTransform.localPosition = new Vector3(76.0f, 1.0f, 50.0f);
			heroEffectStory1.BreakPlantsportationTarget();
			heroEffectStory1.BreakPlantsportationSource();
			break;
		case 14:
			heroEffectStory1.HideArmPlant();
			break;
		case 15:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_LEFT);
			break;
		case 16:
			heroExpression.ChangeExpression(HeroFace.NORMAL);
			break;
		case 17:
			heroExpression.ChangeExpression(HeroFace.SLEEP);
			heroEffectStory1.ShowArmPlant();
			break;
		case 18:
			heroExpression.ChangeExpression(HeroFace.MEDIUM_PAIN);
			almightreeSeedlingAnimation.CrossFade("Rise", 0.1f);
			almightreeSeedlingParticle.Play();
			break;
		case 19:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_RIGHT);
			almightreeSeedlingAnimation.CrossFade("IdleAlive", 0.1f);
			break;
		case 20:
			heroEffectStory1.HideArmPlant();
			break;
		case 21:
			heroExpression.ChangeExpression(HeroFace.SERIOUS);
			break;
		case 22:
			Transition.Instance.Fade(2.5f, 1, false);
			break;
		case 23:
			dreamLayer.SetActive(true);
			break;
		case 24:
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform4)
			{
				StartCoroutine(Shatter(2, shatteringObjectTransform));
			}
			break;
		case 25:
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform5)
			{
				StartCoroutine(Shatter(2, shatteringObjectTransform));
			}
			break;
		case 26:
			almightreeAnimation.CrossFade("LeafFall", 0.1f);
			break;
		case 27:
			// Events 27 to 34 switch both cameras off and on in pairs while the dream layer
			// changes state between them.
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			heroExpression.ChangeExpression(HeroFace.BAD_DREAM);
			dreamLayer.SetActive(false);
			break;
		case 28:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 29:
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			dreamLayer.SetActive(true);
			break;
		case 30:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 31:
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform6)
			{
				StartCoroutine(Shatter(2, shatteringObjectTransform));
			}
			break;
		case 32:
			foreach (Transform shatteringObjectTransform in shatteringObjectTransform7)
			{
				StartCoroutine(Shatter(2, shatteringObjectTransform));
			}
			break;
		case 33:
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			dreamLayer.SetActive(false);
			break;
		case 34:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 35:
			heroExpression.ChangeExpression(HeroFace.ACTION);
			break;
		case 36:
			heroExpression.ChangeExpression(HeroFace.LOOK_RIGHT);
			break;
		case 37:
			heroExpression.ChangeExpression(HeroFace.LOOK_LEFT);
			break;
		case 38:
			heroExpression.ChangeExpression(HeroFace.SERIOUS);
			break;
		case 39:
			// Last event of the timeline; a skip stops the timeline before it.
			NextScene();
			break;
		}
	}

	private IEnumerator Shatter(int index, Transform objectTransform)
	{
		// shake at animator position
		Vector3 objectPosition = objectTransform.localPosition;
		// position
		float deltaPosition = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_POSITION : BLOCK_SHAKE_DELTA_POSITION;
		// Rotation is stored as Euler angles so each axis can be jittered separately around its
		// starting value.
		Vector3 objectRotation = objectTransform.localRotation.eulerAngles;
		// rotation
		float deltaRotation = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_ROTATION : BLOCK_SHAKE_DELTA_ROTATION;
		// shake duration
		float shakeDuration = UnityEngine.Random.Range(MIN_SHAKE_DURATION[index], MAX_SHAKE_DURATION[index]);
		// shaking
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / shakeDuration))
		{
			// Each step picks a fresh random offset around the starting position rather than
			// adding to the last one, so the object trembles in place without drifting.
			objectTransform.localPosition = new Vector3(UnityEngine.Random.Range(objectPosition.x - deltaPosition, objectPosition.x + deltaPosition), 
			                                            UnityEngine.Random.Range(objectPosition.y - deltaPosition, objectPosition.y + deltaPosition), 
			                                            UnityEngine.Random.Range(objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation), 
			                                                 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation), 
			                                                 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			// Progress uses Time.deltaTime rather than the wait length, so the shake lasts about
			// shakeDuration seconds whatever the frame rate.
			yield return new WaitForSeconds(0.01f);
		}

		// fall start
		float sourceHeight = objectTransform.localPosition.y;
		// Each object sinks 1.5 units below where the shake left it.
		float targetHeight = sourceHeight - 1.5f;
		// fall duration
		float fallDuration = UnityEngine.Random.Range(MIN_FALL_DURATION, MAX_FALL_DURATION);
		// With a fall time of 0.5 seconds, t advances by deltaTime * 2 per step, so the loop ends
		// after about half a second.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / fallDuration))
		{
			// Cubic ease-in starts the drop slowly and speeds it up, while x and z keep the last
			// shake offset.
			objectTransform.localPosition = new Vector3(objectTransform.localPosition.x, 
			                                            Mathfx.EaseInCubic(sourceHeight, targetHeight, t), 
			                                            objectTransform.localPosition.z);
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation), 
			                                                 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation), 
			                                                 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			// Scale shrinks from 1 to 0 as t rises, so the object sinks and vanishes together.
			objectTransform.localScale = (Vector3.one * Mathfx.Linear(1.0f, 0.0f, t));
			yield return new WaitForSeconds(0.01f);
		}

		// fall done, mark it to invisible
		objectTransform.gameObject.SetActive(false);
	}

	private IEnumerator ShowSkip()
	{
		// Waiting for the interface coroutine keeps input off until the skip button is fully
		// shown.
		yield return StartCoroutine(storyInterface.ShowSkip());

		// now enable input
		isEnableInput = true;

		// after skip component completely shown, trigger check fps
		StartCoroutine(CheckFPS());
	}

	private IEnumerator SkipAction()
	{
		// Setting isEventDone freezes the timeline, so no further events, including the final
		// NextScene, fire after a skip.
		isSkipPressed = true;

		isEnableInput = false;
		isEventDone = true;

		// sound
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

		// interface
		yield return StartCoroutine(storyInterface.TwitchSkip());
		
		// Started without waiting, so the music fades while NextScene begins the scene transition.
		StartCoroutine(storyMusic.FadeOut());
		
		NextScene();
	}

	private void NextScene()
	{
		// Turns input off here too, so nothing starts another skip once the timeline's last event
		// has run.
		isEnableInput = false;

		// unlock gallery when watching story 1 for the first time
		if (PlayerState.Instance.galleryCompleted == (int)GalleryData.STORY_1)
		{
			// Only advances when the gallery is exactly at the story 1 step, so watching the story
			// again never increments it twice.
			PlayerState.Instance.galleryCompleted++;
			// save to player preference
			if (!GameState.Instance.isDebugPlayerState)
			{
				// Debug player states stay in memory and are not saved to player preferences.
				PlayerState.Instance.SaveGalleryData();
			}
		}
		
		// load next scene
		if (PlayerState.Instance.difficulty == Difficulty.NONE)
		{
			// play story first -> adjust apropriate initial difficulty
			Transition.Instance.FadeLoad("DifficultySetting", 0.75f, 0.75f, 0.0f);
		}
		else
		{
			// play story after done initial difficulty setting
			Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0.0f);
		}
	}

	// this ignorant FPS calculation, this system is a satirical of the exceedingly precise system developed by Valve in Steam -> Benchmark -> System Info
	private IEnumerator CheckFPS()
	{
		// Sums per-frame FPS values, 1 / Time.deltaTime, to average them at the end.
		float currentCumulative = 0.0f;
		int totalCounted = 0;
		float averageFPS = 0.0f;
		
		// measure average FPS
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / CHECK_FPS_DURATION))
		{
			if (isSkipPressed)
			{
				// A skip ends sampling early; if it happens before the first frame is counted,
				// totalCounted is 0, the average is NaN, the comparison below is false and quality
				// stays unchanged.
				break;
			}

			currentCumulative += (1.0f / Time.deltaTime);
			totalCounted++;
			
			yield return null;
		}

		// Example: frames of 0.04 seconds each give 25 FPS, which is below 30 and drops quality to
		// level 0.
		averageFPS = currentCumulative / totalCounted;

		// based on FPS, determine quality settings
		if (averageFPS < 30)
		{
			// Level 0 is the first entry in the project's quality list; SceneSetup then runs again
			// to reapply lighting, effects and field of view.
			QualitySettings.SetQualityLevel(0);

			// refresh after quality settings change
			SceneSetup();
		}
	}
}
