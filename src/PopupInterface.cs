/*
 * Builds a popup that hangs off the interface camera and animates it: text meshes placed in front
 * of a dimming plane. It serves three dialogs: an exit confirmation, a rate prompt and a
 * save-conflict choice. CreateInterface must run first. It creates every element inactive at alpha
 * 0 and records the button scales and collider instance IDs. Each Show coroutine fills in the
 * title and description, activates its dialog's elements and fades them in. The matching Hide
 * coroutine fades them out, deactivates them and clears the created flag. The exit and
 * save-conflict dialogs reuse the same two button objects with different labels, and the Twitch
 * coroutines shrink and restore one button's scale.
 */
using UnityEngine;
using System.Collections;

public class PopupInterface
{
	/// <summary>
	/// AddIndexStageReminder adds this amount to RatePopupState.Instance.popupIndexStage, so a
	/// stored value of 3 becomes 5.
	/// </summary>
	private const int INTERVAL_RATE_STAGE = 2;
    private const float STEP_DURATION = 0.4f;
    /// <summary>
    /// Each half of a twitch advances t by deltaTime divided by this value, so the shrink and the
    /// restore each last about 0.08 s. At 60 fps t grows by about 0.21 per frame, which gives five
    /// frames per half.
    /// </summary>
    private const float TWITCH_DURATION = 0.08f;
	
    /// <summary>
    /// Store page address that OpenStoreLink hands to Application.OpenURL.
    /// </summary>
    private const string appLink = "https://play.google.com/store/apps/details?id=com.galledex.almightree";
	
    /// <summary>
    /// Parent of every popup element, so all of them follow the interface camera's transform.
    /// </summary>
    private GameObject popupRoot;
    private GameObject blackLayer;
    /// <summary>
    /// Cached from renderer.material, which in Unity returns a per-renderer material instance.
    /// Changing this alpha therefore affects only its own element and leaves the shared font or
    /// source material as it was.
    /// </summary>
    private Material blackLayerMaterial;

    private GameObject title;
    private TextMesh titleTextMesh;
    private Material titleMaterial;
    private GameObject description;
    private TextMesh descriptionTextMesh;
    private Material descriptionMaterial;

    private GameObject yes;
    private Transform yesTransform;
    private TextMesh yesTextMesh;
    /// <summary>
    /// Instance ID of the Yes BoxCollider, not of its GameObject. Any comparison against it must
    /// use the collider's own GetInstanceID.
    /// </summary>
    private int yesInstanceID;
    private Material yesMaterial;
    private GameObject no;
    private Transform noTransform;
    private TextMesh noTextMesh;
    private int noInstanceID;
    private Material noMaterial;

    private GameObject accept;
    private Transform acceptTransform;
    private TextMesh acceptTextMesh;
    private int acceptInstanceID;
    private Material acceptMaterial;
    private GameObject remind;
    private Transform remindTransform;
    private TextMesh remindTextMesh;
    private int remindInstanceID;
    private Material remindMaterial;
    private GameObject decline;
    private Transform declineTransform;
    private TextMesh declineTextMesh;
    private int declineInstanceID;
    private Material declineMaterial;

    /// <summary>
    /// Uniform scales the Twitch coroutines move between. Each pair holds a rest value and a
    /// smaller pressed value, both fixed at the end of CreateInterface.
    /// </summary>
    private float exitButtonScale, exitButtonPressedScale;
    private float rateButtonScale, rateButtonPressedScale;
    private float saveConflictButtonScale, saveConflictButtonPressedScale;
    /// <summary>
    /// Scratch colour shared by every fade step. Each use reads a material colour, changes only the
    /// alpha and writes it back with no yield in between, so concurrent coroutines never see each
    /// other's half-finished value.
    /// </summary>
    private Color tempColor;
    /// <summary>
    /// True from the first line of any Show coroutine until the last line of its Hide coroutine, so
    /// it stays true during the fade-out.
    /// </summary>
    private bool isPopupCreated;

