/*
 * Runs the difficulty-choice screen. It builds a DifficultySettingInterface, fades in its parts in
 * turn, and only then accepts touches. A touch on the easy, normal or hard circle plays a tap
 * sound and that circle's twitch. It then stores the difficulty in PlayerState and fades to the
 * Menu scene. isEnableInput is the shared gate: TriggerEvent opens it after the fades, and each
 * touch handler closes it.
 */
using UnityEngine;
using System.Collections;

public class DifficultySettingActionTrigger : MonoBehaviour
{
	private const float START_WAIT_DURATION = 2.0f;
	private const float WAIT_DURATION = 1.0f;
	private DifficultySettingInterface difficultySettingInterface;
	private Ray touchRay;
	private RaycastHit touchHit;
	private bool isEnableInput;

	public void Awake ()
	{
		// scene setup
		SceneSetup ();

		// create interface
		Camera.main.orthographicSize = Screen.height * 0.5f;
		// The interface is created after orthographicSize is set to half the screen height, which
		// makes one world unit span one screen pixel vertically.
		difficultySettingInterface = new DifficultySettingInterface ();
		difficultySettingInterface.CreateInterface ();
	}

	private void SceneSetup ()
	{
		Camera.main.renderingPath = RenderingPath.Forward;
	}

	public void Start ()
	{
		StartCoroutine (TriggerEvent ());
	}

	public void OnApplicationPause (bool isPause)
	{
		if (isPause == false)
		{
			ImmersiveModeAndroid.DisableNavUI ();
		}
	}

	public void Update ()
	{	
		if (isEnableInput == true)
		{
			HandleInput ();
		}
	}

	private void HandleInput ()
	{
		foreach (Touch touchIteration in Input.touches)
		{
			// Every touch gets a ray from its screen position, but only touches in their Began
			// phase are tested against colliders.
			touchRay = Camera.main.ScreenPointToRay (new Vector3 (touchIteration.position.x, touchIteration.position.y, 0.0f));
			
			// collision detection
			if (touchIteration.phase == TouchPhase.Began && Physics.Raycast (touchRay, out touchHit, 10f))
			{
				// Hit colliders are matched by instance ID against the interface's three circles;
				// a hit on any other collider does nothing.
				if (touchHit.collider.GetInstanceID () == difficultySettingInterface.GetEasyCircleInstanceID ())
				{
					StartCoroutine (TouchEasy ());
				}
				else if (touchHit.collider.GetInstanceID () == difficultySettingInterface.GetNormalCircleInstanceID ())
				{
					StartCoroutine (TouchNormal ());
				}
				else if (touchHit.collider.GetInstanceID () == difficultySettingInterface.GetHardCircleInstanceID ())
				{
					StartCoroutine (TouchHard ());
				}
				// The loop stops at the first began touch whose ray hits any collider within 10
				// units, so one frame triggers at most one choice.
				break;
			}
		}
	}
	
	private IEnumerator TriggerEvent ()
	{
		// Input stays closed through the 2-second wait and all three fades, which add up to at
		// least 4 seconds.
		yield return new WaitForSeconds (START_WAIT_DURATION);
		yield return StartCoroutine (difficultySettingInterface.FadeInDifficultyInfo ());
		yield return new WaitForSeconds (WAIT_DURATION);
		yield return StartCoroutine (difficultySettingInterface.FadeInDifficultyButton ());
		yield return new WaitForSeconds (WAIT_DURATION);
		yield return StartCoroutine (difficultySettingInterface.FadeInNoteInfo ());
		
		// enable input
		isEnableInput = true;
	}

	/// <summary>
	/// StartCoroutine runs this body up to its first yield at once, so input is closed in the same
	/// frame as the touch. It is never reopened, because the scene changes afterwards.
	/// </summary>
	private IEnumerator TouchEasy ()
	{
		isEnableInput = false; // to prevent an accidental double-tap
		
		SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine (difficultySettingInterface.TwitchEasyCircle ());
		
		// update player's state
		PlayerState.Instance.difficulty = Difficulty.EASY;
		
		// next scene
		NextScene ();
	}

	private IEnumerator TouchNormal ()
	{
		isEnableInput = false; // to prevent an accidental double-tap
		
		SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine (difficultySettingInterface.TwitchNormalButton ());
		
		// update player's state
		PlayerState.Instance.difficulty = Difficulty.NORMAL;
		
		// next scene
		NextScene ();
	}

	private IEnumerator TouchHard ()
	{
		isEnableInput = false; // to prevent an accidental double-tap
		
		SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine (difficultySettingInterface.TwitchHardButton ());
		
		// update player's state
		PlayerState.Instance.difficulty = Difficulty.HARD;
		
		// next scene
		NextScene ();
	}

	private void NextScene ()
	{
		// save player's state
		if (GameState.Instance.isDebugPlayerState == false)
		{
			// Saving and analytics run only when isDebugPlayerState is false; the Menu load below
			// runs either way.
			PlayerState.Instance.SaveDifficultyData ();
			// The first choice is reported to analytics here; a later pass through this scene keeps it.
			if (AnalyticsState.Instance.firstSelectedDifficulty == Difficulty.NONE)
			{
				AnalyticsState.Instance.firstSelectedDifficulty = PlayerState.Instance.difficulty;
				AnalyticsState.Instance.SaveFirstSelectedDifficultyData ();
			}
		}

		// load next scene
		Transition.Instance.FadeLoad ("Menu", 0.75f, 0.75f, 0.0f);
	}
}
