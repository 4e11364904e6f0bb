using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the cover for a short hold with the saved language applied, then loads the first story
/// while its gallery item is still locked (the first start) and the menu otherwise.
/// </summary>
public class CoverActionTrigger : MonoBehaviour
{
	private const float CAMERA_MAX_FIELD_OF_VIEW = 74.0f;
	private const float WAIT_DURATION = 1.5f;

	public void Awake ()
	{
		// scene setup
		SceneSetup ();

		// The language may have been chosen a moment ago, after the texts were first read.
		LocalizationManager.Instance.SetLanguage (PlayerState.Instance.language);
	}

	private void SceneSetup ()
	{
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView (CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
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

	private IEnumerator TriggerEvent ()
	{
		yield return new WaitForSeconds (WAIT_DURATION);

		// The first gallery item unlocks when story 1 is first seen.
		if (PlayerState.Instance.galleryCompleted == (int)GalleryData.STORY_1)
		{
			Transition.Instance.FadeLoad ("Story1", 1.5f, 0.75f, 5.5f);
		}
		else
		{
			Transition.Instance.FadeLoad ("Menu", 0.75f, 0.75f, 0.0f);
		}
	}
}