    /// <summary>
    /// Must be called once before any Show, Hide or Twitch coroutine, because those use the element
    /// fields without null checks. A second call would create another PopupRoot and repoint every
    /// field at the new objects.
    /// </summary>
    public void CreateInterface()
    {
        Font fontTinBird = (Font)Resources.Load("Font/TinBird");
        GameObject planeModified = (GameObject)Resources.Load("Geometry/ModifiedPlane");

        // Uses the object tagged CameraInterface when one exists and falls back to the main camera
        // otherwise. The chosen object's camera component is passed to every position calculation
        // below, so it must carry a Camera.
        GameObject cameraInterfaceParent =  GameObject.FindGameObjectWithTag("CameraInterface") == null ? Camera.main.gameObject : GameObject.FindGameObjectWithTag("CameraInterface");

        popupRoot = new GameObject("PopupRoot");
        popupRoot.transform.parent = cameraInterfaceParent.transform;
        popupRoot.transform.localPosition = Vector3.zero;
        popupRoot.transform.localRotation = Quaternion.identity;
        popupRoot.transform.localScale = Vector3.one;
        // Layer 5 is Unity's built-in UI layer; every element created here is put on it.
        popupRoot.layer = 5;
        popupRoot.SetActive(true);
        
        // Full-screen dimming plane scaled to the screen through MultiresolutionUtility. It starts
        // invisible and is faded in behind the text by each Show coroutine.
        blackLayer = GameObject.Instantiate(planeModified);
        blackLayer.name = "BlackLayer";
        blackLayer.renderer.material = (Material)Resources.Load("Effect/BlackLayer");
        blackLayer.transform.parent = popupRoot.transform;
        blackLayer.transform.localPosition = new Vector3(0f, 0f, 9.5f);
        blackLayer.transform.localRotation = Quaternion.Euler(180f, 0f, 90f);
        blackLayer.transform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1f, 1f, 1f);
        blackLayer.layer = 5;
        blackLayerMaterial = blackLayer.renderer.material;
        // Alpha is zeroed while the colour channels are kept, so the fade later changes only
        // transparency.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0f;
        blackLayerMaterial.color = tempColor;
        // Left inactive until a Show coroutine enables it, so the hidden popup does not draw.
        blackLayer.SetActive(false);
        
