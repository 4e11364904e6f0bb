/*
 * Shows the gallery picture for the current stage, records it as completed, and then waits for a
 * tap or Escape before loading the following stage. Awake picks the image from
 * AssetLibrary.GALLERY and may raise galleryCompleted. TriggerEvent opens input after a 4-second
 * wait and the tap prompt. ContinueAction closes input and starts the fade.
 */
using UnityEngine;
using System.Collections;

public class GalleryShowActionTrigger : MonoBehaviour
{
	private const float WAIT_DURATION = 4.0f;
	private GameObject galleryShowImage;
	private GalleryShowInterface galleryShowInterface;
	private bool isEnableInput;

	public void Awake ()
	{
		// scene setup
		SceneSetup ();

		// create interface
		Camera.main.orthographicSize = Screen.height * 0.5f;
		galleryShowInterface = new GalleryShowInterface ();
		galleryShowInterface.CreateInterface ();

		// set gallery
		galleryShowImage = (GameObject)Instantiate (Resources.Load ("Geometry/ModifiedPlane"));
		galleryShowImage.name = "GalleryImage";
		// Integer division maps two stages to one picture: indexStage 4 and 5 both use GALLERY[2].
		galleryShowImage.GetComponent<Renderer>().material = (Material)Resources.Load (AssetLibrary.GALLERY[PlayerState.Instance.indexStage / 2]);
		Transform tempTransform = galleryShowImage.transform;
		tempTransform.parent = Camera.main.transform;
		tempTransform.localPosition = MultiresolutionUtility.CalculatePosition (0.2f, new Vector2 (0.5f, 0.5f), Camera.main);
		tempTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 270.0f);
		tempTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.575f, 0.575f, 1.0f);
		galleryShowImage.SetActive (true);

		// increase number of gallery completed
		if (PlayerState.Instance.galleryCompleted < Mathf.FloorToInt (PlayerState.Instance.indexStage / 2) + 1)
		{
			// The count rises only while it is below this picture's number, indexStage / 2 + 1. At
			// indexStage 4 it goes from 2 to 3, and a later visit leaves 3 as is. It rises by at
			// most one per visit.
			PlayerState.Instance.galleryCompleted ++;
			if (GameState.Instance.isDebugPlayerState == false)
			{
				// The new count is saved only outside debug player state.
				PlayerState.Instance.SaveGalleryData ();
			}
		}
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
		// touch detection
		foreach (Touch touchIteration in Input.touches)
		{
			if (touchIteration.phase == TouchPhase.Began)
			{
				ContinueAction ();
				break;
			}
		}

		// keyboard detection (Android Out Side Key Cancel -> Escape)
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ContinueAction ();
		}
	}
	
	private IEnumerator TriggerEvent ()
	{
		yield return new WaitForSeconds (WAIT_DURATION);
		yield return StartCoroutine (galleryShowInterface.ShowTapToContinue ());
		
		// enable input
		isEnableInput = true;
	}

	/// <summary>
	/// The next scene name is built from the stage index, so indexStage 4 loads Stage5.
	/// </summary>
	private void ContinueAction ()
	{
		// Closing input first stops touches or Escape in later frames from starting another load.
		isEnableInput = false;

		// play sound
		SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		// load next scene
		Transition.Instance.FadeLoad ("Stage" + (PlayerState.Instance.indexStage + 1), 0.75f, 0.75f, 0.0f);
	}
}
