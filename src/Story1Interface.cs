using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// A story's interface on the interface camera: the skip button in the upper right corner, hidden until
/// shown, and the subtitle line at the bottom. Subtitle N's text is the localized "Story1SubtitleN"; the
/// times come from Config/Story1SubtitleConfig (the event configs' format: a count line, then one line
/// per time, seconds, tab, a label). Each time but the last shows the next text; the last ends them.
/// </summary>
public class Story1Interface
{
	private const float FADE_IN_SPEED = 2.0f; // 1 / seconds

	private string story;
	private GameObject skip;
	private Material skipMaterial;
	private Vector3 skipScale;
	private int skipInstanceID;
	private GameObject subtitle;
	private TextMesh subtitleTextMesh;
	private float[] subtitleTime;
	private int currentSubtitleIndex;
	private Color tempColor;

	public Story1Interface() : this("Story1") {
	}

	/// <summary>
	/// Story names the texts ("StorySubtitleN") and the times (Config/StorySubtitleConfig).
	/// </summary>
	protected Story1Interface(string story) {
		this.story = story;
	}

	public void CreateInterface() {
		Camera cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface").GetComponent<Camera>();

		skip = CreateText("Skip", LocalizationManager.Instance.GetText("StorySkip"), cameraInterface, new Vector2(0.92f, 0.92f));
		skipScale = skip.transform.localScale;
		// The touch area is twice the text's size.
		BoxCollider skipBoxCollider = skip.AddComponent<BoxCollider>();
		skipBoxCollider.size = skipBoxCollider.size * 2.0f;
		skipInstanceID = skipBoxCollider.GetInstanceID();
		skipMaterial = skip.GetComponent<Renderer>().material;
		tempColor = skipMaterial.color;
		tempColor.a = 0.0f;
		skipMaterial.color = tempColor;
		skip.SetActive(false);

		subtitle = CreateText("Subtitle", "", cameraInterface, new Vector2(0.5f, 0.1f));
		subtitleTextMesh = subtitle.GetComponent<TextMesh>();
		subtitle.SetActive(false);

		ReadSubtitleTime();
	}

	private GameObject CreateText(string name, string text, Camera cameraInterface, Vector2 screenPercentage) {
		GameObject textObject = InterfaceUtility.CreateText(name, text);
		Transform textTransform = textObject.transform;
		textTransform.parent = cameraInterface.transform;
		textTransform.localPosition = MultiresolutionUtility.CalculatePosition(5.0f, screenPercentage, cameraInterface);
		textTransform.localRotation = Quaternion.identity;
		textTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		textObject.layer = 5;
		return textObject;
	}

	private void ReadSubtitleTime() {
		TextAsset subtitleConfig = (TextAsset)Resources.Load("Config/" + story + "SubtitleConfig");
		StringReader stringReader = new StringReader(subtitleConfig.text);
		subtitleTime = new float[int.Parse(stringReader.ReadLine())];
		for (int index = 0; index < subtitleTime.Length; index++) {
			subtitleTime[index] = float.Parse(new StringTokenizer(stringReader.ReadLine(), "\t").nextToken(), CultureInfo.InvariantCulture);
		}
	}

	public int GetSkipInstanceID() {
		return skipInstanceID;
	}

	/// <summary>
	/// Seconds from the story's start at which the next subtitle change is due.
	/// </summary>
	public float GetCurrentSubtitleTime() {
		return subtitleTime[currentSubtitleIndex];
	}

	/// <summary>
	/// Shows the next subtitle; at the last time hides the line and returns false: the list is used up.
	/// </summary>
	public bool NextSubtitle() {
		if (currentSubtitleIndex + 1 >= subtitleTime.Length) {
			subtitle.SetActive(false);
			return false;
		}
		currentSubtitleIndex++;
		subtitleTextMesh.text = LocalizationManager.Instance.GetText(story + "Subtitle" + currentSubtitleIndex);
		subtitle.SetActive(true);
		return true;
	}

	/// <summary>
	/// Fades the skip button in over 0.5 s.
	/// </summary>
	public IEnumerator ShowSkip() {
		skip.SetActive(true);
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * FADE_IN_SPEED) {
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			skipMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 1.0f;
		skipMaterial.color = tempColor;
	}

	/// <summary>
	/// The skip button shrinks to 85% and grows back, 0.08 s each way.
	/// </summary>
	public IEnumerator TwitchSkip() {
		return InterfaceUtility.Twitch(skip.transform, skipScale);
	}
}