        #region Setting popup menu.
        title = new GameObject("Title");
        titleTextMesh = title.AddComponent<TextMesh>();
        titleTextMesh.font = fontTinBird;
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
        // Left empty here; each Show coroutine writes its titleString argument into it.
        titleTextMesh.text = string.Empty;
        titleTextMesh.color = Color.white;
        titleTextMesh.renderer.material = fontTinBird.material;
        title.transform.parent = popupRoot.transform;
        title.transform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.5f, 0.6f), cameraInterfaceParent.camera);
        title.transform.localRotation = Quaternion.identity;
        title.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        title.layer = 5;
        title.renderer.castShadows = false;
        title.renderer.receiveShadows = false;
        titleMaterial = title.renderer.material;
        tempColor = titleMaterial.color;
        tempColor.a = 0f;
        titleMaterial.color = tempColor;
        title.SetActive(false);
        
        description = new GameObject("Description");
        descriptionTextMesh = description.AddComponent<TextMesh>();
        descriptionTextMesh.font = fontTinBird;
        // UpperCenter anchors the top edge of the text at the given point, so a multi-line
        // description grows downward away from the title placed just above it.
        descriptionTextMesh.anchor = TextAnchor.UpperCenter;
        descriptionTextMesh.alignment = TextAlignment.Center;
        descriptionTextMesh.text = string.Empty;
        descriptionTextMesh.color = Color.white;
        descriptionTextMesh.renderer.material = fontTinBird.material;
        description.transform.parent = popupRoot.transform;
        description.transform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.5f, 0.55f), cameraInterfaceParent.camera);
        description.transform.localRotation = Quaternion.identity;
        description.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.006f, 0.006f, 1f);
        description.layer = 5;
        description.renderer.castShadows = false;
        description.renderer.receiveShadows = false;
        descriptionMaterial = description.renderer.material;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0f;
        descriptionMaterial.color = tempColor;
        description.SetActive(false);
        #endregion
        
        #region Setting exit popup.
        yes = new GameObject("Yes");
        yesTextMesh = yes.AddComponent<TextMesh>();
        yesTextMesh.font = fontTinBird;
        yesTextMesh.anchor = TextAnchor.MiddleCenter;
        // Default label for the exit dialog. ShowSaveConflictPopup overwrites it with "Cloud
        // Save", which is why ShowExitPopup sets it again before showing.
        yesTextMesh.text = "Yes";
        yesTextMesh.color = Color.white;
        yesTextMesh.renderer.material = fontTinBird.material;
        yesTransform = yes.transform;
        yesTransform.parent = popupRoot.transform;
        yesTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.4f, 0.325f), cameraInterfaceParent.camera);
        yesTransform.localRotation = Quaternion.identity;
        yesTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        // A trigger collider gives the label a hit area without any physical response. The 0.1
        // depth keeps it flat against the text.
        BoxCollider yesCollider = yes.AddComponent<BoxCollider>();
        yesCollider.isTrigger = true;
        yesCollider.center = Vector3.zero;
        // Size is in local units, so the transform's small screen-height scale shrinks this 20 by
        // 20 box to the label's on-screen size.
        yesCollider.size = new Vector3(20f, 20f, 0.1f);
        yesInstanceID = yesCollider.GetInstanceID();
        yes.layer = 5;
        yes.renderer.castShadows = false;
        yes.renderer.receiveShadows = false;
        yesMaterial = yes.renderer.material;
        tempColor = yesMaterial.color;
        tempColor.a = 0f;
        yesMaterial.color = tempColor;
        yes.SetActive(false);

        no = new GameObject("No");
        noTextMesh = no.AddComponent<TextMesh>();
        noTextMesh.font = fontTinBird;
        noTextMesh.anchor = TextAnchor.MiddleCenter;
        noTextMesh.text = "No";
        noTextMesh.color = Color.white;
        noTextMesh.renderer.material = fontTinBird.material;
        noTransform = no.transform;
        noTransform.parent = popupRoot.transform;
        noTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.6f, 0.325f), cameraInterfaceParent.camera);
        noTransform.localRotation = Quaternion.identity;
        noTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        BoxCollider noCollider = no.AddComponent<BoxCollider>();
        noCollider.isTrigger = true;
        noCollider.center = Vector3.zero;
        noCollider.size = new Vector3(20f, 20f, 0.1f);
        noInstanceID = noCollider.GetInstanceID();
        no.layer = 5;
        no.renderer.castShadows = false;
        no.renderer.receiveShadows = false;
        noMaterial = no.renderer.material;
        tempColor = noMaterial.color;
        tempColor.a = 0f;
        noMaterial.color = tempColor;
        no.SetActive(false);

        // Both dialogs' rest scales come from the Yes button's x scale. Only the pressed factor
        // differs: with a rest scale s, an exit press shrinks to 0.85s and a save-conflict press
        // to 0.925s.
        exitButtonScale = yesTransform.localScale.x;
        exitButtonPressedScale = exitButtonScale * 0.85f;
        saveConflictButtonScale = yesTransform.localScale.x;
        saveConflictButtonPressedScale = saveConflictButtonScale * 0.925f;
        #endregion

        #region Setting rate popup.
        accept = new GameObject("Accept");
        acceptTextMesh = accept.AddComponent<TextMesh>();
        acceptTextMesh.font = fontTinBird;
        acceptTextMesh.anchor = TextAnchor.MiddleCenter;
        acceptTextMesh.alignment = TextAlignment.Center;
        acceptTextMesh.text = "Rate now";
        acceptTextMesh.color = Color.white;
        acceptTextMesh.renderer.material = fontTinBird.material;
        acceptTransform = accept.transform;
        acceptTransform.parent = popupRoot.transform;
        acceptTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.3f, 0.325f), cameraInterfaceParent.camera);
        acceptTransform.localRotation = Quaternion.identity;
        acceptTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        BoxCollider acceptCollider = accept.AddComponent<BoxCollider>();
        acceptCollider.isTrigger = true;
        acceptCollider.center = Vector3.zero;
        // Wider than the Yes/No boxes (40 instead of 20) to cover the longer rate labels. The
        // three rate buttons sit at 0.3, 0.5 and 0.7 across, so their boxes stay apart.
        acceptCollider.size = new Vector3(40f, 20f, 0.1f);
        acceptInstanceID = acceptCollider.GetInstanceID();
        accept.layer = 5;
        accept.renderer.castShadows = false;
        accept.renderer.receiveShadows = false;
        acceptMaterial = accept.renderer.material;
        tempColor = acceptMaterial.color;
        tempColor.a = 0f;
        acceptMaterial.color = tempColor;
        accept.SetActive(false);

        remind = new GameObject("Remind");
        remindTextMesh = remind.AddComponent<TextMesh>();
        remindTextMesh.font = fontTinBird;
        remindTextMesh.anchor = TextAnchor.MiddleCenter;
        remindTextMesh.alignment = TextAlignment.Center;
        remindTextMesh.text = "Ask me later";
        remindTextMesh.color = Color.white;
        remindTextMesh.renderer.material = fontTinBird.material;
        remindTransform = remind.transform;
        remindTransform.parent = popupRoot.transform;
        remindTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.5f, 0.325f), cameraInterfaceParent.camera);
        remindTransform.localRotation = Quaternion.identity;
        remindTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        BoxCollider remindCollider = remind.AddComponent<BoxCollider>();
        remindCollider.isTrigger = true;
        remindCollider.center = Vector3.zero;
        remindCollider.size = new Vector3(40f, 20f, 0.1f);
        remindInstanceID = remindCollider.GetInstanceID();
        remind.layer = 5;
        remind.renderer.castShadows = false;
        remind.renderer.receiveShadows = false;
        remindMaterial = remind.renderer.material;
        tempColor = remindMaterial.color;
        tempColor.a = 0f;
        remindMaterial.color = tempColor;
        remind.SetActive(false);

        decline = new GameObject("Decline");
        declineTextMesh = decline.AddComponent<TextMesh>();
        declineTextMesh.font = fontTinBird;
        declineTextMesh.anchor = TextAnchor.MiddleCenter;
        declineTextMesh.alignment = TextAlignment.Center;
        declineTextMesh.text = "No, thanks";
        declineTextMesh.color = Color.white;
        declineTextMesh.renderer.material = fontTinBird.material;
        declineTransform = decline.transform;
        declineTransform.parent = popupRoot.transform;
        declineTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.7f, 0.325f), cameraInterfaceParent.camera);
        declineTransform.localRotation = Quaternion.identity;
        declineTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1f);
        BoxCollider declineCollider = decline.AddComponent<BoxCollider>();
        declineCollider.isTrigger = true;
        declineCollider.center = Vector3.zero;
        declineCollider.size = new Vector3(40f, 20f, 0.1f);
        declineInstanceID = declineCollider.GetInstanceID();
        decline.layer = 5;
        decline.renderer.castShadows = false;
        decline.renderer.receiveShadows = false;
        declineMaterial = decline.renderer.material;
        tempColor = declineMaterial.color;
        tempColor.a = 0f;
        declineMaterial.color = tempColor;
        decline.SetActive(false);

        // Shared by all three rate buttons, which are created with the same scale. An Accept x
        // scale of s gives a pressed scale of 0.925s.
        rateButtonScale = acceptTransform.localScale.x;
        rateButtonPressedScale = rateButtonScale * 0.925f;
        #endregion
    }
    
	/// <summary>
	/// Opens the store page address from appLink through Application.OpenURL.
	/// </summary>
	public void OpenStoreLink()
	{
		Application.OpenURL(appLink);
	}

	/// <summary>
	/// Pushes the stored stage index forward by INTERVAL_RATE_STAGE on the shared RatePopupState
	/// instance.
	/// </summary>
	public void AddIndexStageReminder()
	{
		RatePopupState.Instance.popupIndexStage += INTERVAL_RATE_STAGE;
    }

    /// <summary>
    /// Reports whether a popup is shown or still fading out, as maintained by the Show and Hide
    /// coroutines.
    /// </summary>
    public bool IsPopupCreated()
    {
        return isPopupCreated;
    }

    /// <summary>
    /// The five getters return collider instance IDs recorded in CreateInterface; each is 0 until
    /// CreateInterface has run.
    /// </summary>
    public int GetYesInstanceID()
    {
        return yesInstanceID;
    }

    public int GetNoInstanceID()
    {
        return noInstanceID;
    }

    public int GetAcceptInstanceID()
    {
        return acceptInstanceID;
    }

    public int GetRemindInstanceID()
    {
        return remindInstanceID;
    }

    public int GetDeclineInstanceID()
    {
        return declineInstanceID;
    }

    /// <summary>
    /// Coroutine that opens the exit dialog. It sets the flag and texts, activates the dimming
    /// plane, title, description and Yes/No, then fades all of them from alpha 0 to 1.
    /// </summary>
    public IEnumerator ShowExitPopup(string titleString, string descriptionString)
    {
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;
        // Restores the labels because the save-conflict dialog shares these objects and changes
        // their text.
        yesTextMesh.text = "Yes";
        noTextMesh.text = "No";

        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
        yes.SetActive(true);
        no.SetActive(true);
        
        // t grows by 2.5 times each frame's deltaTime, so the fade takes about 0.4 s. At 60 fps
        // each step adds about 0.042, giving roughly 24 iterations.
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            descriptionMaterial.color = tempColor;
            
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            noMaterial.color = tempColor;

            // The wait spans at least one frame. At frame rates below 100 fps that is one frame,
            // so deltaTime matches the time that actually passed.
            yield return new WaitForSeconds(0.01f);
        }
        
        // The loop stops before t reaches 1, leaving the last alpha slightly below 1. Setting 1
        // here makes the final state exact.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 1f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 1f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1f;
        descriptionMaterial.color = tempColor;
        
        tempColor = yesMaterial.color;
        tempColor.a = 1f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 1f;
        noMaterial.color = tempColor;
    }
    
    /// <summary>
    /// Fades the exit dialog from alpha 1 to 0 without reading the current alpha, so a hide started
    /// mid-fade-in jumps to full opacity first. It then deactivates the elements and clears the
    /// flag.
    /// </summary>
    public IEnumerator HideExitPopup()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            descriptionMaterial.color = tempColor;
            
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            noMaterial.color = tempColor;
            
            yield return new WaitForSeconds(0.01f);
        }
        
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0f;
        descriptionMaterial.color = tempColor;
        
        tempColor = yesMaterial.color;
        tempColor.a = 0f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 0f;
        noMaterial.color = tempColor;
        
        // Deactivated only after alpha reaches 0, so the elements do not vanish while still
        // visible.
        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        yes.SetActive(false);
        no.SetActive(false);

        isPopupCreated = false;
    }

    /// <summary>
    /// Same fade-in as the exit dialog but with the three rate buttons. Their labels are set only
    /// once, in CreateInterface, because no other dialog changes them.
    /// </summary>
    public IEnumerator ShowRatePopup(string titleString, string descriptionString)
    {
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;

        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
        accept.SetActive(true);
        remind.SetActive(true);
        decline.SetActive(true);

        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            descriptionMaterial.color = tempColor;

            tempColor = acceptMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            acceptMaterial.color = tempColor;
            tempColor = remindMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            remindMaterial.color = tempColor;
            tempColor = declineMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            declineMaterial.color = tempColor;
            
            yield return new WaitForSeconds(0.01f);
        }
        
        tempColor = blackLayerMaterial.color;
        tempColor.a = 1f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 1f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1f;
        descriptionMaterial.color = tempColor;
        
        tempColor = acceptMaterial.color;
        tempColor.a = 1f;
        acceptMaterial.color = tempColor;
        tempColor = remindMaterial.color;
        tempColor.a = 1f;
        remindMaterial.color = tempColor;
        tempColor = declineMaterial.color;
        tempColor.a = 1f;
        declineMaterial.color = tempColor;
    }

    /// <summary>
    /// Fades the rate dialog out over about 0.4 s. It then deactivates the plane, texts and rate
    /// buttons and clears isPopupCreated last.
    /// </summary>
    public IEnumerator HideRatePopup()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            descriptionMaterial.color = tempColor;
            
            tempColor = acceptMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            acceptMaterial.color = tempColor;
            tempColor = remindMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            remindMaterial.color = tempColor;
            tempColor = declineMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            declineMaterial.color = tempColor;
            
            yield return new WaitForSeconds(0.01f);
        }
        
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0f;
        descriptionMaterial.color = tempColor;
        
        tempColor = acceptMaterial.color;
        tempColor.a = 0f;
        acceptMaterial.color = tempColor;
        tempColor = remindMaterial.color;
        tempColor.a = 0f;
        remindMaterial.color = tempColor;
        tempColor = declineMaterial.color;
        tempColor.a = 0f;
        declineMaterial.color = tempColor;

        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        accept.SetActive(false);
        remind.SetActive(false);
        decline.SetActive(false);

        isPopupCreated = false;
    }

    /// <summary>
    /// Reuses the Yes/No objects for the save-conflict choice, relabelling them before they are
    /// activated and faded in like the exit dialog.
    /// </summary>
    public IEnumerator ShowSaveConflictPopup(string titleString, string descriptionString)
    {
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;
		// These labels persist after the dialog closes until ShowExitPopup resets them.
		yesTextMesh.text = "Cloud Save";
		noTextMesh.text = "Local Save";

        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
		yes.SetActive(true);
		no.SetActive(true);
        
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, t);
            descriptionMaterial.color = tempColor;
    
			tempColor = yesMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, t);
			yesMaterial.color = tempColor;
			tempColor = noMaterial.color;
			tempColor.a = Mathfx.Linear(0f, 1f, t);
			noMaterial.color = tempColor;
            
            yield return new WaitForSeconds(0.01f);
        }
        
        tempColor = blackLayerMaterial.color;
        tempColor.a = 1f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 1f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1f;
        descriptionMaterial.color = tempColor;
        
		tempColor = yesMaterial.color;
		tempColor.a = 1f;
		yesMaterial.color = tempColor;
		tempColor = noMaterial.color;
		tempColor.a = 1f;
		noMaterial.color = tempColor;
    }
    
    /// <summary>
    /// Fades out and deactivates the same elements as HideExitPopup. It exists so callers can pair
    /// it with ShowSaveConflictPopup.
    /// </summary>
    public IEnumerator HideSaveConflictPopup()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * 2.5f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            blackLayerMaterial.color = tempColor;
            
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, t);
            descriptionMaterial.color = tempColor;
            
			tempColor = yesMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, t);
			yesMaterial.color = tempColor;
			tempColor = noMaterial.color;
			tempColor.a = Mathfx.Linear(1f, 0f, t);
			noMaterial.color = tempColor;
            
            yield return new WaitForSeconds(0.01f);
        }
        
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0f;
        blackLayerMaterial.color = tempColor;
        
        tempColor = titleMaterial.color;
        tempColor.a = 0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0f;
        descriptionMaterial.color = tempColor;
        
		tempColor = yesMaterial.color;
		tempColor.a = 0f;
		yesMaterial.color = tempColor;
		tempColor = noMaterial.color;
		tempColor.a = 0f;
		noMaterial.color = tempColor;
        
        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        yes.SetActive(false);
        no.SetActive(false);

        isPopupCreated = false;
    }

    /// <summary>
    /// Shrinks the Yes button from its rest scale to its pressed scale, then grows it back, each
    /// half taking about TWITCH_DURATION. isExitPopup chooses the exit pair (factor 0.85) or the
    /// save-conflict pair (factor 0.925).
    /// </summary>
    public IEnumerator TwitchYes(bool isExitPopup)
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            // The shrink passes t through Mathfx.EaseOutCubic between rest and pressed scale. The
            // result is applied to all three axes through Vector3.one.
            yesTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(isExitPopup ? exitButtonScale : saveConflictButtonScale, isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale, t);
            yield return new WaitForSeconds(0.01f);
        }

        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            yesTransform.localScale = Vector3.one * Mathfx.EaseInQuad(isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale, isExitPopup ? exitButtonScale : saveConflictButtonScale, t);
            yield return new WaitForSeconds(0.01f);
        }

        // The restore loop also stops short of t = 1, so this snaps the button exactly back to its
        // rest scale.
        yesTransform.localScale = Vector3.one * (isExitPopup ? exitButtonScale : saveConflictButtonScale);
    }

    /// <summary>
    /// Same two-phase twitch as TwitchYes, applied to the No button with the same isExitPopup
    /// choice of scales.
    /// </summary>
    public IEnumerator TwitchNo(bool isExitPopup)
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            noTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(isExitPopup ? exitButtonScale : saveConflictButtonScale, isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            noTransform.localScale = Vector3.one * Mathfx.EaseInQuad(isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale, isExitPopup ? exitButtonScale : saveConflictButtonScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        noTransform.localScale = Vector3.one * (isExitPopup ? exitButtonScale : saveConflictButtonScale);
    }

    /// <summary>
    /// Twitches the Accept button between rateButtonScale and rateButtonPressedScale, then snaps it
    /// back to the rest scale.
    /// </summary>
    public IEnumerator TwitchAccept()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            acceptTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(rateButtonScale, rateButtonPressedScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            acceptTransform.localScale = Vector3.one * Mathfx.EaseInQuad(rateButtonPressedScale, rateButtonScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        acceptTransform.localScale = Vector3.one * rateButtonScale;
    }

    /// <summary>
    /// Same rate-button twitch applied to the Remind button's transform.
    /// </summary>
    public IEnumerator TwitchRemind()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            remindTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(rateButtonScale, rateButtonPressedScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            remindTransform.localScale = Vector3.one * Mathfx.EaseInQuad(rateButtonPressedScale, rateButtonScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        remindTransform.localScale = Vector3.one * rateButtonScale;
    }

    /// <summary>
    /// Same rate-button twitch applied to the Decline button's transform, ending exactly at
    /// rateButtonScale.
    /// </summary>
    public IEnumerator TwitchDecline()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            declineTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(rateButtonScale, rateButtonPressedScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / TWITCH_DURATION))
        {
            declineTransform.localScale = Vector3.one * Mathfx.EaseInQuad(rateButtonPressedScale, rateButtonScale, t);
            yield return new WaitForSeconds(0.01f);
        }
        
        declineTransform.localScale = Vector3.one * rateButtonScale;
    }
}
