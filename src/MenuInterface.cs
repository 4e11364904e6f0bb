using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's screens: title, stage selection, help, options, gallery and credits. Each screen is a
/// group of text buttons and planes that starts hidden and fades in and out as a whole. The buttons
/// that the menu tests through the main camera sit on it; the corner logos, the help pages, the gallery
/// and the black layer behind the options popups sit on the interface camera. The selection, the help
/// pages and the gallery are rows that follow a swipe and snap to an item on release.
/// </summary>
public class MenuInterface
{
	private const float FADE_SPEED = 2.0f; // 1 / seconds
	private const float ALIGN_SPEED = 4.0f; // 1 / seconds
	private const float TEXT_SCALE = 0.0035f; // share of the screen width, as the options popup's choices
	private const float COLLIDER_GROWTH = 1.5f;
	/// <summary>
	/// Depths in front of the cameras. The gallery sits 1 in front of the interface camera, because a
	/// gallery image is opened by a ray of 1 unit from that camera.
	/// </summary>
	private const float MAIN_DEPTH = 10.0f;
	private const float INTERFACE_DEPTH = 5.0f;
	private const float GALLERY_DEPTH = 1.0f;
	private const float BLACK_LAYER_DEPTH = 9.5f;
	/// <summary>
	/// Distance between the items of each row, as a share of the screen width.
	/// </summary>
	private const float SELECTION_SPACING = 0.4f;
	private const float HELP_SPACING = 1.0f;
	private const float GALLERY_SPACING = 0.5f;

	/// <summary>
	/// A row of items under one root that moves sideways. The offset is in screen widths; the row rests
	/// on item index when the offset is -index * spacing.
	/// </summary>
	private class SwipeRow
	{
		public Transform root;
		public List<GameObject> item = new List<GameObject>();
		public float spacing;
		public float screenWidth; // world width of the screen at the row's depth
		public float offset, startOffset;
		public int index;

		public void SetOffset(float newOffset) {
			offset = newOffset;
			root.localPosition = new Vector3(offset * screenWidth, 0.0f, 0.0f);
		}
	}

	private Camera mainCamera;
	private Camera cameraInterface;
	private Dictionary<string, GameObject> button = new Dictionary<string, GameObject>();
	private List<GameObject> titleObject = new List<GameObject>();
	private List<GameObject> selectionObject = new List<GameObject>();
	private List<GameObject> helpObject = new List<GameObject>();
	private List<GameObject> optionsObject = new List<GameObject>();
	private List<GameObject> galleryObject = new List<GameObject>();
	private List<GameObject> creditsObject = new List<GameObject>();
	private List<GameObject> blackLayerObject = new List<GameObject>();
	private SwipeRow selectionRow = new SwipeRow();
	private SwipeRow helpRow = new SwipeRow();
	private SwipeRow galleryRow = new SwipeRow();
	private Vector2 startSwipe;
	private bool isSwipeAligned = true;
	/// <summary>
	/// Counts swipe starts and aligns, so that an align still running stops when a newer one begins.
	/// </summary>
	private int alignCount;
	private Color tempColor;

