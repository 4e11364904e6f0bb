/*
 * Builds the first difficulty choice as children of the main camera and fades its groups in as
 * coroutines. CreateInterface must run before any fade, twitch or ID getter, because those read
 * the objects it makes. Every object starts inactive with alpha 0. Each FadeIn call activates its
 * group and raises the alpha of the whole group together. The getters return the instance ID of
 * each circle's BoxCollider, in easy, normal, hard order.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The first difficulty choice, on the main camera: an info line at the top, three circle buttons
/// (easy, normal, hard) in a row, and a note at the bottom. All start hidden and fade in one group at
/// a time.
/// </summary>
public class DifficultySettingInterface
{
	/// <summary>
	/// Alpha rises by deltaTime times this on each loop pass, so a fade lasts about half a second.
	/// </summary>
	private const float FADE_IN_SPEED = 2.0f; // 1 / seconds

	private Camera mainCamera;
	private GameObject difficultyInfo;
	private GameObject noteInfo;
	/// <summary>
	/// The circles in the Difficulty enum's order, from EASY.
	/// </summary>
	private GameObject[] circle = new GameObject[3];
	/// <summary>
	/// The labels are children of their circles, so they move and twitch with them.
	/// </summary>
	private GameObject[] circleLabel = new GameObject[3];
	/// <summary>
	/// These are the IDs of the added BoxCollider components, not of the circle GameObjects.
	/// </summary>
	private int[] circleInstanceID = new int[3];
	/// <summary>
	/// Kept because the labels divide by it and Twitch hands it on.
	/// </summary>
	private Vector3 circleScale;
	/// <summary>
	/// A scratch color that SetAlpha reuses, so that the alpha can be set on a copy of the material
	/// color.
	/// </summary>
	private Color tempColor;

	public void CreateInterface() {
		mainCamera = Camera.main;
		// The info sits at y 0.8 and the note at y 0.2. The circles below use the same 5.0f first
		// argument at y 0.5, between the two.
		difficultyInfo = CreateText("DifficultyInfo", LocalizationManager.Instance.GetText("DifficultySettingInfo"), mainCamera.transform, MultiresolutionUtility.CalculatePosition(5.0f, new Vector2(0.5f, 0.8f), mainCamera));
		noteInfo = CreateText("NoteInfo", LocalizationManager.Instance.GetText("DifficultySettingNote"), mainCamera.transform, MultiresolutionUtility.CalculatePosition(5.0f, new Vector2(0.5f, 0.2f), mainCamera));

		GameObject tempPlane = (GameObject)Resources.Load("Geometry/ModifiedPlane");
		circleScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.15f, 0.15f, 1.0f);
		string[] circleName = { "EasyCircle", "NormalCircle", "HardCircle" };
		// Index i is Difficulty minus one: for i = 0 the label reads
		// LocalizationKey.DIFFICULTY[1], the EASY key, which skips NONE.
		for (int i = 0; i < 3; i++) {
			circle[i] = Object.Instantiate(tempPlane);
			circle[i].name = circleName[i];
			circle[i].GetComponent<Renderer>().material = (Material)Resources.Load("DifficultySetting/DifficultyCircle");
			Transform circleTransform = circle[i].transform;
			circleTransform.parent = mainCamera.transform;
			// The x fraction is 0.25, 0.5 and 0.75 for i = 0, 1 and 2, so the three circles are
			// evenly spaced.
			circleTransform.localPosition = MultiresolutionUtility.CalculatePosition(5.0f, new Vector2(0.25f * (i + 1), 0.5f), mainCamera);
			circleTransform.localRotation = Quaternion.identity;
			circleTransform.localScale = circleScale;
			// Layer 5 is Unity's built-in UI layer.
			circle[i].layer = 5;
			circleInstanceID[i] = circle[i].AddComponent<BoxCollider>().GetInstanceID();
			// Hidden both ways: alpha 0 for the fade to start from, and inactive until
			// FadeInDifficultyButton.
			SetAlpha(circle[i], 0.0f);
			circle[i].SetActive(false);
			// The label sits just in front of its circle and keeps the size of the other texts.
			circleLabel[i] = CreateText(circleName[i] + "Text", LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[i + 1]), circleTransform, new Vector3(0.0f, 0.0f, -0.1f));
			// Dividing by the parent circle's scale cancels it. With a text scale of t and a
			// circle scale of c, the label ends up at c × t / c = t, the same as the info and note
			// texts.
			circleLabel[i].transform.localScale = new Vector3(circleLabel[i].transform.localScale.x / circleScale.x, circleLabel[i].transform.localScale.y / circleScale.y, 1.0f);
		}
	}

	/// <summary>
	/// A hidden, see-through text in the selected language's font.
	/// </summary>
	private GameObject CreateText(string name, string text, Transform parent, Vector3 localPosition) {
		GameObject textObject = InterfaceUtility.CreateText(name, text);
		Transform textTransform = textObject.transform;
		textTransform.parent = parent;
		textTransform.localPosition = localPosition;
		textTransform.localRotation = Quaternion.identity;
		// Every text gets the same width-based scale, which the circle labels then correct for
		// their parent.
		textTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		textObject.layer = 5;
		SetAlpha(textObject, 0.0f);
		textObject.SetActive(false);
		return textObject;
	}

	private void SetAlpha(GameObject target, float alpha) {
		// Renderer.material gives this object its own copy of the material, so fading one object
		// leaves the others that share the asset unchanged.
		Material material = target.GetComponent<Renderer>().material;
		tempColor = material.color;
		tempColor.a = alpha;
		material.color = tempColor;
	}

	private IEnumerator FadeIn(GameObject[] targets) {
		foreach (GameObject target in targets) {
			target.SetActive(true);
		}
		// Each pass waits at least one frame. At 60 fps i grows by about 0.033, so a fade takes
		// about 30 passes.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * FADE_IN_SPEED) {
			foreach (GameObject target in targets) {
				SetAlpha(target, Mathfx.Linear(0.0f, 1.0f, i));
			}
			yield return new WaitForSeconds(0.01f);
		}
		// The loop stops just short of 1, so full opacity is set here.
		foreach (GameObject target in targets) {
			SetAlpha(target, 1.0f);
		}
	}

	public IEnumerator FadeInDifficultyInfo() {
		return FadeIn(new GameObject[] { difficultyInfo });
	}

	public IEnumerator FadeInDifficultyButton() {
		return FadeIn(new GameObject[] { circle[0], circle[1], circle[2], circleLabel[0], circleLabel[1], circleLabel[2] });
	}

	public IEnumerator FadeInNoteInfo() {
		return FadeIn(new GameObject[] { noteInfo });
	}

	public int GetEasyCircleInstanceID() {
		return circleInstanceID[0];
	}

	public int GetNormalCircleInstanceID() {
		return circleInstanceID[1];
	}

	public int GetHardCircleInstanceID() {
		return circleInstanceID[2];
	}

	public IEnumerator TwitchEasyCircle() {
		return Twitch(0);
	}

	public IEnumerator TwitchNormalButton() {
		return Twitch(1);
	}

	public IEnumerator TwitchHardButton() {
		return Twitch(2);
	}

	/// <summary>
	/// Index 0, 1 or 2 picks the circle in easy, normal, hard order.
	/// </summary>
	private IEnumerator Twitch(int index) {
		return InterfaceUtility.Twitch(circle[index].transform, circleScale);
	}
}
