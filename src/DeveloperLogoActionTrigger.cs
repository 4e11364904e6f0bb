/*
 * Plays a scripted developer-logo intro and then moves on to the next scene. Awake builds every
 * object up front from Resources and keeps their transforms, animations and the logo material in
 * fields; most start inactive, transparent or with zero-scaled shadows. Start launches
 * TriggerEvent, which runs the character fall, the two plantsportation appearances, their break
 * and the logo fade-in one after another. Each step waits for the previous one to finish.
 * Throughout the steps, the ground shadows are moved and resized to match the objects above them.
 * At the end, the player's language decides which scene to fade into.
 */
using UnityEngine;
using System.Collections;

public class DeveloperLogoActionTrigger : MonoBehaviour
{
	private const float CAMERA_MAX_FIELD_OF_VIEW = 74.0f;
	private const float WAIT_DURATION = 1.5f;
	private const float LOGO_FADE_IN_DURATION = 1.5f;
	private GameObject backdropTalsazoLogo;
	private GameObject chocoretto;
	private Transform chocorettoTransform;
	private Animation chocorettoAnimation;
	private GameObject chocorettoShadow;
	private Transform chocorettoShadowTransform;
	private GameObject talsazoLogoBig;
	private Material talsazoLogoBigMaterial;
	private GameObject talsazoLogoBigShadow;
	private Transform talsazoLogoBigShadowTransform;
	private GameObject plantsportationTarget;
	private Animation plantsportationTargetAnimation;
	private GameObject plantsportationTargetShadow;
	private Transform plantsportationTargetShadowTransform;
	private GameObject plantsportationSource;
	private Animation plantsportationSourceAnimation;
	private GameObject plantsportationSourceShadow;
	private Transform plantsportationSourceShadowTransform;
	private Color tempColor;

	public void Awake ()
	{
		// scene setup
		SceneSetup ();

		// set backdrop
		GameObject tempPlane = (GameObject)Resources.Load ("Geometry/ModifiedPlane");
		// tempPlane is the loaded prefab used as a template: the backdrop and all four shadows are
		// separate instances of it.
		backdropTalsazoLogo = Instantiate (tempPlane);
		backdropTalsazoLogo.name = "BackdropTalsazoLogo";
		backdropTalsazoLogo.GetComponent<Renderer>().material = (Material)Resources.Load ("Opening/BackdropTalsazoLogo");
		Transform tempTransform = backdropTalsazoLogo.transform;
		// Parenting to the main camera makes the backdrop follow the view. At local depth 7 it
		// gets a full-stretch scale that MultiresolutionUtility computes from that depth and the
		// camera.
		tempTransform.parent = Camera.main.transform;
		tempTransform.localPosition = new Vector3 (0.0f, 0.0f, 7.0f);
		tempTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 270.0f);
		tempTransform.localScale = MultiresolutionUtility.CalculateScaleFullStretch (tempTransform.localPosition.z, Camera.main);