	/// <summary>
	/// Builds every screen hidden. Reads the language, StageSetting and GallerySetting, so those are
	/// loaded first.
	/// </summary>
	public void CreateInterface() {
		mainCamera = Camera.main;
		cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface").GetComponent<Camera>();

		// Title
		CreateButton("SinglePlayer", "MenuSinglePlayer", 0.5f, 0.6f, titleObject);
		CreateButton("Help", "MenuHelp", 0.5f, 0.5f, titleObject);
		CreateButton("Options", "MenuOptions", 0.5f, 0.4f, titleObject);
		CreateButton("Gallery", "MenuGallery", 0.5f, 0.3f, titleObject);
		CreateButton("Credits", "MenuCredits", 0.5f, 0.2f, titleObject);
		CreatePlaneButton("AchievementsLogo", "Menu/AchievementsLogo", cameraInterface, INTERFACE_DEPTH, new Vector2(0.06f, 0.88f), 0.06f, titleObject);
		CreatePlaneButton("LeaderboardLogo", "Menu/LeaderboardLogo", cameraInterface, INTERFACE_DEPTH, new Vector2(0.94f, 0.88f), 0.06f, titleObject);

		// Selection: one plane a stage with its number and name, locked past the stages completed
		CreateRow(selectionRow, "SelectionRow", mainCamera, MAIN_DEPTH, SELECTION_SPACING, selectionObject);
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			bool isLocked = i > PlayerState.Instance.stageCompleted;
			Vector2 screenPosition = new Vector2(0.5f + i * SELECTION_SPACING, 0.5f);
			selectionRow.item.Add(CreatePlane("MapStage" + (i + 1), isLocked ? "Menu/MapStageLocked" : "Menu/MapStage", mainCamera, MAIN_DEPTH, screenPosition, 0.3f, selectionRow.root));
			selectionRow.item[i].AddComponent<BoxCollider>();
			GameObject label = CreateText("MapStage" + (i + 1) + "Text", string.Format(LocalizationManager.Instance.GetText("Stage"), i + 1) + "\n" + StageSetting.Instance.stageName[i], mainCamera, MAIN_DEPTH - 0.1f, screenPosition, selectionRow.root);
			label.GetComponent<TextMesh>().color = isLocked ? new Color(0.5f, 0.5f, 0.5f) : Color.white;
		}
		CreateButton("BackSelection", "MenuBack", 0.1f, 0.1f, selectionObject);

