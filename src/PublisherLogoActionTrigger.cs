using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Opening scene: sets up display and graphics, starts sign-in, shows the logo, then after a fixed
/// wait makes sure the expansion data is present before loading the next scene.
/// </summary>
public class PublisherLogoActionTrigger : MonoBehaviour 
{
	private const float CAMERA_MAX_FIELD_OF_VIEW = 64.0f;

	private const float WAIT_DURATION = 3.5f;

	private GameObject publisherLogo;

	public void Awake()
	{
		SceneSetup();

		// Keeps the screen on during the wait and any expansion download, which has no touch input
		// to reset the sleep timer.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();

		// Recommended: Initialize the PlayGamesPlatform directly and
		// configure it
		PlayGamesPlatform.InitializeInstance(config);

		// Activates the Google Play Games platform
		PlayGamesPlatform.Activate();

		// need to disable nav buttons from the start otherwise the buttons bar will appear
		ImmersiveModeAndroid.DisableNavUI();

		// Sign-in result is ignored, so a failed or cancelled sign-in never blocks the opening
		// sequence.
		Social.localUser.Authenticate((bool success) => 
		{
			// do nothing
		});

		// load language data
		PlayerState.Instance.LoadLanguageData();

		// sound manager set back to normal state
		SoundManager.Instance.ResetState();

		// load publisher logo
		publisherLogo = GameObject.CreatePrimitive(PrimitiveType.Plane);
		publisherLogo.name = "PublisherLogo";
		// The logo is a generated plane; its look comes only from this material, so the resource
		// path must exist or the plane renders with no logo.
		publisherLogo.GetComponent<Renderer>().material = (Material)Resources.Load("Opening/GalleDexLogo");
		Transform publisherLogoTransform = publisherLogo.transform;
		// attach to main camera
		publisherLogoTransform.parent = Camera.main.transform;
		// local position is matched with camera's forward
		publisherLogoTransform.localPosition = new Vector3(0.0f, 0.0f, 8.0f);
		// local rotation is matched with camera
		publisherLogoTransform.localRotation = Quaternion.Euler(90.0f, 180.0f, 0.0f);
		// local scale with screen reference
		publisherLogoTransform.localScale = Vector3.one * 0.4f;
		// publisher logo renderer should be unaffected by shadows or other effects except fog
		publisherLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		publisherLogo.GetComponent<Renderer>().receiveShadows = false;
		// Probes are off as well, so the logo keeps the flat look of its material whatever
		// lighting the scene has.
		publisherLogo.GetComponent<Renderer>().useLightProbes = false;
		publisherLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
	}

	public void Start()
	{
		StartCoroutine(TriggerEvent());
	}

	public void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
			ImmersiveModeAndroid.DisableNavUI();
		}
	}

	/**
	 * Helper functions
	 */
	private IEnumerator TriggerEvent()
	{	
		// The logo stays on screen this long before the expansion check starts, even if the data
		// is already present.
		yield return new WaitForSeconds(WAIT_DURATION);

		StartCoroutine(LoadExpansionOBB());
	}

	private void SceneSetup()
	{
		// frame rate
		Application.targetFrameRate = 60;

		Debug.Log(" this system memory size - " + SystemInfo.systemMemorySize);
		Debug.Log(" this graphics memory size - " + SystemInfo.graphicsMemorySize);

		// update graphics setting
		GraphicsState.Instance.SetDefault();

		// camera field of view
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);

		// camera rendering path
		Camera.main.renderingPath = RenderingPath.Forward;
	}

	private IEnumerator LoadExpansionOBB()
	{
		string expansionPath = GooglePlayDownloader.GetExpansionFilePath();
		// No expansion path means the data can never be located, so the app exits rather than
		// continue without it.
		if (expansionPath == null)
		{
			Application.Quit();
		}
		else
		{
			string mainPath = GooglePlayDownloader.GetMainOBBPath(expansionPath);
			if (mainPath == null)
			{
				GooglePlayDownloader.FetchOBB();

				// Polls twice a second with no timeout; the scene stays on the logo until the main
				// expansion file appears.
				while (mainPath == null)
				{
					yield return new WaitForSeconds(0.5f);

					mainPath = GooglePlayDownloader.GetMainOBBPath(expansionPath);
				}
			}

			// load developer logo
			Transition.Instance.FadeLoad("DeveloperLogo", 0.75f, 0.75f, 0.0f);
		}
	}
}
