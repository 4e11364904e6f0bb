/*
 * Drives a scripted story scene on a clock. Awake sets up lighting and loads event times from a
 * config text. It also spawns the interface camera, hero expression, story interface and music,
 * and collects the wood blocks and decorations inside fixed x/z ranges. Each Update compares the
 * time since the first frame with the next subtitle time and the next event time, firing them in
 * order. Events switch hero expressions, queue animation clips, make the collected objects shake
 * and then sink and shrink, and finally load the menu. Skipping works only after the skip button
 * has been shown, and both the skip and the timeline's last event end in NextScene, which may
 * advance gallery progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class Story2ActionTrigger : MonoBehaviour {
	//CONST
	private const float BLOCK_SHAKE_DELTA_POSITION = 0.03f;
	private const float DECORATION_SHAKE_DELTA_POSITION = 0.04f;
	
	private const float BLOCK_SHAKE_DELTA_ROTATION = 2.5f;
	private const float DECORATION_SHAKE_DELTA_ROTATION = 1.5f;
	
	/// <summary>
	/// Each object shakes for a random time in this range and then falls for a random time in the
	/// fall range, so objects drop at slightly different moments.
	/// </summary>
	private const float MIN_SHAKE_DURATION = 8.0f;
	private const float MAX_SHAKE_DURATION = 9.0f;
	
	private const float MIN_FALL_DURATION = 0.4f;
	private const float MAX_FALL_DURATION = 0.6f;
	
	private const float CAMERA_MAX_FIELD_OF_VIEW = 36.0f;
	
	//EVENT
	private List<Transform> shatteringObjectTransform;
	
	//UI
	private Ray touchRay;
	private RaycastHit touchHit;
	private Camera cameraInterface;
	
	//EXPRESSION
	private HeroExpression heroExpression;
	
	//STORY
	private Story2Interface storyInterface;
	
	//MUSIC
	private Story2Music storyMusic;
	
	//ANIMATION
	private Animation heroAnimation;
	private Animation cameraAnimation;
	
	//TRIGGER
	private float[] eventTime;
	private float beginningTime;
	private int maxEventCounter;
	private int currentEventCounter;
	
	/// <summary>
	/// These flags drive the timeline state in Update; isEventDone and isEnableInput are also
	/// cleared or set by the skip path.
	/// </summary>
	private bool isBeginningTimeAssigned;
	private bool isEnableInput;
	private bool isSubtitleDone;
	private bool isEventDone;

	public void Awake() {
		SceneSetup();
		
		ReadEventTime();
		
		cameraAnimation = Camera.main.GetComponent<Animation>();
		
		//UI
		cameraInterface = ((GameObject) Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		// An orthographic size of half the screen height in pixels makes one world unit equal one
		// pixel on this camera.
		cameraInterface.orthographicSize = Screen.height * 0.5f;
		
		//EXPRESSION
		GameObject hero = GameObject.FindGameObjectWithTag("Hero");
		heroAnimation = hero.GetComponent<Animation>();
		heroExpression = new HeroExpression();
		heroExpression.CreateExpression(hero.transform);
		
		//STORY
		storyInterface = new Story2Interface();
		storyInterface.CreateInterface();
		
		//MUSIC
		storyMusic = new Story2Music();
		storyMusic.CreateMusic();
		
		//EVENT
		shatteringObjectTransform = new List<Transform>();
		// The collected list is filled only here; at the WHISPER event, every entry is animated by
		// its own Shatter coroutine and ends deactivated.
		GameObject[] woodBlock = GameObject.FindGameObjectsWithTag("WoodBlock");
		foreach ( GameObject block in woodBlock ) {
			// Blocks are kept only strictly inside 174 < x < 195 and 158 < z < 175 by local
			// position; objects exactly on a bound are left out.
			if ( block.transform.localPosition.x > 174 ) {
				if ( block.transform.localPosition.x < 195 ) {
					if ( block.transform.localPosition.z > 158 ) {
						if ( block.transform.localPosition.z < 175 ) {
							shatteringObjectTransform.Add(block.transform);
						}
					}
				}
			}
		}
		
		GameObject[] decoration = GameObject.FindGameObjectsWithTag("StageDecoration");
		foreach ( GameObject deco in decoration ) {
			// Decorations use their own exclusive ranges: 181 < x < 195 and 154 < z < 173.
			if ( deco.transform.localPosition.x > 181 ) {
				if ( deco.transform.localPosition.x < 195 ) {
					if ( deco.transform.localPosition.z > 154 ) {
						if ( deco.transform.localPosition.z < 173 ) {
							shatteringObjectTransform.Add(deco.transform);
						}
					}
				}
			}
		}
	}
	
	private void SceneSetup() {
		Camera.main.renderingPath = GraphicsState.Instance.renderingPath;
		
		Light globalLight = GameObject.FindGameObjectWithTag("GlobalLight").GetComponent<Light>();
		// With vertex-lit rendering, the global light is turned off and ambient light is set to
		// white; otherwise shadows reach the far clip plane, and light and shadow strength depend
		// on the main material's shader type.
		if ( GraphicsState.Instance.renderingPath == RenderingPath.VertexLit ) {
			globalLight.enabled = false;

			RenderSettings.ambientLight = Color.white;
		}
		else {
			QualitySettings.shadowDistance = Camera.main.farClipPlane;
			
			if ( ShaderManager.Instance.GetCurrentMainMaterialShaderType() == ShaderManager.Type.VERTEX_LIT ) {
				globalLight.intensity = 0.9f;
				globalLight.shadowStrength = 1.0f;
				globalLight.shadows = LightShadows.Soft;
			}
			else {
				globalLight.intensity = 0.3f;
				globalLight.shadowStrength = 0.3f;
				globalLight.shadows = LightShadows.Hard;
			}
		}
		GraphicsEffectManager.Instance.SetEffect(Camera.main);
		
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
	}
	
	private void ReadEventTime() {
		TextAsset eventTimeFile = (TextAsset) Resources.Load("Config/Story2EventConfig");
		StringReader eventTimeReader = new StringReader(eventTimeFile.text);
		
		// The first line gives the event count; each following line's first tab-separated token is
		// a time in seconds, parsed with the invariant culture so "." is the decimal mark under
		// any locale. For example, a count of 3 followed by lines starting 1.5, 4 and 10 gives
		// eventTime {1.5, 4, 10}.
		maxEventCounter = int.Parse(eventTimeReader.ReadLine());
		// Times are seconds since the first Update; an entry's index is its event number in
		// TriggerEvent.
		eventTime = new float[maxEventCounter];
		
		for ( int i = 0; i < maxEventCounter; ++i ) {
			eventTime[i] = float.Parse((new StringTokenizer(eventTimeReader.ReadLine(), "\t")).nextToken(), CultureInfo.InvariantCulture);
		}
	}

	public void Start() {
		StartCoroutine(ShowSkip());
	}
	
	public void OnApplicationPause(bool isPause) {
		if ( ! isPause ) {
			// ImmersiveModeAndroid.DisableNavUI is called only when the app resumes; pausing does
			// nothing here.
			ImmersiveModeAndroid.DisableNavUI();
		}
	}
	
	public void Update() {
		// The timeline advances every frame, even while input is off.
		TriggerCheckTime();
		
		if ( isEnableInput ) {
			HandleInput();
			
			// Escape or cancel on controller 0, or the Escape key, also skips, but only once input
			// is enabled.
			if ( ControlsManager.Instance.GetEscapeButtonDown(0) || ControlsManager.Instance.GetCancelButtonDown(0) || Input.GetKeyDown(KeyCode.Escape) ) {
				StartCoroutine(SkipAction());
			}
		}
	}
	
	private void HandleInput() {
		// Only the first touch that began this frame and hit any collider within 10 units is
		// checked; the loop stops there whether or not that collider is the skip button.
		foreach ( Touch touch in Input.touches ) {
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0.0f));
			if ( (touch.phase == TouchPhase.Began) && (Physics.Raycast(touchRay, out touchHit, 10.0f)) ) {
				if ( touchHit.collider.GetInstanceID() == storyInterface.GetSkipInstanceID() ) {
					StartCoroutine(SkipAction());
				}
				break;
			}
		}
	}
	
	private void TriggerCheckTime() {
		if ( ! isBeginningTimeAssigned ) {
			// The clock starts on the first Update, so time spent before the first frame is not
			// counted toward subtitle or event times.
			isBeginningTimeAssigned = true;
			
			beginningTime = Time.time;
		}
		
		if ( ! isSubtitleDone ) {
			// At most one subtitle advances per frame; NextSubtitle returning false marks the end.
			if ( Time.time - beginningTime > storyInterface.GetCurrentSubtitleTime() ) {
				if ( ! storyInterface.NextSubtitle() ) {
					isSubtitleDone = true;
				}
			}
		}
		
		if ( ! isEventDone ) {
			// At most one event fires per frame. With times {1.5, 4}, event 0 fires once past 1.5
			// s and the counter moves to 1; once past 4 s, event 1 fires and, being last, sets
			// isEventDone.
			if ( Time.time - beginningTime > eventTime[currentEventCounter] ) {
				TriggerEvent(currentEventCounter);
				if ( currentEventCounter + 1 < maxEventCounter ) {
					currentEventCounter += 1;
				}
				else {
					isEventDone = true;
				}
			}
		}
	}
	
	private void TriggerEvent(int currentEventCounter) {
		// The index is matched against Story2Event values, so the config's line order must follow
		// that enum's numbering; an index with no case does nothing.
		switch( currentEventCounter ) {
		case (int) Story2Event.BELL:
			// Clips Action1 to Action17 are queued on both the hero and the camera, so they play
			// in sequence side by side.
			for ( int actionCounter = 1; actionCounter <= 17; ++actionCounter ) {
				heroAnimation.PlayQueued("Action" + actionCounter);
				cameraAnimation.PlayQueued("Action" + actionCounter);
			}
			break;
			
		case (int) Story2Event.SHOCK:
			heroExpression.ChangeExpression(HeroFace.MEDIUM_PAIN);
			break;
			
		case (int) Story2Event.LOOK_BEHIND:
			heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
			break;
			
		case (int) Story2Event.FEAR:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
			
		case (int) Story2Event.ALERT:
			heroExpression.ChangeExpression(HeroFace.SERIOUS);
			break;
		
		case (int) Story2Event.CURIOUS:
			heroExpression.ChangeExpression(HeroFace.CONFUSED);
			break;
			
		case (int) Story2Event.DESPAIR:
			heroExpression.ChangeExpression(HeroFace.PITIFUL);
			break;
			
		case (int) Story2Event.WHISPER:
			heroExpression.ChangeExpression(HeroFace.LOOK_LEFT);
			
			// Each object gets its own coroutine, so all of them shake at once with independent
			// random durations.
			foreach ( Transform objectTransform in shatteringObjectTransform ) {
				StartCoroutine(Shatter(objectTransform));
			}
			break;
			
		case (int) Story2Event.CALL:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
		
		case (int) Story2Event.SCENE_END:
			NextScene();
			break;
		}
	}
	
	private IEnumerator Shatter(Transform objectTransform) {
		// The base pose is captured once, so every shake step offsets from the starting pose.
		// Decorations shake more in position (0.04 versus 0.03) but less in rotation (1.5 versus
		// 2.5 degrees).
		Vector3 objectPosition = objectTransform.localPosition;
		float deltaPosition = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_POSITION : BLOCK_SHAKE_DELTA_POSITION;
		Vector3 objectRotation = objectTransform.localRotation.eulerAngles;
		float deltaRotation = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_ROTATION : BLOCK_SHAKE_DELTA_ROTATION;
		
		float shakeDuration = UnityEngine.Random.Range(MIN_SHAKE_DURATION, MAX_SHAKE_DURATION);
		for ( float counter = 0.0f; counter < 1.0f; counter += Time.deltaTime * (1.0f / shakeDuration) ) {
			objectTransform.localPosition = new Vector3(UnityEngine.Random.Range(objectPosition.x - deltaPosition, objectPosition.x + deltaPosition),
														UnityEngine.Random.Range(objectPosition.y - deltaPosition, objectPosition.y + deltaPosition),
														UnityEngine.Random.Range(objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			yield return new WaitForSeconds(0.01f);
		}
		
		// The fall starts from the last shaken height, not the original one.
		float sourceHeight = objectTransform.localPosition.y;
		// Every object sinks 1.5 units whatever its tag.
		float targetHeight = sourceHeight - 1.5f;
		
		float fallDuration = UnityEngine.Random.Range(MIN_FALL_DURATION, MAX_FALL_DURATION);
		for ( float counter = 0.0f; counter < 1.0f; counter += Time.deltaTime * (1.0f / fallDuration) ) {
			objectTransform.localPosition = new Vector3(objectTransform.localPosition.x,
														Mathfx.EaseInCubic(sourceHeight, targetHeight, counter),
														objectTransform.localPosition.z);
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			// Scale shrinks linearly from 1 toward 0 as the counter goes from 0 to 1, so halfway
			// through the fall the object is at half size.
			objectTransform.localScale = Vector3.one * Mathfx.Linear(1.0f, 0.0f, counter);
			yield return new WaitForSeconds(0.01f);
		}
		
		// The object is turned off rather than left at a tiny scale.
		objectTransform.gameObject.SetActive(false);
	}
	
	private IEnumerator ShowSkip() {
		// Input stays off until the skip button's show animation has finished.
		yield return StartCoroutine(storyInterface.ShowSkip());
		
		isEnableInput = true;
	}
	
	private IEnumerator SkipAction() {
		// Input is turned off first so repeated taps or presses cannot start a second skip, and the
		// timeline stops so its last event cannot load the next scene too.
		isEnableInput = false;
		isEventDone = true;
		
		// The tap sound plays first, and the button's twitch animation runs to the end before the
		// music fade and scene load start.
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		
		yield return StartCoroutine(storyInterface.TwitchSkip());
		
		// The fade is started but not awaited, so it runs alongside the transition.
		StartCoroutine(storyMusic.FadeOut());
		
		NextScene();
	}
	
	private void NextScene() {	
		isEnableInput = false;
		// Gallery progress advances only when this story is exactly the next one to complete, so a
		// later replay does not raise the counter again; in debug player-state mode the new value
		// is kept in memory but not saved.
		if ( PlayerState.Instance.galleryCompleted == (int) GalleryData.STORY_2 ) {
			PlayerState.Instance.galleryCompleted ++;
			
			if ( ! GameState.Instance.isDebugPlayerState ) {	
				PlayerState.Instance.SaveGalleryData();
			}
		}
		
		Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0.0f);
	}
}