		// Help: a page a help part, over the stages in order
		CreateRow(helpRow, "HelpRow", cameraInterface, INTERFACE_DEPTH, HELP_SPACING, helpObject);
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			for (int part = 0; StageSetting.Instance.helpData[i] != null && part < StageSetting.Instance.helpData[i].GetPartCount(); part++) {
				float x = 0.5f + helpRow.item.Count * HELP_SPACING;
				string pageName = "HelpPage" + (helpRow.item.Count + 1);
				helpRow.item.Add(CreatePlane(pageName, AssetLibrary.HELP[i][part], cameraInterface, INTERFACE_DEPTH, new Vector2(x, 0.55f), 0.4f, helpRow.root));
				CreateText(pageName + "Title", StageSetting.Instance.helpData[i].GetHelpTitle(part), cameraInterface, INTERFACE_DEPTH, new Vector2(x, 0.85f), helpRow.root);
				CreateText(pageName + "Info", StageSetting.Instance.helpData[i].GetHelpInfo(part), cameraInterface, INTERFACE_DEPTH, new Vector2(x, 0.22f), helpRow.root);
			}
		}
		CreateButton("BackHelp", "MenuBack", cameraInterface, INTERFACE_DEPTH, new Vector2(0.1f, 0.1f), helpObject);

		// Options
		CreateButton("Music", "OptionsMusic", 0.5f, 0.7f, optionsObject);
		CreateButton("Sound", "OptionsSound", 0.5f, 0.6f, optionsObject);
		CreateButton("Difficulty", "OptionsDifficulty", 0.5f, 0.5f, optionsObject);
		CreateButton("Controls", "OptionsControls", 0.5f, 0.4f, optionsObject);
		CreateButton("Language", "OptionsLanguage", 0.5f, 0.3f, optionsObject);
		CreateButton("BackOptions", "MenuBack", 0.1f, 0.1f, optionsObject);

		// Gallery: the items unlocked so far, each its artwork and name
		CreateRow(galleryRow, "GalleryRow", cameraInterface, GALLERY_DEPTH, GALLERY_SPACING, galleryObject);
		for (int i = 0; i < Mathf.Min(PlayerState.Instance.galleryCompleted, GallerySetting.Instance.galleryCount); i++) {
			Vector2 screenPosition = new Vector2(0.5f + i * GALLERY_SPACING, 0.55f);
			galleryRow.item.Add(CreatePlane("GalleryImage" + (i + 1), AssetLibrary.GALLERY[i], cameraInterface, GALLERY_DEPTH, screenPosition, 0.4f, galleryRow.root));
			// Only the stories open from the gallery; a stage's artwork is only shown.
			if (i == (int)GalleryData.STORY_1 || i == (int)GalleryData.STORY_2) {
				galleryRow.item[i].AddComponent<BoxCollider>();
			}
			CreateText("GalleryImage" + (i + 1) + "Text", GallerySetting.Instance.galleryName[i], cameraInterface, GALLERY_DEPTH, new Vector2(screenPosition.x, 0.2f), galleryRow.root);
		}
		CreateButton("BackGallery", "MenuBack", cameraInterface, GALLERY_DEPTH, new Vector2(0.1f, 0.1f), galleryObject);

		// Credits
		CreateButton("LikeUs", "MenuLikeUs", 0.5f, 0.75f, creditsObject);
		CreateButton("WatchUs", "MenuWatchUs", 0.5f, 0.65f, creditsObject);
		CreateButton("FollowUs", "MenuFollowUs", 0.5f, 0.55f, creditsObject);
		CreateButton("RateUs", "MenuRateUs", 0.5f, 0.45f, creditsObject);
		CreateButton("MailUs", "MenuMailUs", 0.5f, 0.35f, creditsObject);
		CreatePlaneButton("TalsazoLogoSmall", "Menu/TalsazoLogoSmall", mainCamera, MAIN_DEPTH, new Vector2(0.35f, 0.2f), 0.1f, creditsObject);
		CreatePlaneButton("IxnoRexLogo", "Menu/IxnoRexLogo", mainCamera, MAIN_DEPTH, new Vector2(0.65f, 0.2f), 0.1f, creditsObject);
		CreateButton("BackCredits", "MenuBack", 0.1f, 0.1f, creditsObject);

		// Black layer, behind the options popups
		GameObject blackLayer = CreatePlane("MenuBlackLayer", "Effect/BlackLayer", cameraInterface, BLACK_LAYER_DEPTH, new Vector2(0.5f, 0.5f), 1.0f, cameraInterface.transform);
		blackLayer.transform.localScale = new Vector3(Screen.width, Screen.height, 1.0f) * PixelSize(cameraInterface, BLACK_LAYER_DEPTH);
		blackLayerObject.Add(blackLayer);

		foreach (List<GameObject> screen in new List<GameObject>[] { titleObject, selectionObject, helpObject, optionsObject, galleryObject, creditsObject, blackLayerObject }) {
			foreach (GameObject screenObject in screen) {
				SetAlpha(screenObject, 0.0f);
				screenObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// World units that a screen pixel spans at a depth in front of the camera (1 on the interface
	/// camera).
	/// </summary>
	private float PixelSize(Camera camera, float depth) {
		return (MultiresolutionUtility.CalculatePosition(depth, new Vector2(1.0f, 0.5f), camera).x - MultiresolutionUtility.CalculatePosition(depth, new Vector2(0.0f, 0.5f), camera).x) / Screen.width;
	}

	private void CreateRow(SwipeRow row, string name, Camera camera, float depth, float spacing, List<GameObject> screen) {
		row.root = new GameObject(name).transform;
		row.root.parent = camera.transform;
		row.root.localPosition = Vector3.zero;
		row.root.localRotation = Quaternion.identity;
		row.root.localScale = Vector3.one;
		row.root.gameObject.layer = 5;
		row.spacing = spacing;
		row.screenWidth = Screen.width * PixelSize(camera, depth);
		screen.Add(row.root.gameObject);
	}

	/// <summary>
	/// A hidden text in the selected language's font, at a screen point and depth of the camera.
	/// </summary>
	private GameObject CreateText(string name, string text, Camera camera, float depth, Vector2 screenPosition, Transform parent) {
		GameObject textObject = InterfaceUtility.CreateText(name, text);
		textObject.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		textObject.GetComponent<Renderer>().receiveShadows = false;
		Place(textObject, parent, MultiresolutionUtility.CalculatePosition(depth, screenPosition, camera), Vector3.one * Screen.width * TEXT_SCALE * PixelSize(camera, depth));
		return textObject;
	}

	/// <summary>
	/// A square plane with a material, its side a share of the screen width.
	/// </summary>
	private GameObject CreatePlane(string name, string materialPath, Camera camera, float depth, Vector2 screenPosition, float width, Transform parent) {
		GameObject plane = (GameObject)Object.Instantiate(Resources.Load("Geometry/ModifiedPlane"));
		plane.name = name;
		plane.GetComponent<Renderer>().material = (Material)Resources.Load(materialPath);
		plane.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		plane.GetComponent<Renderer>().receiveShadows = false;
		Place(plane, parent, MultiresolutionUtility.CalculatePosition(depth, screenPosition, camera), Vector3.one * Screen.width * width * PixelSize(camera, depth));
		return plane;
	}

	private void Place(GameObject target, Transform parent, Vector3 localPosition, Vector3 scale) {
		Transform targetTransform = target.transform;
		targetTransform.parent = parent;
		targetTransform.localPosition = localPosition;
		targetTransform.localRotation = Quaternion.identity;
		targetTransform.localScale = new Vector3(scale.x, scale.y, 1.0f);
		target.layer = 5;
	}

	/// <summary>
	/// A text button on the main camera.
	/// </summary>
	private void CreateButton(string name, string textKey, float x, float y, List<GameObject> screen) {
		CreateButton(name, textKey, mainCamera, MAIN_DEPTH, new Vector2(x, y), screen);
	}

	/// <summary>
	/// A text button; its collider is half as large again as its text, so a touch near it counts.
	/// </summary>
	private void CreateButton(string name, string textKey, Camera camera, float depth, Vector2 screenPosition, List<GameObject> screen) {
		GameObject textButton = CreateText(name, LocalizationManager.Instance.GetText(textKey), camera, depth, screenPosition, camera.transform);
		BoxCollider textButtonCollider = textButton.AddComponent<BoxCollider>();
		textButtonCollider.isTrigger = true;
		textButtonCollider.size = textButtonCollider.size * COLLIDER_GROWTH;
		button[name] = textButton;
		screen.Add(textButton);
	}

	private void CreatePlaneButton(string name, string materialPath, Camera camera, float depth, Vector2 screenPosition, float width, List<GameObject> screen) {
		GameObject planeButton = CreatePlane(name, materialPath, camera, depth, screenPosition, width, camera.transform);
		planeButton.AddComponent<BoxCollider>().isTrigger = true;
		button[name] = planeButton;
		screen.Add(planeButton);
	}

	private void SetAlpha(GameObject target, float alpha) {
		foreach (Renderer targetRenderer in target.GetComponentsInChildren<Renderer>()) {
			tempColor = targetRenderer.material.color;
			tempColor.a = alpha;
			targetRenderer.material.color = tempColor;
		}
	}

	/// <summary>
	/// Fades a screen in over 0.5 s (shown first) or out (hidden after).
	/// </summary>
	private IEnumerator Fade(List<GameObject> screen, bool isFadeIn) {
		foreach (GameObject screenObject in screen) {
			if (isFadeIn) {
				screenObject.SetActive(true);
			}
		}
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * FADE_SPEED) {
			foreach (GameObject screenObject in screen) {
				SetAlpha(screenObject, isFadeIn ? Mathfx.Linear(0.0f, 1.0f, i) : Mathfx.Linear(1.0f, 0.0f, i));
			}
			yield return new WaitForSeconds(0.01f);
		}
		foreach (GameObject screenObject in screen) {
			SetAlpha(screenObject, isFadeIn ? 1.0f : 0.0f);
			screenObject.SetActive(isFadeIn);
		}
	}

	public IEnumerator FadeInTitle() {
		return Fade(titleObject, true);
	}

	public IEnumerator FadeOutTitle() {
		return Fade(titleObject, false);
	}

	public IEnumerator FadeInSelection() {
		return Fade(selectionObject, true);
	}

	public IEnumerator FadeOutSelection() {
		return Fade(selectionObject, false);
	}

	public IEnumerator FadeInHelp() {
		return Fade(helpObject, true);
	}

	public IEnumerator FadeOutHelp() {
		return Fade(helpObject, false);
	}

	public IEnumerator FadeInOptions() {
		return Fade(optionsObject, true);
	}

	public IEnumerator FadeOutOptions() {
		return Fade(optionsObject, false);
	}

	public IEnumerator FadeInGallery() {
		return Fade(galleryObject, true);
	}

	public IEnumerator FadeOutGallery() {
		return Fade(galleryObject, false);
	}

	public IEnumerator FadeInCredits() {
		return Fade(creditsObject, true);
	}

	public IEnumerator FadeOutCredits() {
		return Fade(creditsObject, false);
	}

	public IEnumerator ShowBlackLayer() {
		return Fade(blackLayerObject, true);
	}

	public IEnumerator HideBlackLayer() {
		return Fade(blackLayerObject, false);
	}

	/// <summary>
	/// The button shrinks to 85% and grows back, 0.08 s each way.
	/// </summary>
	private IEnumerator Twitch(string name) {
		Transform pressedTransform = button[name].transform;
		return InterfaceUtility.Twitch(pressedTransform, pressedTransform.localScale);
	}

	public IEnumerator TwitchSinglePlayer() {
		return Twitch("SinglePlayer");
	}

	public IEnumerator TwitchHelp() {
		return Twitch("Help");
	}

	public IEnumerator TwitchOptions() {
		return Twitch("Options");
	}

	public IEnumerator TwitchGallery() {
		return Twitch("Gallery");
	}

	public IEnumerator TwitchCredits() {
		return Twitch("Credits");
	}

	public IEnumerator TwitchAchievements() {
		return Twitch("AchievementsLogo");
	}

	public IEnumerator TwitchLeaderboard() {
		return Twitch("LeaderboardLogo");
	}

	public IEnumerator TwitchBackSelection() {
		return Twitch("BackSelection");
	}

	public IEnumerator TwitchBackHelp() {
		return Twitch("BackHelp");
	}

	public IEnumerator TwitchBackOptions() {
		return Twitch("BackOptions");
	}

	public IEnumerator TwitchBackGallery() {
		return Twitch("BackGallery");
	}

	public IEnumerator TwitchBackCredits() {
		return Twitch("BackCredits");
	}

	public IEnumerator TwitchMusic() {
		return Twitch("Music");
	}

	public IEnumerator TwitchSound() {
		return Twitch("Sound");
	}

	public IEnumerator TwitchDifficulty() {
		return Twitch("Difficulty");
	}

	public IEnumerator TwitchControls() {
		return Twitch("Controls");
	}

	public IEnumerator TwitchLanguage() {
		return Twitch("Language");
	}

	public IEnumerator TwitchRateUs() {
		return Twitch("RateUs");
	}

	public IEnumerator TwitchWatchUs() {
		return Twitch("WatchUs");
	}

	public IEnumerator TwitchFollowUs() {
		return Twitch("FollowUs");
	}

	public IEnumerator TwitchLikeUs() {
		return Twitch("LikeUs");
	}

	public IEnumerator TwitchMailUs() {
		return Twitch("MailUs");
	}

	public IEnumerator TwitchTalsazoLogoSmall() {
		return Twitch("TalsazoLogoSmall");
	}

	public IEnumerator TwitchIxnoRexLogo() {
		return Twitch("IxnoRexLogo");
	}

	/// <summary>
	/// The instance IDs are the colliders', which the menu compares with the collider a ray hits.
	/// </summary>
	private int GetInstanceID(string name) {
		return button[name].GetComponent<BoxCollider>().GetInstanceID();
	}

	public int GetSinglePlayerInstanceID() {
		return GetInstanceID("SinglePlayer");
	}

	public int GetHelpInstanceID() {
		return GetInstanceID("Help");
	}

	public int GetOptionsInstanceID() {
		return GetInstanceID("Options");
	}

	public int GetGalleryInstanceID() {
		return GetInstanceID("Gallery");
	}

	public int GetCreditsInstanceID() {
		return GetInstanceID("Credits");
	}

	public int GetAchievementsLogoInstanceID() {
		return GetInstanceID("AchievementsLogo");
	}

	public int GetLeaderboardLogoInstanceID() {
		return GetInstanceID("LeaderboardLogo");
	}

	public int GetBackSelectionInstanceID() {
		return GetInstanceID("BackSelection");
	}

	public int GetBackHelpInstanceID() {
		return GetInstanceID("BackHelp");
	}

	public int GetBackOptionsInstanceID() {
		return GetInstanceID("BackOptions");
	}

	public int GetBackGalleryInstanceID() {
		return GetInstanceID("BackGallery");
	}

	public int GetBackCreditsInstanceID() {
		return GetInstanceID("BackCredits");
	}

	public int GetMusicInstanceID() {
		return GetInstanceID("Music");
	}

	public int GetSoundInstanceID() {
		return GetInstanceID("Sound");
	}

	public int GetDifficultyInstanceID() {
		return GetInstanceID("Difficulty");
	}

	public int GetControlsInstanceID() {
		return GetInstanceID("Controls");
	}

	public int GetLanguageInstanceID() {
		return GetInstanceID("Language");
	}

	public int GetLikeUsInstanceID() {
		return GetInstanceID("LikeUs");
	}

	public int GetWatchUsInstanceID() {
		return GetInstanceID("WatchUs");
	}

	public int GetFollowUsInstanceID() {
		return GetInstanceID("FollowUs");
	}

	public int GetRateUsInstanceID() {
		return GetInstanceID("RateUs");
	}

	public int GetMailUsInstanceID() {
		return GetInstanceID("MailUs");
	}

	public int GetTalsazoLogoSmallInstanceID() {
		return GetInstanceID("TalsazoLogoSmall");
	}

	public int GetIxnoRexLogoInstanceID() {
		return GetInstanceID("IxnoRexLogo");
	}

	/// <summary>
	/// 0, which no collider has, for an index past the row.
	/// </summary>
	public int GetMapStageInstanceID(int index) {
		return index < selectionRow.item.Count ? selectionRow.item[index].GetComponent<BoxCollider>().GetInstanceID() : 0;
	}

	public int GetGalleryImageInstanceID(int index) {
		BoxCollider galleryImageCollider = index < galleryRow.item.Count ? galleryRow.item[index].GetComponent<BoxCollider>() : null;
		return galleryImageCollider != null ? galleryImageCollider.GetInstanceID() : 0;
	}

	/// <summary>
	/// True while the row that was swiped last rests on an item.
	/// </summary>
	public bool IsSwipeAligned() {
		return isSwipeAligned;
	}

	public int GetCurrentSelectionAlignIndex() {
		return selectionRow.index;
	}

	public int GetCurrentGalleryAlignIndex() {
		return galleryRow.index;
	}

	/// <summary>
	/// Where a touch starts; the rows are dragged relative to it, and any align still running stops.
	/// </summary>
	public void SetStartSwipe(Vector2 position) {
		startSwipe = position;
		alignCount++;
		foreach (SwipeRow row in new SwipeRow[] { selectionRow, helpRow, galleryRow }) {
			row.startOffset = row.offset;
		}
	}

	public void SwipeSelection(Vector2 position) {
		Swipe(selectionRow, position);
	}

	public void SwipeHelp(Vector2 position) {
		Swipe(helpRow, position);
	}

	public void SwipeGallery(Vector2 position) {
		Swipe(galleryRow, position);
	}

	/// <summary>
	/// The row follows the touch sideways, held to half an item past its ends.
	/// </summary>
	private void Swipe(SwipeRow row, Vector2 position) {
		float offset = Mathf.Clamp(row.startOffset + (position.x - startSwipe.x) / Screen.width, -(Mathf.Max(row.item.Count, 1) - 0.5f) * row.spacing, 0.5f * row.spacing);
		if (offset != row.offset) {
			isSwipeAligned = false;
		}
		row.SetOffset(offset);
	}

	public IEnumerator AlignSelection(Vector2 position, int step) {
		return Align(selectionRow, position, step);
	}

	public IEnumerator AlignHelp(Vector2 position, int step) {
		return Align(helpRow, position, step);
	}

	public IEnumerator AlignGallery(Vector2 position, int step) {
		return Align(galleryRow, position, step);
	}

	/// <summary>
	/// On release, the row snaps in 0.25 s to the item nearest the centre, moved by step items.
	/// </summary>
	private IEnumerator Align(SwipeRow row, Vector2 position, int step) {
		Swipe(row, position);
		int count = ++alignCount;
		row.index = Mathf.Clamp(Mathf.RoundToInt(-row.offset / row.spacing) + step, 0, Mathf.Max(row.item.Count - 1, 0));
		float from = row.offset;
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * ALIGN_SPEED) {
			if (count != alignCount) {
				yield break;
			}
			row.SetOffset(Mathfx.EaseOutCubic(from, -row.index * row.spacing, i));
			yield return new WaitForSeconds(0.01f);
		}
		row.SetOffset(-row.index * row.spacing);
		isSwipeAligned = true;
	}
}