		// set Chocoretto
		chocoretto = (GameObject)Instantiate (Resources.Load ("Opening/Chocoretto"));
		chocoretto.name = "Chocoretto";
		tempTransform = chocoretto.transform;
		tempTransform.localPosition = new Vector3 (1.5f, 0.0f, 5.0f);
		tempTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);
		tempTransform.localScale = Vector3.one * 0.75f;
		// The loop leaves chocorettoTransform set to the last child visited. The fall and every
		// later step read that child's position to size and place the shadow.
		foreach (Transform transformIteration in tempTransform)
		{
			chocorettoTransform = transformIteration; // MAKE SURE THIS IS ONLY ONE CHILD
		}
		chocorettoAnimation = chocoretto.GetComponent <Animation>();
		chocorettoShadow = Instantiate (tempPlane);
		chocorettoShadow.name = "ChocorettoShadow";
		// Instantiating the shadow material gives each shadow its own copy instead of sharing the
		// loaded asset.
		chocorettoShadow.GetComponent<Renderer>().material = (Material)Instantiate (Resources.Load ("Effect/Shadow"));
		chocorettoShadowTransform = chocorettoShadow.transform;
		chocorettoShadowTransform.localPosition = new Vector3 (1.5f, -0.4f, 5.0f);
		chocorettoShadowTransform.localRotation = Quaternion.Euler (270.0f, 0.0f, 0.0f);
		// Shadows start at zero scale, so nothing shows until a coroutine grows them.
		chocorettoShadowTransform.localScale = Vector3.zero;
		
		// Chocoretto's big nature
		plantsportationTarget = (GameObject)Instantiate (Resources.Load ("Effect/Plantsportation"));
		plantsportationTarget.name = "PlantsportationTarget";
		tempTransform = plantsportationTarget.transform;
		tempTransform.localPosition = new Vector3 (-0.9f, -0.35f, 5.2f);
		tempTransform.localRotation = Quaternion.Euler (0.0f, 90.0f, 0.0f);
		tempTransform.localScale = Vector3.one * 1.0f;
		plantsportationTargetAnimation = plantsportationTarget.GetComponent <Animation>();
		// The target stays inactive until ShowPlantsportationTarget switches it on.
		plantsportationTarget.SetActive (false);
		plantsportationTargetShadow = Instantiate (tempPlane);
		plantsportationTargetShadow.name = "PlantsportationTargetShadow";
		plantsportationTargetShadow.GetComponent<Renderer>().material = (Material)Instantiate (Resources.Load ("Effect/Shadow"));
		plantsportationTargetShadowTransform = plantsportationTargetShadow.transform;
		// Parented to the target, this shadow keeps its offset of 0.11 below it wherever the
		// target sits.
		plantsportationTargetShadowTransform.parent = tempTransform;
		plantsportationTargetShadowTransform.localPosition = new Vector3 (0.0f, -0.11f, 0.0f);
		plantsportationTargetShadowTransform.localRotation = Quaternion.Euler (270.0f, 0.0f, 0.0f);
		plantsportationTargetShadowTransform.localScale = Vector3.zero;
		plantsportationTargetShadow.SetActive (false);
			
		// Ellie's small nature
		plantsportationSource = (GameObject)Instantiate (Resources.Load ("Effect/Plantsportation"));
		plantsportationSource.name = "PlantsportationSource";
		
		tempTransform = plantsportationSource.transform;
		tempTransform.localPosition = new Vector3 (1.8f, -0.28f, 5.2f);
		tempTransform.localRotation = Quaternion.identity;
		tempTransform.localScale = Vector3.one * 1.0f;
		plantsportationSourceAnimation = plantsportationSource.GetComponent <Animation>();
		plantsportationSource.SetActive (false);
		
		plantsportationSourceShadow = Instantiate (tempPlane);
		plantsportationSourceShadow.name = "PlantsportationSourceShadow";
		plantsportationSourceShadow.GetComponent<Renderer>().material = (Material)Instantiate (Resources.Load ("Effect/Shadow"));
		plantsportationSourceShadowTransform = plantsportationSourceShadow.transform;
		plantsportationSourceShadowTransform.parent = tempTransform;
		plantsportationSourceShadowTransform.localPosition = new Vector3 (0.0f, -0.17f, 0.0f);
		plantsportationSourceShadowTransform.localRotation = Quaternion.Euler (270.0f, 0.0f, 0.0f);
		plantsportationSourceShadowTransform.localScale = Vector3.zero;
		plantsportationSourceShadow.SetActive (false);
		
		// set logo
		talsazoLogoBig = (GameObject)Instantiate (Resources.Load ("Opening/TalsazoLogoBig"));
		talsazoLogoBig.name = "TalsazoLogoBig";
		tempTransform = talsazoLogoBig.transform;
		tempTransform.localPosition = new Vector3 (0.0f, 0.0f, 5.1f);
		tempTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);
		tempTransform.localScale = Vector3.one * 0.75f;
		// Reading Renderer.material gives this renderer its own material instance, so the alpha
		// changes affect only this logo.
		talsazoLogoBigMaterial = talsazoLogoBig.GetComponent<Renderer>().material;
		tempColor = talsazoLogoBigMaterial.color;
		// The logo starts fully transparent and hidden, then ShowTalsazoLogo fades its alpha up to
		// 1.
		tempColor.a = 0.0f;
		talsazoLogoBigMaterial.color = tempColor;
		talsazoLogoBig.SetActive (false);
		talsazoLogoBigShadow = Instantiate (tempPlane);
		talsazoLogoBigShadow.name = "TalsazoLogoBigShadow";
		talsazoLogoBigShadow.GetComponent<Renderer>().material = (Material)Instantiate (Resources.Load ("Effect/Shadow"));
		talsazoLogoBigShadowTransform = talsazoLogoBigShadow.transform;
		talsazoLogoBigShadowTransform.localPosition = new Vector3 (0.0f, -0.35f, 5.1f);
		talsazoLogoBigShadowTransform.localRotation = Quaternion.Euler (270.0f, 0.0f, 0.0f);
		talsazoLogoBigShadowTransform.localScale = Vector3.zero;
	}

	private void SceneSetup ()
	{
		// The camera's field of view comes from MultiresolutionUtility, given the 74-degree
		// maximum and the camera.
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView (CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
		Camera.main.renderingPath = RenderingPath.Forward;
	}

	public void Start ()
	{
		StartCoroutine (TriggerEvent ());
	}

	public void OnApplicationPause (bool isPause)
	{
		// Runs only on resume, when isPause is false.
		if (isPause == false)
		{
			ImmersiveModeAndroid.DisableNavUI ();
		}
	}

	private IEnumerator TriggerEvent ()
	{
		// Each yield return StartCoroutine waits for that step to finish, so the steps never
		// overlap. The total time is the 1.5-second wait plus each step's own length.
		yield return new WaitForSeconds (WAIT_DURATION);
		yield return StartCoroutine (ChocorettoFall ());
		yield return StartCoroutine (ShowPlantsportationTarget ());
		yield return StartCoroutine (ShowPlantsportationSource ());
		yield return StartCoroutine (PlantsportationBreak ());
		yield return StartCoroutine (ShowTalsazoLogo ());

		// Only ENGLISH goes to LanguageSetting; every other language goes straight to Cover.
		if (PlayerState.Instance.language == Language.ENGLISH)
		{
			Transition.Instance.FadeLoad ("LanguageSetting", 0.75f, 0.75f, 0.0f);
		}
		else
		{
			Transition.Instance.FadeLoad ("Cover", 0.75f, 0.75f, 0.0f);
		}
	}

	public void Update ()
	{
		// delete local saved data
		if (Input.GetKey (KeyCode.LeftShift) && Input.GetKey (KeyCode.RightShift))
		{
			// Holding both shift keys wipes all PlayerPrefs data. The check runs every frame, so
			// holding the keys repeats the delete and the log.
			PlayerPrefs.DeleteAll ();
			Debug.Log (" -- delete save data on local and cloud also achievements -- ");
		}
	}

	private IEnumerator ChocorettoFall ()
	{
		// chocoretto fall
		chocorettoAnimation.Play ("Action");
		// i grows by two thirds of each frame's deltaTime, so the loop lasts about 1.5 seconds.
		// The 0.01-second wait yields between passes.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f / 3.0f)
		{
			// The shadow shrinks as the child rises: scale is 1.6 minus y/12, so y = 6 gives 1.1
			// and y = 0 gives the full 1.6.
			chocorettoShadowTransform.localScale = Vector3.one * (1.6f - chocorettoTransform.localPosition.y / 12.0f);
			
			yield return new WaitForSeconds (0.01f);
		}
		// The loop can stop short of the final frame, so the scale is set to its resting 1.6.
		chocorettoShadowTransform.localScale = Vector3.one * 1.6f;
		
		// wait scene
		yield return new WaitForSeconds (1.8f);
	}

	private IEnumerator ShowPlantsportationTarget ()
	{
		plantsportationTarget.SetActive (true);
		plantsportationTargetAnimation.CrossFade ("Wrap", 0.1f);
		yield return new WaitForSeconds (0.1f);
		// The shadow appears 0.1 second after the Wrap cross-fade begins.
		plantsportationTargetShadow.SetActive (true);
		// At 2.5 times deltaTime, the growth takes about 0.4 seconds, easing out from 0 to 1.8.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f)
		{
			// The Chocoretto shadow has no parent, so its local position is a world position.
			// Copying the child's world x and z keeps it under the character, while y stays at
			// ground level, -0.4.
			chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
			plantsportationTargetShadowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (0.0f, 1.8f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
		// Sets the exact end values the loop may not have reached.
		plantsportationTargetShadowTransform.localScale = Vector3.one * 1.8f;
		yield return new WaitForSeconds (0.1f);
	}

	private IEnumerator ShowPlantsportationSource ()
	{
		plantsportationSource.SetActive (true);
		plantsportationSourceAnimation.CrossFade ("WrapBig", 0.1f);
		yield return new WaitForSeconds (0.1f);
		plantsportationSourceShadow.SetActive (true);
		// Same pattern as the target, but the shadow eases out to 2.8 over about 0.4 seconds.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.5f)
		{
			chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
			plantsportationSourceShadowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (0.0f, 2.8f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (0.2f);
	}

	private IEnumerator PlantsportationBreak ()
	{
		plantsportationTargetAnimation.CrossFade ("Break", 0.1f);
		plantsportationSourceAnimation.CrossFade ("BreakBig", 0.1f);
			
		// At 10 times deltaTime, both shadows shrink to zero in about 0.1 second, starting from
		// the 1.8 and 2.8 the show steps grew them to.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 10.0f)
		{
			chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
			plantsportationTargetShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic (1.8f, 0.0f, i);
			plantsportationSourceShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic (2.8f, 0.0f, i);
			yield return new WaitForSeconds (0.01f);
		}
			
		plantsportationTargetShadowTransform.localScale = Vector3.zero;
		// Both shadows are forced to zero and deactivated once the shrink ends.
		plantsportationTargetShadow.SetActive (false);
		
		plantsportationSourceShadowTransform.localScale = Vector3.zero;
		plantsportationSourceShadow.SetActive (false);
		
		// The next two loops only keep the Chocoretto shadow under the character, for about 0.15
		// and 1.8 seconds, while the break animations play.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 20.0f / 3.0f)
		{
			chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
			
			yield return new WaitForSeconds (0.01f);
		}
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 5.0f / 9.0f)
		{
			chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);

			yield return new WaitForSeconds (0.01f);
		}
		// One last placement after the loops, so the shadow matches the child's final position.
		chocorettoShadowTransform.localPosition = new Vector3 (chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
	}

	private IEnumerator ShowTalsazoLogo ()
	{
		// show logo
		talsazoLogoBig.SetActive (true);
		// Over about 1.5 seconds, the Chocoretto shadow eases from 1.6 to nothing while the logo's
		// shadow grows to 9.25 by 2.5 by 2.0, in step with the alpha.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f / 3.0f)
		{
			chocorettoShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic (1.6f, 0.0f, i);
			talsazoLogoBigShadowTransform.localScale = new Vector3 (Mathfx.EaseOutCubic (0.0f, 9.25f, i), Mathfx.EaseOutCubic (0.0f, 2.5f, i), Mathfx.EaseOutCubic (0.0f, 2.0f, i));
			// Color is a struct, so it is read, changed and written back. Changing the alpha on a
			// copy alone would not reach the material.
			tempColor = talsazoLogoBigMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (0.0f, 1.0f, i);
			talsazoLogoBigMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.01f);
		}
		// The end values are set exactly, then the finished logo is held for LOGO_FADE_IN_DURATION
		// seconds before TriggerEvent loads the next scene.
		chocorettoShadowTransform.localScale = Vector3.zero;
		talsazoLogoBigShadowTransform.localScale = new Vector3 (9.25f, 2.5f, 2.0f);
		tempColor = talsazoLogoBigMaterial.color;
		tempColor.a = 1.0f;
		talsazoLogoBigMaterial.color = tempColor;
		
		// wait scene
		yield return new WaitForSeconds (LOGO_FADE_IN_DURATION);
	}
}
