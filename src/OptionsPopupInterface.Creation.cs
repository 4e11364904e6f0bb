/*
 * Builds the whole options popup in one pass: a root object attached to the camera tagged
 * CameraInterface, and under it one TextMesh label for every title and every selectable choice of
 * the music, sound, difficulty, graphics, controls and language pages. Each label is placed and
 * scaled through MultiresolutionUtility, given its own material with alpha 0, and then
 * deactivated, so the popup is complete but hidden when the method returns. Selectable labels also
 * get an enlarged trigger BoxCollider whose instance ID is stored in a field, and all but the two
 * controls choices store their measured world width and height. The tagged camera and
 * LocalizationManager.Instance must be ready before CreateInterface is called.
 */
using UnityEngine;

/* This class is dedicated to create the options popup interface.
 */
public partial class OptionsPopupInterface  {
    
	//This method create the options popup interface.
	public void CreateInterface()  {

        //Finding the camera
        GameObject cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface");

        //Creating the options popup root object
        optionsPopupRoot = new GameObject("OptionsPopupRoot");
        // Assigning transform.parent keeps the object's world pose, so the three local values
        // below are reset explicitly to make the root coincide with the camera. If no active
        // object carries the CameraInterface tag, FindGameObjectWithTag returns null and this line
        // throws a NullReferenceException before anything is parented.
        optionsPopupRoot.transform.parent = cameraInterface.transform;
        // A zero local position with identity rotation makes the root's space the camera's own
        // space, so every label position computed below is in effect measured from the camera.
        optionsPopupRoot.transform.localPosition = Vector3.zero;
        optionsPopupRoot.transform.localRotation = Quaternion.identity;
        // Unit scale matters here: any other value would multiply the scale of every label and
        // also the world-space bounds that later blocks read to get widths and heights.
        optionsPopupRoot.transform.localScale = Vector3.one;
        // Layer 5 is Unity's built-in UI layer. Layers are not inherited by children, which is why
        // every label sets layer 5 again, and only cameras whose culling mask includes that layer
        // draw the popup.
        optionsPopupRoot.layer = 5;
        // A new GameObject is already active, so this only makes the starting state explicit; the
        // popup is hidden per label instead, each one deactivated at the end of its own block
        // while the root stays on.
        optionsPopupRoot.SetActive(true);

        //Creating the options music title
        musicTitle = new GameObject("MusicTitle");
        // Adding a TextMesh also brings in the MeshRenderer it requires, and that renderer is what
        // every GetComponent<Renderer>() call on these labels returns. titleTextMesh is a local
        // reused by every title block, since titles keep no TextMesh field.
        TextMesh titleTextMesh = musicTitle.AddComponent<TextMesh>();
		// The font and the renderer material set below must come from the same font. A TextMesh
		// draws glyphs from its font's texture through the renderer's material, and a mismatch
		// shows garbled or blank text.
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        // MiddleCenter puts the text's centre on the position computed below, so a longer
        // localized title grows equally to the left and right instead of running off one side.
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        // Alignment only arranges several lines relative to each other; for single-line text the
        // anchor alone decides where the label sits.
        titleTextMesh.alignment = TextAlignment.Center;
		// The title text is looked up by key in the selected language, so its rendered length and
		// the space it covers depend on which language is active when this method runs.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsMusic");
        // Titles are white while the selectable choices start gray (0.5, 0.5, 0.5). TextMesh.color
        // is a per-vertex colour, separate from the material colour whose alpha is cleared further
        // down; with the usual font shader the two are multiplied when drawn.
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        Transform titleTransform = musicTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Titles pass 1 as the first argument and the choices pass 9. The point (0.5, 0.75) is
        // reused for the sound, difficulty and controls titles, so those four titles occupy the
        // same spot.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.75f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        // Titles use 0.004 on x and y while every choice uses 0.0035, so a choice is drawn at
        // 0.0035 / 0.004 = 0.875 of a title's size on the same screen. Z stays 1.0 because flat
        // text has no depth worth scaling.
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        musicTitle.layer = 5;
        // The same four render settings appear in every block: no shadow casting or receiving, no
        // light probes, no reflection probes. Left at their defaults, the labels could cast
        // shadows into the scene and add probe sampling work for what is a flat overlay.
        musicTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        musicTitle.GetComponent<Renderer>().receiveShadows = false;
        musicTitle.GetComponent<Renderer>().useLightProbes = false;
        musicTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        // Reading Renderer.material gives this renderer its own material instance, so fading
        // musicTitleMaterial later changes this label only and leaves the shared font material
        // assigned earlier untouched.
        musicTitleMaterial = musicTitle.GetComponent<Renderer>().material;
        // Color is a struct, so material.color.a cannot be assigned in place; the colour is copied
        // into the tempColor field, its alpha cleared, and written back. tempColor carries nothing
        // between blocks, since each block overwrites it first.
        tempColor = musicTitleMaterial.color;
        tempColor.a = 0.0f;
        // With alpha 0 written to the material, the title stays invisible even after it is
        // activated, until something raises the alpha on musicTitleMaterial.
        musicTitleMaterial.color = tempColor;
        // Deactivation comes last so that the label is fully built, measured where needed and
        // already transparent before it is hidden; activating it later cannot flash it at full
        // opacity.
        musicTitle.SetActive(false);

        //Creating the music on option
        musicOn = new GameObject("MusicOn");
        // musicOnTextMesh is a field, unlike the titles' shared local, so the TextMesh of this
        // choice stays reachable after CreateInterface returns.
        musicOnTextMesh = musicOn.AddComponent<TextMesh>();
		musicOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        musicOnTextMesh.anchor = TextAnchor.MiddleCenter;
        musicOnTextMesh.alignment = TextAlignment.Center;
		// The texts of the on and off choices come from the keys OptionsOn and OptionsOff, which
		// the sound, bloom, crease shading and ambient occlusion rows reuse, so all of these pairs
		// read the same in a given language.
		musicOnTextMesh.text = LocalizationManager.Instance.GetText("OptionsOn");
        // Choices start gray (0.5, 0.5, 0.5) rather than white; this vertex colour is independent
        // of the zero alpha applied to the material further down.
        musicOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        musicOnTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        musicOnTransform = musicOn.transform;
        musicOnTransform.parent = optionsPopupRoot.transform;
        // The on choice sits at (0.4, 0.5) and the off choice at (0.6, 0.5), 0.2 apart and
        // symmetric about the centre; the sound pair and the two controls choices reuse exactly
        // these two points.
        musicOnTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.5f), cameraInterface.GetComponent<Camera>());
        musicOnTransform.localRotation = Quaternion.identity;
        // The 0.0035 factors are the same for every choice on every page, which is what lets the
        // single textButtonScale taken from this label stand for all of them.
        musicOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        // The bounds are read after position and scale are set. They are world-space renderer
        // bounds, so the stored width and height already include the resolution-dependent scale;
        // reading them before the scale is set would give unscaled sizes.
        Bounds musicOnTextMeshBounds = musicOn.GetComponent<Renderer>().bounds;
        // Width and height are the extents of the world-space bounds on x and y. Example: bounds
        // from x = -0.45 to x = 0.45 give a width of 0.9; since max is not below min for these
        // bounds, Mathf.Abs returns the same 0.9.
        musicOnWidth = Mathf.Abs(musicOnTextMeshBounds.max.x - musicOnTextMeshBounds.min.x);
        // These sizes are read while musicOn is still active. The bounds of a deactivated renderer
        // are empty, so moving SetActive(false) above this point would store zero width and
        // height.
        musicOnHeight = Mathf.Abs(musicOnTextMeshBounds.max.y - musicOnTextMeshBounds.min.y);
        // A BoxCollider added to an object that already has a mesh renderer starts sized to the
        // mesh's local bounds, so before scaling the box matches the text exactly.
        BoxCollider musicOnBoxCollider = musicOn.AddComponent<BoxCollider>();
        // As a trigger the box takes part in no physical collisions, while raycasts still report
        // it under the default physics query settings.
        musicOnBoxCollider.isTrigger = true;
        // Each axis of the local box is multiplied by 2.5, giving a hit area larger than the
        // glyphs. Example: a text box 40 by 10 local units becomes 100 by 25, 6.25 times the area.
        // Music and sound use 2.5, difficulty and controls 2.0, language 1.5 and graphics 1.25.
        musicOnBoxCollider.size = musicOnBoxCollider.size * 2.5f;
        // The stored ID belongs to the collider, not the GameObject, so any comparison against
        // musicOnInstanceID has to use the instance ID of the Collider component that was hit.
        musicOnInstanceID = musicOnBoxCollider.GetInstanceID();
        musicOn.layer = 5;
        musicOn.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        musicOn.GetComponent<Renderer>().receiveShadows = false;
        musicOn.GetComponent<Renderer>().useLightProbes = false;
        musicOn.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        // As with the title, reading .material here creates this choice's own material instance,
        // so the alpha of the on choice can change without affecting the off choice that shares
        // the same font.
        musicOnMaterial = musicOn.GetComponent<Renderer>().material;
        tempColor = musicOnMaterial.color;
        tempColor.a = 0.0f;
        musicOnMaterial.color = tempColor;
        // Deactivating the object also removes its collider from physics queries, so this choice
        // cannot be hit while the popup is hidden.
        musicOn.SetActive(false);

        //Creating the options text button scale
        textButtonScale = musicOnTransform.localScale.x;
        // The pressed scale is 85 % of the normal one. Example: if textButtonScale is 0.004,
        // textButtonPressedScale is 0.004 × 0.85 = 0.0034. Both come from musicOn alone, which
        // fits the other choices because they share the same scale factors.
        textButtonPressedScale = textButtonScale * 0.85f;

        //Creating the music off option
        musicOff = new GameObject("MusicOff");
        // The off choice repeats the on-choice recipe; only its text key OptionsOff, its x
        // position 0.6 and its fields differ.
        musicOffTextMesh = musicOff.AddComponent<TextMesh>();
		musicOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        musicOffTextMesh.anchor = TextAnchor.MiddleCenter;
        musicOffTextMesh.alignment = TextAlignment.Center;
		// OptionsOff is the same key used by every on/off pair, so a change to that translation
		// changes all of them at once.
		musicOffTextMesh.text = LocalizationManager.Instance.GetText("OptionsOff");
        musicOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        musicOffTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        musicOffTransform = musicOff.transform;
        musicOffTransform.parent = optionsPopupRoot.transform;
        // At x 0.6 this label mirrors the on choice at 0.4 around the screen centre, with the same
        // y of 0.5.
        musicOffTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.5f), cameraInterface.GetComponent<Camera>());
        musicOffTransform.localRotation = Quaternion.identity;
        musicOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        // textMeshBounds is a local reused by every later block; each block overwrites it before
        // reading, so no block depends on another block's bounds.
        Bounds textMeshBounds = musicOff.GetComponent<Renderer>().bounds;
        musicOffWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        musicOffHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        // boxCollider is likewise a shared local from here on, while the music-on block used its
        // own musicOnBoxCollider; each later block assigns it before use.
        BoxCollider boxCollider = musicOff.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // The same 2.5 factor as the on choice: each box grows by the same ratio relative to its
        // own text, so a longer word still gets a proportionally longer hit area.
        boxCollider.size = boxCollider.size * 2.5f;
        // musicOffInstanceID is the collider's ID, paired with musicOnInstanceID; the two differ
        // because each AddComponent call creates a distinct collider.
        musicOffInstanceID = boxCollider.GetInstanceID();
        musicOff.layer = 5;
        musicOff.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        musicOff.GetComponent<Renderer>().receiveShadows = false;
        musicOff.GetComponent<Renderer>().useLightProbes = false;
        musicOff.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        musicOffMaterial = musicOff.GetComponent<Renderer>().material;
        tempColor = musicOffMaterial.color;
        tempColor.a = 0.0f;
        musicOffMaterial.color = tempColor;
        // The off choice ends inactive and transparent, like the on choice it mirrors.
        musicOff.SetActive(false);

        //Creating the options sound title
        soundTitle = new GameObject("SoundTitle");
        // The title local is reassigned to the new sound title's TextMesh; the sound title keeps
        // only its GameObject and material in fields.
        titleTextMesh = soundTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
		// The key OptionsSound gives the sound page its heading in the selected language.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsSound");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        // titleTransform is reassigned before use, so the previous title's transform is no longer
        // touched by the lines that follow.
        titleTransform = soundTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // The sound title takes the same point (0.5, 0.75) and the same 0.004 scale as the music
        // title, so the two headings are interchangeable in size and place.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.75f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        soundTitle.layer = 5;
        soundTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        soundTitle.GetComponent<Renderer>().receiveShadows = false;
        soundTitle.GetComponent<Renderer>().useLightProbes = false;
        soundTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        // soundTitleMaterial is this title's own instance, created by reading .material, and
        // starts at alpha 0 like every other label's.
        soundTitleMaterial = soundTitle.GetComponent<Renderer>().material;
        tempColor = soundTitleMaterial.color;
        tempColor.a = 0.0f;
        soundTitleMaterial.color = tempColor;
        soundTitle.SetActive(false);

        //Creating the sound on option
        soundOn = new GameObject("SoundOn");
        // The sound pair is built exactly like the music pair, with the same keys, positions and
        // collider factor, so the two pairs overlap on screen and are told apart only by their
        // separate fields and instance IDs.
        soundOnTextMesh = soundOn.AddComponent<TextMesh>();
		soundOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        soundOnTextMesh.anchor = TextAnchor.MiddleCenter;
        soundOnTextMesh.alignment = TextAlignment.Center;
		// OptionsOn again, so the sound on choice shows the same word as the music on choice.
		soundOnTextMesh.text = LocalizationManager.Instance.GetText("OptionsOn");
        soundOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        soundOnTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        soundOnTransform = soundOn.transform;
        soundOnTransform.parent = optionsPopupRoot.transform;
        // (0.4, 0.5), the same spot as musicOn; only one of the two can be seen usefully at a
        // time, since both would draw in the same place.
        soundOnTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.5f), cameraInterface.GetComponent<Camera>());
        soundOnTransform.localRotation = Quaternion.identity;
        soundOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        // Bounds are read before the collider is added here as well, so the collider fit
        // and the stored size both come from the text alone.
        textMeshBounds = soundOn.GetComponent<Renderer>().bounds;
        soundOnWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        soundOnHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = soundOn.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // A 2.5 factor matches the music pair, keeping the hit areas of the two pages the same
        // relative size.
        boxCollider.size = boxCollider.size * 2.5f;
        // soundOnInstanceID differs from musicOnInstanceID even though the two labels share text
        // and position, because each collider is a separate object.
        soundOnInstanceID = boxCollider.GetInstanceID();
        soundOn.layer = 5;
        soundOn.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        soundOn.GetComponent<Renderer>().receiveShadows = false;
        soundOn.GetComponent<Renderer>().useLightProbes = false;
        soundOn.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        soundOnMaterial = soundOn.GetComponent<Renderer>().material;
        tempColor = soundOnMaterial.color;
        tempColor.a = 0.0f;
        soundOnMaterial.color = tempColor;
        // Hidden and transparent, like the rest of the popup.
        soundOn.SetActive(false);

        //Creating the sound off option
        soundOff = new GameObject("SoundOff");
        // The sound off choice follows the music off recipe one to one, with its own fields.
        soundOffTextMesh = soundOff.AddComponent<TextMesh>();
		soundOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        soundOffTextMesh.anchor = TextAnchor.MiddleCenter;
        soundOffTextMesh.alignment = TextAlignment.Center;
		soundOffTextMesh.text = LocalizationManager.Instance.GetText("OptionsOff");
        soundOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        soundOffTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        soundOffTransform = soundOff.transform;
        soundOffTransform.parent = optionsPopupRoot.transform;
        // (0.6, 0.5), matching musicOff.
        soundOffTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.5f), cameraInterface.GetComponent<Camera>());
        soundOffTransform.localRotation = Quaternion.identity;
        soundOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = soundOff.GetComponent<Renderer>().bounds;
        soundOffWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        soundOffHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = soundOff.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 2.5f;
        // The collider's own ID is stored, distinct from musicOffInstanceID despite the identical
        // text and placement.
        soundOffInstanceID = boxCollider.GetInstanceID();
        soundOff.layer = 5;
        soundOff.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        soundOff.GetComponent<Renderer>().receiveShadows = false;
        soundOff.GetComponent<Renderer>().useLightProbes = false;
        soundOff.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        soundOffMaterial = soundOff.GetComponent<Renderer>().material;
        tempColor = soundOffMaterial.color;
        tempColor.a = 0.0f;
        soundOffMaterial.color = tempColor;
        soundOff.SetActive(false);

        //Creating the options difficulty title
        difficultyTitle = new GameObject("DifficultyTitle");
        // The difficulty title reuses the title local and the title recipe.
        titleTextMesh = difficultyTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
		// OptionsDifficulty is the key for this heading.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsDifficulty");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = difficultyTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Same point (0.5, 0.75) as the music and sound titles.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.75f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        difficultyTitle.layer = 5;
        difficultyTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        difficultyTitle.GetComponent<Renderer>().receiveShadows = false;
        difficultyTitle.GetComponent<Renderer>().useLightProbes = false;
        difficultyTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        difficultyTitleMaterial = difficultyTitle.GetComponent<Renderer>().material;
        tempColor = difficultyTitleMaterial.color;
        tempColor.a = 0.0f;
        difficultyTitleMaterial.color = tempColor;
        // Left inactive at alpha 0.
        difficultyTitle.SetActive(false);

        //Creating the easy difficulty option
        difficultyEasy = new GameObject("DifficultyEasy");
        // The three difficulty choices get their own TextMesh fields, like the other selectable
        // labels.
        difficultyEasyTextMesh = difficultyEasy.AddComponent<TextMesh>();
		difficultyEasyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        difficultyEasyTextMesh.anchor = TextAnchor.MiddleCenter;
        difficultyEasyTextMesh.alignment = TextAlignment.Center;
		// The key is taken from LocalizationKey.DIFFICULTY indexed by the enum's integer value, so
		// that array must list keys in the same order as Difficulty; an enum value past the
		// array's end would throw IndexOutOfRangeException here.
		difficultyEasyTextMesh.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)Difficulty.EASY]);
        // Gray like the other choices at creation.
        difficultyEasyTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        difficultyEasyTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        difficultyEasyTransform = difficultyEasy.transform;
        difficultyEasyTransform.parent = optionsPopupRoot.transform;
        // The three difficulty choices sit at 0.3, 0.5 and 0.7 of the width, 0.2 apart. The touch
        // factor is reduced to 2.0 for this tighter spacing.
        difficultyEasyTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.3f, 0.5f), cameraInterface.GetComponent<Camera>());
        difficultyEasyTransform.localRotation = Quaternion.identity;
        // The usual 0.0035 choice scale, applied before the bounds are read so the stored size
        // includes it.
        difficultyEasyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = difficultyEasy.GetComponent<Renderer>().bounds;
        // Each difficulty name is measured separately because the localized words can differ in
        // length, so each choice gets its own width and height.
        difficultyEasyWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        difficultyEasyHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = difficultyEasy.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // With factor 2.0 a box spans twice its text's size. Example: for a text 0.1 of the screen
        // wide, the box reaches 0.1 either side of its centre, so neighbours 0.2 apart would just
        // meet; longer texts make neighbouring boxes overlap.
        boxCollider.size = boxCollider.size * 2.0f;
        // The collider's instance ID is kept for Easy.
        difficultyEasyInstanceID = boxCollider.GetInstanceID();
        difficultyEasy.layer = 5;
		difficultyEasy.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficultyEasy.GetComponent<Renderer>().receiveShadows = false;
		difficultyEasy.GetComponent<Renderer>().useLightProbes = false;
		difficultyEasy.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        difficultyEasyMaterial = difficultyEasy.GetComponent<Renderer>().material;
        tempColor = difficultyEasyMaterial.color;
        tempColor.a = 0.0f;
        difficultyEasyMaterial.color = tempColor;
        difficultyEasy.SetActive(false);

        //Creating the normal difficulty option
        difficultyNormal = new GameObject("DifficultyNormal");
        // The Normal choice follows the Easy recipe with the enum value NORMAL.
        difficultyNormalTextMesh = difficultyNormal.AddComponent<TextMesh>();
		difficultyNormalTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        difficultyNormalTextMesh.anchor = TextAnchor.MiddleCenter;
        difficultyNormalTextMesh.alignment = TextAlignment.Center;
		// Indexed with Difficulty.NORMAL; the same ordering rule between the array and the enum
		// applies.
		difficultyNormalTextMesh.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)Difficulty.NORMAL]);
        difficultyNormalTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        difficultyNormalTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        difficultyNormalTransform = difficultyNormal.transform;
        difficultyNormalTransform.parent = optionsPopupRoot.transform;
        // Normal is the middle choice, at x 0.5.
        difficultyNormalTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.5f, 0.5f), cameraInterface.GetComponent<Camera>());
        difficultyNormalTransform.localRotation = Quaternion.identity;
        difficultyNormalTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = difficultyNormal.GetComponent<Renderer>().bounds;
        difficultyNormalWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        difficultyNormalHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = difficultyNormal.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // The same 2.0 factor as Easy and Hard.
        boxCollider.size = boxCollider.size * 2.0f;
        difficultyNormalInstanceID = boxCollider.GetInstanceID();
        difficultyNormal.layer = 5;
		difficultyNormal.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        difficultyNormal.GetComponent<Renderer>().receiveShadows = false;
        difficultyNormal.GetComponent<Renderer>().useLightProbes = false;
        difficultyNormal.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        difficultyNormalMaterial = difficultyNormal.GetComponent<Renderer>().material;
        tempColor = difficultyNormalMaterial.color;
        tempColor.a = 0.0f;
        difficultyNormalMaterial.color = tempColor;
        difficultyNormal.SetActive(false);

        //Creating the hard difficulty option
        difficultyHard = new GameObject("DifficultyHard");
        // The Hard choice completes the difficulty row with the same recipe.
        difficultyHardTextMesh = difficultyHard.AddComponent<TextMesh>();
		difficultyHardTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        difficultyHardTextMesh.anchor = TextAnchor.MiddleCenter;
        difficultyHardTextMesh.alignment = TextAlignment.Center;
		// Indexed with Difficulty.HARD; the array has to reach at least that index.
		difficultyHardTextMesh.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)Difficulty.HARD]);
        difficultyHardTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        difficultyHardTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        difficultyHardTransform = difficultyHard.transform;
        difficultyHardTransform.parent = optionsPopupRoot.transform;
        // Hard at x 0.7 completes the row 0.3, 0.5, 0.7, symmetric about Normal at the centre.
        difficultyHardTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.7f, 0.5f), cameraInterface.GetComponent<Camera>());
        difficultyHardTransform.localRotation = Quaternion.identity;
        difficultyHardTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = difficultyHard.GetComponent<Renderer>().bounds;
        difficultyHardWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        difficultyHardHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = difficultyHard.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // 2.0, matching the other two difficulty choices.
        boxCollider.size = boxCollider.size * 2.0f;
        difficultyHardInstanceID = boxCollider.GetInstanceID();
        difficultyHard.layer = 5;
		difficultyHard.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficultyHard.GetComponent<Renderer>().receiveShadows = false;
		difficultyHard.GetComponent<Renderer>().useLightProbes = false;
		difficultyHard.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        difficultyHardMaterial = difficultyHard.GetComponent<Renderer>().material;
        tempColor = difficultyHardMaterial.color;
        tempColor.a = 0.0f;
        difficultyHardMaterial.color = tempColor;
        difficultyHard.SetActive(false);

        //Creating the options graphics title
        graphicsTitle = new GameObject("GraphicsTitle");
        // The graphics title reuses the title local; unlike the pages above, this page also has
        // row titles and extra buttons.
        titleTextMesh = graphicsTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
		// OptionsGraphics is the heading key.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsGraphics");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = graphicsTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Placed at y 0.9, above the four option rows between 0.55 and 0.25 and the button row at
        // 0.1.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.9f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        graphicsTitle.layer = 5;
        graphicsTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsTitle.GetComponent<Renderer>().receiveShadows = false;
        graphicsTitle.GetComponent<Renderer>().useLightProbes = false;
        graphicsTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsTitleMaterial = graphicsTitle.GetComponent<Renderer>().material;
        tempColor = graphicsTitleMaterial.color;
        tempColor.a = 0.0f;
        graphicsTitleMaterial.color = tempColor;
        graphicsTitle.SetActive(false);

        //Creating the options graphics bloom title.
        graphicsBloomTitle = new GameObject("GraphicsBloomTitle");
        // Row titles for the graphics page are built with the title recipe but anchored
        // differently.
        titleTextMesh = graphicsBloomTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        // MiddleLeft makes the given x the left edge of the text, so row titles of different
        // lengths line up on one margin and grow to the right.
        titleTextMesh.anchor = TextAnchor.MiddleLeft;
        titleTextMesh.alignment = TextAlignment.Center;
		// OptionsGraphicsBloom labels the first row.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsGraphicsBloom");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = graphicsBloomTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // All four row titles share x 0.085, and y steps down 0.1 per row: bloom 0.55, crease
        // shading 0.45, shadow resolution 0.35, ambient occlusion 0.25, each row's choices sitting
        // at the same y.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.085f, 0.55f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        // Row titles use 0.0035 like the choices, not the 0.004 of the page headings.
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        graphicsBloomTitle.layer = 5;
        graphicsBloomTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsBloomTitle.GetComponent<Renderer>().receiveShadows = false;
        graphicsBloomTitle.GetComponent<Renderer>().useLightProbes = false;
        graphicsBloomTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsBloomTitleMaterial = graphicsBloomTitle.GetComponent<Renderer>().material;
        tempColor = graphicsBloomTitleMaterial.color;
        tempColor.a = 0.0f;
        graphicsBloomTitleMaterial.color = tempColor;
        graphicsBloomTitle.SetActive(false);

        //Creating the options graphics bloom on option
        graphicsBloomOn = new GameObject("GraphicsBloomOn");
        // The bloom on choice uses the choice recipe with the shared OptionsOn key.
        graphicsBloomOnTextMesh = graphicsBloomOn.AddComponent<TextMesh>();
		graphicsBloomOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsBloomOnTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsBloomOnTextMesh.alignment = TextAlignment.Center;
		graphicsBloomOnTextMesh.text = LocalizationManager.Instance.GetText("OptionsOn");
        graphicsBloomOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsBloomOnTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsBloomOnTransform = graphicsBloomOn.transform;
        graphicsBloomOnTransform.parent = optionsPopupRoot.transform;
        // On at x 0.5 and off at 0.7 for the bloom, crease shading and ambient occlusion rows; the
        // shadow resolution row instead uses 0.5, 0.7 and 0.9.
        graphicsBloomOnTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.5f, 0.55f), cameraInterface.GetComponent<Camera>());
        graphicsBloomOnTransform.localRotation = Quaternion.identity;
        graphicsBloomOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsBloomOn.GetComponent<Renderer>().bounds;
        graphicsBloomOnWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsBloomOnHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsBloomOn.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // Graphics choices use the smallest factor, 1.25. Example: a text 0.08 of the screen wide
        // gets a box 0.1 wide, 0.01 beyond each side, leaving room between choices 0.2 apart and
        // rows 0.1 apart.
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsBloomOnInstanceID = boxCollider.GetInstanceID();
        graphicsBloomOn.layer = 5;
        graphicsBloomOn.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsBloomOn.GetComponent<Renderer>().receiveShadows = false;
        graphicsBloomOn.GetComponent<Renderer>().useLightProbes = false;
        graphicsBloomOn.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsBloomOnMaterial = graphicsBloomOn.GetComponent<Renderer>().material;
        tempColor = graphicsBloomOnMaterial.color;
        tempColor.a = 0.0f;
        graphicsBloomOnMaterial.color = tempColor;
        graphicsBloomOn.SetActive(false);

        //Creating the options graphics bloom off option
        graphicsBloomOff = new GameObject("GraphicsBloomOff");
        // Bloom off mirrors bloom on with the OptionsOff key.
        graphicsBloomOffTextMesh = graphicsBloomOff.AddComponent<TextMesh>();
		graphicsBloomOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsBloomOffTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsBloomOffTextMesh.alignment = TextAlignment.Center;
		// Shared OptionsOff key.
		graphicsBloomOffTextMesh.text = LocalizationManager.Instance.GetText("OptionsOff");
        graphicsBloomOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsBloomOffTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsBloomOffTransform = graphicsBloomOff.transform;
        graphicsBloomOffTransform.parent = optionsPopupRoot.transform;
        // x 0.7, 0.2 to the right of the on choice in the same row at y 0.55.
        graphicsBloomOffTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.7f, 0.55f), cameraInterface.GetComponent<Camera>());
        graphicsBloomOffTransform.localRotation = Quaternion.identity;
        graphicsBloomOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsBloomOff.GetComponent<Renderer>().bounds;
        graphicsBloomOffWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsBloomOffHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsBloomOff.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // 1.25, as for every graphics choice.
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsBloomOffInstanceID = boxCollider.GetInstanceID();
        graphicsBloomOff.layer = 5;
        graphicsBloomOff.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsBloomOff.GetComponent<Renderer>().receiveShadows = false;
        graphicsBloomOff.GetComponent<Renderer>().useLightProbes = false;
        graphicsBloomOff.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsBloomOffMaterial = graphicsBloomOff.GetComponent<Renderer>().material;
        tempColor = graphicsBloomOffMaterial.color;
        tempColor.a = 0.0f;
        graphicsBloomOffMaterial.color = tempColor;
        graphicsBloomOff.SetActive(false);

        //Creating the options graphics crease shading title.
        graphicsCreaseShadingTitle = new GameObject("GraphicsCreaseShadingTitle");
        // Second row title, same left-anchored recipe as the bloom title.
        titleTextMesh = graphicsCreaseShadingTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        // MiddleLeft again, so this title shares the 0.085 left margin.
        titleTextMesh.anchor = TextAnchor.MiddleLeft;
        titleTextMesh.alignment = TextAlignment.Center;
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsGraphicsCreaseShading");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = graphicsCreaseShadingTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Row y 0.45, 0.1 below the bloom row.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.085f, 0.45f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        graphicsCreaseShadingTitle.layer = 5;
        graphicsCreaseShadingTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsCreaseShadingTitle.GetComponent<Renderer>().receiveShadows = false;
        graphicsCreaseShadingTitle.GetComponent<Renderer>().useLightProbes = false;
        graphicsCreaseShadingTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsCreaseShadingTitleMaterial = graphicsCreaseShadingTitle.GetComponent<Renderer>().material;
        tempColor = graphicsCreaseShadingTitleMaterial.color;
        tempColor.a = 0.0f;
        graphicsCreaseShadingTitleMaterial.color = tempColor;
        graphicsCreaseShadingTitle.SetActive(false);

        //Creating the options graphics crease shading on option
        graphicsCreaseShadingOn = new GameObject("GraphicsCreaseShadingOn");
        // Crease shading on, at the start of the second row's choices.
        graphicsCreaseShadingOnTextMesh = graphicsCreaseShadingOn.AddComponent<TextMesh>();
		graphicsCreaseShadingOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsCreaseShadingOnTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsCreaseShadingOnTextMesh.alignment = TextAlignment.Center;
		graphicsCreaseShadingOnTextMesh.text = LocalizationManager.Instance.GetText("OptionsOn");
        graphicsCreaseShadingOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsCreaseShadingOnTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsCreaseShadingOnTransform = graphicsCreaseShadingOn.transform;
        graphicsCreaseShadingOnTransform.parent = optionsPopupRoot.transform;
        // (0.5, 0.45), under the bloom on choice.
        graphicsCreaseShadingOnTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.5f, 0.45f), cameraInterface.GetComponent<Camera>());
        graphicsCreaseShadingOnTransform.localRotation = Quaternion.identity;
        graphicsCreaseShadingOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsCreaseShadingOn.GetComponent<Renderer>().bounds;
        graphicsCreaseShadingOnWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsCreaseShadingOnHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsCreaseShadingOn.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // The small 1.25 factor keeps this box clear of the bloom row 0.1 above for texts of
        // moderate height.
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsCreaseShadingOnInstanceID = boxCollider.GetInstanceID();
        graphicsCreaseShadingOn.layer = 5;
        graphicsCreaseShadingOn.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsCreaseShadingOn.GetComponent<Renderer>().receiveShadows = false;
        graphicsCreaseShadingOn.GetComponent<Renderer>().useLightProbes = false;
        graphicsCreaseShadingOn.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsCreaseShadingOnMaterial = graphicsCreaseShadingOn.GetComponent<Renderer>().material;
        tempColor = graphicsCreaseShadingOnMaterial.color;
        tempColor.a = 0.0f;
        graphicsCreaseShadingOnMaterial.color = tempColor;
        graphicsCreaseShadingOn.SetActive(false);

        //Creating the options graphics crease shading off option
        graphicsCreaseShadingOff = new GameObject("GraphicsCreaseShadingOff");
        // Crease shading off, mirroring the on choice.
        graphicsCreaseShadingOffTextMesh = graphicsCreaseShadingOff.AddComponent<TextMesh>();
		graphicsCreaseShadingOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsCreaseShadingOffTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsCreaseShadingOffTextMesh.alignment = TextAlignment.Center;
		graphicsCreaseShadingOffTextMesh.text = LocalizationManager.Instance.GetText("OptionsOff");
        graphicsCreaseShadingOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsCreaseShadingOffTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsCreaseShadingOffTransform = graphicsCreaseShadingOff.transform;
        graphicsCreaseShadingOffTransform.parent = optionsPopupRoot.transform;
        // (0.7, 0.45), under the bloom off choice.
        graphicsCreaseShadingOffTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.7f, 0.45f), cameraInterface.GetComponent<Camera>());
        graphicsCreaseShadingOffTransform.localRotation = Quaternion.identity;
        graphicsCreaseShadingOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsCreaseShadingOff.GetComponent<Renderer>().bounds;
        graphicsCreaseShadingOffWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsCreaseShadingOffHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsCreaseShadingOff.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsCreaseShadingOffInstanceID = boxCollider.GetInstanceID();
        graphicsCreaseShadingOff.layer = 5;
        graphicsCreaseShadingOff.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsCreaseShadingOff.GetComponent<Renderer>().receiveShadows = false;
        graphicsCreaseShadingOff.GetComponent<Renderer>().useLightProbes = false;
        graphicsCreaseShadingOff.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsCreaseShadingOffMaterial = graphicsCreaseShadingOff.GetComponent<Renderer>().material;
        tempColor = graphicsCreaseShadingOffMaterial.color;
        tempColor.a = 0.0f;
        graphicsCreaseShadingOffMaterial.color = tempColor;
        graphicsCreaseShadingOff.SetActive(false);

        //Creating the options graphics shadow resolution title.
        graphicsShadowResolutionTitle = new GameObject("GraphicsShadowResolutionTitle");
        // Third row title for shadow resolution.
        titleTextMesh = graphicsShadowResolutionTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleLeft;
        titleTextMesh.alignment = TextAlignment.Center;
		// OptionsGraphicsShadowResolution is the key for this row.
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsGraphicsShadowResolution");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = graphicsShadowResolutionTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Row y 0.35.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.085f, 0.35f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        graphicsShadowResolutionTitle.layer = 5;
        graphicsShadowResolutionTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsShadowResolutionTitle.GetComponent<Renderer>().receiveShadows = false;
        graphicsShadowResolutionTitle.GetComponent<Renderer>().useLightProbes = false;
        graphicsShadowResolutionTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsShadowResolutionTitleMaterial = graphicsShadowResolutionTitle.GetComponent<Renderer>().material;
        tempColor = graphicsShadowResolutionTitleMaterial.color;
        tempColor.a = 0.0f;
        graphicsShadowResolutionTitleMaterial.color = tempColor;
        graphicsShadowResolutionTitle.SetActive(false);

        //Creating the options graphics shadow resolution high option
        graphicsShadowResolutionHigh = new GameObject("GraphicsShadowResolutionHigh");
        // This row has three choices instead of on and off.
        graphicsShadowResolutionHighTextMesh = graphicsShadowResolutionHigh.AddComponent<TextMesh>();
		graphicsShadowResolutionHighTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsShadowResolutionHighTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsShadowResolutionHighTextMesh.alignment = TextAlignment.Center;
		// OptionsHigh is used only by this choice.
		graphicsShadowResolutionHighTextMesh.text = LocalizationManager.Instance.GetText("OptionsHigh");
        graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsShadowResolutionHighTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsShadowResolutionHighTransform = graphicsShadowResolutionHigh.transform;
        graphicsShadowResolutionHighTransform.parent = optionsPopupRoot.transform;
        // High is placed first, at x 0.5, in line with the on choices of the other rows.
        graphicsShadowResolutionHighTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.5f, 0.35f), cameraInterface.GetComponent<Camera>());
        graphicsShadowResolutionHighTransform.localRotation = Quaternion.identity;
        graphicsShadowResolutionHighTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsShadowResolutionHigh.GetComponent<Renderer>().bounds;
        graphicsShadowResolutionHighWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsShadowResolutionHighHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsShadowResolutionHigh.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // 1.25, like every graphics choice.
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsShadowResolutionHighInstanceID = boxCollider.GetInstanceID();
        graphicsShadowResolutionHigh.layer = 5;
        graphicsShadowResolutionHigh.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsShadowResolutionHigh.GetComponent<Renderer>().receiveShadows = false;
        graphicsShadowResolutionHigh.GetComponent<Renderer>().useLightProbes = false;
        graphicsShadowResolutionHigh.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsShadowResolutionHighMaterial = graphicsShadowResolutionHigh.GetComponent<Renderer>().material;
        tempColor = graphicsShadowResolutionHighMaterial.color;
        tempColor.a = 0.0f;
        graphicsShadowResolutionHighMaterial.color = tempColor;
        graphicsShadowResolutionHigh.SetActive(false);

        //Creating the options graphics shadow resolution medium option
        graphicsShadowResolutionMedium = new GameObject("GraphicsShadowResolutionMedium");
        // Medium, the second of the three shadow resolution choices.
        graphicsShadowResolutionMediumTextMesh = graphicsShadowResolutionMedium.AddComponent<TextMesh>();
		graphicsShadowResolutionMediumTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsShadowResolutionMediumTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsShadowResolutionMediumTextMesh.alignment = TextAlignment.Center;
		// OptionsMedium key.
		graphicsShadowResolutionMediumTextMesh.text = LocalizationManager.Instance.GetText("OptionsMedium");
        graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsShadowResolutionMediumTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsShadowResolutionMediumTransform = graphicsShadowResolutionMedium.transform;
        graphicsShadowResolutionMediumTransform.parent = optionsPopupRoot.transform;
        // x 0.7, in line with the off choices of the other rows.
        graphicsShadowResolutionMediumTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.7f, 0.35f), cameraInterface.GetComponent<Camera>());
        graphicsShadowResolutionMediumTransform.localRotation = Quaternion.identity;
        graphicsShadowResolutionMediumTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsShadowResolutionMedium.GetComponent<Renderer>().bounds;
        graphicsShadowResolutionMediumWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsShadowResolutionMediumHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsShadowResolutionMedium.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsShadowResolutionMediumInstanceID = boxCollider.GetInstanceID();
        graphicsShadowResolutionMedium.layer = 5;
        graphicsShadowResolutionMedium.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsShadowResolutionMedium.GetComponent<Renderer>().receiveShadows = false;
        graphicsShadowResolutionMedium.GetComponent<Renderer>().useLightProbes = false;
        graphicsShadowResolutionMedium.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsShadowResolutionMediumMaterial = graphicsShadowResolutionMedium.GetComponent<Renderer>().material;
        tempColor = graphicsShadowResolutionMediumMaterial.color;
        tempColor.a = 0.0f;
        graphicsShadowResolutionMediumMaterial.color = tempColor;
        graphicsShadowResolutionMedium.SetActive(false);

        //Creating the options graphics shadow resolution low option
        graphicsShadowResolutionLow = new GameObject("GraphicsShadowResolutionLow");
        // Low, the third shadow resolution choice.
        graphicsShadowResolutionLowTextMesh = graphicsShadowResolutionLow.AddComponent<TextMesh>();
		graphicsShadowResolutionLowTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsShadowResolutionLowTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsShadowResolutionLowTextMesh.alignment = TextAlignment.Center;
		graphicsShadowResolutionLowTextMesh.text = LocalizationManager.Instance.GetText("OptionsLow");
        graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsShadowResolutionLowTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsShadowResolutionLowTransform = graphicsShadowResolutionLow.transform;
        graphicsShadowResolutionLowTransform.parent = optionsPopupRoot.transform;
        // Low sits at x 0.9, the farthest right of any graphics choice; with MiddleCenter
        // anchoring, half its width extends past that point toward the screen edge.
        graphicsShadowResolutionLowTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.9f, 0.35f), cameraInterface.GetComponent<Camera>());
        graphicsShadowResolutionLowTransform.localRotation = Quaternion.identity;
        graphicsShadowResolutionLowTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsShadowResolutionLow.GetComponent<Renderer>().bounds;
        graphicsShadowResolutionLowWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsShadowResolutionLowHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsShadowResolutionLow.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsShadowResolutionLowInstanceID = boxCollider.GetInstanceID();
        graphicsShadowResolutionLow.layer = 5;
        graphicsShadowResolutionLow.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsShadowResolutionLow.GetComponent<Renderer>().receiveShadows = false;
        graphicsShadowResolutionLow.GetComponent<Renderer>().useLightProbes = false;
        graphicsShadowResolutionLow.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsShadowResolutionLowMaterial = graphicsShadowResolutionLow.GetComponent<Renderer>().material;
        tempColor = graphicsShadowResolutionLowMaterial.color;
        tempColor.a = 0.0f;
        graphicsShadowResolutionLowMaterial.color = tempColor;
        graphicsShadowResolutionLow.SetActive(false);

        //Creating the options graphics ambient occlusion title
        graphicsAmbientOcclusionTitle = new GameObject("GraphicsAmbientOcclusionTitle");
        // Fourth and last row title, for ambient occlusion.
        titleTextMesh = graphicsAmbientOcclusionTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleLeft;
        titleTextMesh.alignment = TextAlignment.Center;
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsGraphicsAmbientOcclusion");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = graphicsAmbientOcclusionTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Row y 0.25, the lowest of the four rows.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.085f, 0.25f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        graphicsAmbientOcclusionTitle.layer = 5;
        graphicsAmbientOcclusionTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsAmbientOcclusionTitle.GetComponent<Renderer>().receiveShadows = false;
        graphicsAmbientOcclusionTitle.GetComponent<Renderer>().useLightProbes = false;
        graphicsAmbientOcclusionTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsAmbientOcclusionTitleMaterial = graphicsAmbientOcclusionTitle.GetComponent<Renderer>().material;
        tempColor = graphicsAmbientOcclusionTitleMaterial.color;
        tempColor.a = 0.0f;
        graphicsAmbientOcclusionTitleMaterial.color = tempColor;
        graphicsAmbientOcclusionTitle.SetActive(false);

        //Creating the options graphics ambient occlusion on option
        graphicsAmbientOcclusionOn = new GameObject("GraphicsAmbientOcclusionOn");
        // Ambient occlusion on, using the shared OptionsOn key.
        graphicsAmbientOcclusionOnTextMesh = graphicsAmbientOcclusionOn.AddComponent<TextMesh>();
		graphicsAmbientOcclusionOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsAmbientOcclusionOnTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsAmbientOcclusionOnTextMesh.alignment = TextAlignment.Center;
		graphicsAmbientOcclusionOnTextMesh.text = LocalizationManager.Instance.GetText("OptionsOn");
        graphicsAmbientOcclusionOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsAmbientOcclusionOnTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsAmbientOcclusionOnTransform = graphicsAmbientOcclusionOn.transform;
        graphicsAmbientOcclusionOnTransform.parent = optionsPopupRoot.transform;
        // (0.5, 0.25), in line with the other rows' first choice.
        graphicsAmbientOcclusionOnTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.5f, 0.25f), cameraInterface.GetComponent<Camera>());
        graphicsAmbientOcclusionOnTransform.localRotation = Quaternion.identity;
        graphicsAmbientOcclusionOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsAmbientOcclusionOn.GetComponent<Renderer>().bounds;
        graphicsAmbientOcclusionOnWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsAmbientOcclusionOnHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsAmbientOcclusionOn.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsAmbientOcclusionOnInstanceID = boxCollider.GetInstanceID();
        graphicsAmbientOcclusionOn.layer = 5;
        graphicsAmbientOcclusionOn.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsAmbientOcclusionOn.GetComponent<Renderer>().receiveShadows = false;
        graphicsAmbientOcclusionOn.GetComponent<Renderer>().useLightProbes = false;
        graphicsAmbientOcclusionOn.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsAmbientOcclusionOnMaterial = graphicsAmbientOcclusionOn.GetComponent<Renderer>().material;
        tempColor = graphicsAmbientOcclusionOnMaterial.color;
        tempColor.a = 0.0f;
        graphicsAmbientOcclusionOnMaterial.color = tempColor;
        graphicsAmbientOcclusionOn.SetActive(false);

        //Creating the options graphics ambient occlusion off option
        graphicsAmbientOcclusionOff = new GameObject("GraphicsAmbientOcclusionOff");
        // Ambient occlusion off, using OptionsOff.
        graphicsAmbientOcclusionOffTextMesh = graphicsAmbientOcclusionOff.AddComponent<TextMesh>();
		graphicsAmbientOcclusionOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsAmbientOcclusionOffTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsAmbientOcclusionOffTextMesh.alignment = TextAlignment.Center;
		graphicsAmbientOcclusionOffTextMesh.text = LocalizationManager.Instance.GetText("OptionsOff");
        graphicsAmbientOcclusionOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        graphicsAmbientOcclusionOffTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsAmbientOcclusionOffTransform = graphicsAmbientOcclusionOff.transform;
        graphicsAmbientOcclusionOffTransform.parent = optionsPopupRoot.transform;
        // (0.7, 0.25), in line with the other rows' second choice.
        graphicsAmbientOcclusionOffTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.7f, 0.25f), cameraInterface.GetComponent<Camera>());
        graphicsAmbientOcclusionOffTransform.localRotation = Quaternion.identity;
        graphicsAmbientOcclusionOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsAmbientOcclusionOff.GetComponent<Renderer>().bounds;
        graphicsAmbientOcclusionOffWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsAmbientOcclusionOffHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsAmbientOcclusionOff.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsAmbientOcclusionOffInstanceID = boxCollider.GetInstanceID();
        graphicsAmbientOcclusionOff.layer = 5;
        graphicsAmbientOcclusionOff.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsAmbientOcclusionOff.GetComponent<Renderer>().receiveShadows = false;
        graphicsAmbientOcclusionOff.GetComponent<Renderer>().useLightProbes = false;
        graphicsAmbientOcclusionOff.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsAmbientOcclusionOffMaterial = graphicsAmbientOcclusionOff.GetComponent<Renderer>().material;
        tempColor = graphicsAmbientOcclusionOffMaterial.color;
        tempColor.a = 0.0f;
        graphicsAmbientOcclusionOffMaterial.color = tempColor;
        graphicsAmbientOcclusionOff.SetActive(false);
            
        //Creating the options graphics default option
        graphicsDefault = new GameObject("GraphicsDefault");
        // Default and Apply complete the graphics page as two buttons in a bottom row.
        graphicsDefaultTextMesh = graphicsDefault.AddComponent<TextMesh>();
		graphicsDefaultTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsDefaultTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsDefaultTextMesh.alignment = TextAlignment.Center;
		// OptionsDefault supplies the button text.
		graphicsDefaultTextMesh.text = LocalizationManager.Instance.GetText("OptionsDefault");
        // Default and Apply start white like the titles rather than gray, yet they get colliders
        // and measured sizes like the other choices.
        graphicsDefaultTextMesh.color = Color.white;
        graphicsDefaultTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsDefaultTransform = graphicsDefault.transform;
        graphicsDefaultTransform.parent = optionsPopupRoot.transform;
        // The button row sits at y 0.1, with Default at x 0.6 and Apply at 0.8.
        graphicsDefaultTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.1f), cameraInterface.GetComponent<Camera>());
        graphicsDefaultTransform.localRotation = Quaternion.identity;
        graphicsDefaultTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsDefault.GetComponent<Renderer>().bounds;
        graphicsDefaultWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsDefaultHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsDefault.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // 1.25, the same factor as the graphics choices above.
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsDefaultInstanceID = boxCollider.GetInstanceID();
        graphicsDefault.layer = 5;
        graphicsDefault.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsDefault.GetComponent<Renderer>().receiveShadows = false;
        graphicsDefault.GetComponent<Renderer>().useLightProbes = false;
        graphicsDefault.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsDefaultMaterial = graphicsDefault.GetComponent<Renderer>().material;
        tempColor = graphicsDefaultMaterial.color;
        tempColor.a = 0.0f;
        graphicsDefaultMaterial.color = tempColor;
        graphicsDefault.SetActive(false);

        //Creating the options graphics apply option
        graphicsApply = new GameObject("GraphicsApply");
        // Apply follows the same recipe as Default.
        graphicsApplyTextMesh = graphicsApply.AddComponent<TextMesh>();
		graphicsApplyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        graphicsApplyTextMesh.anchor = TextAnchor.MiddleCenter;
        graphicsApplyTextMesh.alignment = TextAlignment.Center;
		// OptionsApply supplies the button text.
		graphicsApplyTextMesh.text = LocalizationManager.Instance.GetText("OptionsApply");
        graphicsApplyTextMesh.color = Color.white;
        graphicsApplyTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        graphicsApplyTransform = graphicsApply.transform;
        graphicsApplyTransform.parent = optionsPopupRoot.transform;
        // (0.8, 0.1), 0.2 to the right of Default.
        graphicsApplyTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.1f), cameraInterface.GetComponent<Camera>());
        graphicsApplyTransform.localRotation = Quaternion.identity;
        graphicsApplyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = graphicsApply.GetComponent<Renderer>().bounds;
        graphicsApplyWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        graphicsApplyHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = graphicsApply.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.25f;
        graphicsApplyInstanceID = boxCollider.GetInstanceID();
        graphicsApply.layer = 5;
        graphicsApply.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        graphicsApply.GetComponent<Renderer>().receiveShadows = false;
        graphicsApply.GetComponent<Renderer>().useLightProbes = false;
        graphicsApply.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        graphicsApplyMaterial = graphicsApply.GetComponent<Renderer>().material;
        tempColor = graphicsApplyMaterial.color;
        tempColor.a = 0.0f;
        graphicsApplyMaterial.color = tempColor;
        graphicsApply.SetActive(false);

        //Creating the options controls title
        controlsTitle = new GameObject("ControlsTitle");
        // The controls title reuses the title local and recipe.
        titleTextMesh = controlsTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsControls");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = controlsTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // The same point (0.5, 0.75) as the music, sound and difficulty titles.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.75f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        controlsTitle.layer = 5;
        controlsTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        controlsTitle.GetComponent<Renderer>().receiveShadows = false;
        controlsTitle.GetComponent<Renderer>().useLightProbes = false;
        controlsTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        controlsTitleMaterial = controlsTitle.GetComponent<Renderer>().material;
        tempColor = controlsTitleMaterial.color;
        tempColor.a = 0.0f;
        controlsTitleMaterial.color = tempColor;
        controlsTitle.SetActive(false);

        //Creating the controls directional pad option
        controlsDirectionalPad = new GameObject("ControlsDirectionalPad");
        // The directional pad choice follows the choice recipe, with its own text key.
        controlsDirectionalPadTextMesh = controlsDirectionalPad.AddComponent<TextMesh>();
		controlsDirectionalPadTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        controlsDirectionalPadTextMesh.anchor = TextAnchor.MiddleCenter;
        controlsDirectionalPadTextMesh.alignment = TextAlignment.Center;
		controlsDirectionalPadTextMesh.text = LocalizationManager.Instance.GetText("OptionsControlsDirectionalPad");
        controlsDirectionalPadTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        controlsDirectionalPadTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        controlsDirectionalPadTransform = controlsDirectionalPad.transform;
        controlsDirectionalPadTransform.parent = optionsPopupRoot.transform;
        // (0.4, 0.5), the same point as the music and sound on choices.
        controlsDirectionalPadTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.5f), cameraInterface.GetComponent<Camera>());
        controlsDirectionalPadTransform.localRotation = Quaternion.identity;
        controlsDirectionalPadTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        // Unlike most choices, this block reads no bounds; the collider still fits the text,
        // because it sizes itself from the mesh when added, and the 2.0 factor then enlarges it.
        boxCollider = controlsDirectionalPad.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 2.0f;
        // The collider's instance ID is stored as for every other selectable label.
        controlsDirectionalPadInstanceID = boxCollider.GetInstanceID();
        controlsDirectionalPad.layer = 5;
		controlsDirectionalPad.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		controlsDirectionalPad.GetComponent<Renderer>().receiveShadows = false;
		controlsDirectionalPad.GetComponent<Renderer>().useLightProbes = false;
		controlsDirectionalPad.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        controlsDirectionalPadMaterial = controlsDirectionalPad.GetComponent<Renderer>().material;
        tempColor = controlsDirectionalPadMaterial.color;
        tempColor.a = 0.0f;
        controlsDirectionalPadMaterial.color = tempColor;
        controlsDirectionalPad.SetActive(false);

        //Creating the controls joystick option
        controlsJoystick = new GameObject("ControlsJoystick");
        // The joystick choice mirrors the directional pad block.
        controlsJoystickTextMesh = controlsJoystick.AddComponent<TextMesh>();
		controlsJoystickTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        controlsJoystickTextMesh.anchor = TextAnchor.MiddleCenter;
        controlsJoystickTextMesh.alignment = TextAlignment.Center;
		controlsJoystickTextMesh.text = LocalizationManager.Instance.GetText("OptionsControlsJoystick");
        controlsJoystickTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        controlsJoystickTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        controlsJoystickTransform = controlsJoystick.transform;
        controlsJoystickTransform.parent = optionsPopupRoot.transform;
        // (0.6, 0.5), to the right of the directional pad, 0.2 apart.
        controlsJoystickTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.5f), cameraInterface.GetComponent<Camera>());
        controlsJoystickTransform.localRotation = Quaternion.identity;
        controlsJoystickTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        boxCollider = controlsJoystick.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // 2.0, the same factor as the directional pad and the difficulty choices.
        boxCollider.size = boxCollider.size * 2.0f;
        controlsJoystickInstanceID = boxCollider.GetInstanceID();
        controlsJoystick.layer = 5;
		controlsJoystick.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		controlsJoystick.GetComponent<Renderer>().receiveShadows = false;
		controlsJoystick.GetComponent<Renderer>().useLightProbes = false;
		controlsJoystick.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        controlsJoystickMaterial = controlsJoystick.GetComponent<Renderer>().material;
        tempColor = controlsJoystickMaterial.color;
        tempColor.a = 0.0f;
        controlsJoystickMaterial.color = tempColor;
        controlsJoystick.SetActive(false);

        //Creating the options language title.
        languageTitle = new GameObject("LanguageTitle");
        // The language title reuses the title recipe with the selected-language font, even though
        // the language names below use fixed fonts.
        titleTextMesh = languageTitle.AddComponent<TextMesh>();
		titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
		titleTextMesh.text = LocalizationManager.Instance.GetText("OptionsLanguage");
        titleTextMesh.color = Color.white;
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        titleTransform = languageTitle.transform;
        titleTransform.parent = optionsPopupRoot.transform;
        // Placed at y 0.8, above the top row of language names at 0.6.
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(1, new Vector2(0.5f, 0.8f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
        languageTitle.layer = 5;
        languageTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageTitle.GetComponent<Renderer>().receiveShadows = false;
        languageTitle.GetComponent<Renderer>().useLightProbes = false;
        languageTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageTitleMaterial = languageTitle.GetComponent<Renderer>().material;
        tempColor = languageTitleMaterial.color;
        tempColor.a = 0.0f;
        languageTitleMaterial.color = tempColor;
        languageTitle.SetActive(false);

		//Creating the English option
        languageEnglish = new GameObject("LanguageEnglish");
        // Each language name is rendered in its own script, so its font is chosen by script rather
        // than by the selected language; Latin covers the first seven names.
        languageEnglishTextMesh = languageEnglish.AddComponent<TextMesh>();
		// Font and material both come from GetLatinFont, keeping the pair matched as every label
		// requires.
		languageEnglishTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageEnglishTextMesh.anchor = TextAnchor.MiddleCenter;
        languageEnglishTextMesh.alignment = TextAlignment.Center;
        // The name is a literal, not a GetText lookup, so it reads the same whichever language is
        // active.
        languageEnglishTextMesh.text = "English";
        languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageEnglishTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageEnglishTransform = languageEnglish.transform;
        languageEnglishTransform.parent = optionsPopupRoot.transform;
        // The twelve language choices form a grid of four columns at x 0.2, 0.4, 0.6, 0.8 and
        // three rows at y 0.6, 0.4, 0.2, filled left to right, top to bottom: English, German,
        // Dutch, French; Italian, Spanish, Brazilian Portuguese, Russian; Japanese, Korean,
        // Simplified Chinese, Traditional Chinese.
        languageEnglishTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.6f), cameraInterface.GetComponent<Camera>());
        languageEnglishTransform.localRotation = Quaternion.identity;
        languageEnglishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageEnglish.GetComponent<Renderer>().bounds;
        languageEnglishWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageEnglishHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageEnglish.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        // Factor 1.5. Example: a name 0.12 of the screen wide gets a box 0.18 wide, reaching 0.09
        // from its centre, so columns 0.2 apart keep a gap of 0.02 between neighbours of that
        // width.
        boxCollider.size = boxCollider.size * 1.5f;
        // The collider's ID for English, used the same way as every other stored ID.
        languageEnglishInstanceID = boxCollider.GetInstanceID();
        languageEnglish.layer = 5;
        languageEnglish.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageEnglish.GetComponent<Renderer>().receiveShadows = false;
        languageEnglish.GetComponent<Renderer>().useLightProbes = false;
        languageEnglish.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageEnglishMaterial = languageEnglish.GetComponent<Renderer>().material;
        tempColor = languageEnglishMaterial.color;
        tempColor.a = 0.0f;
        languageEnglishMaterial.color = tempColor;
        languageEnglish.SetActive(false);

        //Creating the German option
        languageGerman = new GameObject("LanguageGerman");
        // German uses the Latin font as well.
        languageGermanTextMesh = languageGerman.AddComponent<TextMesh>();
		languageGermanTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageGermanTextMesh.anchor = TextAnchor.MiddleCenter;
        languageGermanTextMesh.alignment = TextAlignment.Center;
        // A fixed name, like English.
        languageGermanTextMesh.text = "Deutsch";
        languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageGermanTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageGermanTransform = languageGerman.transform;
        languageGermanTransform.parent = optionsPopupRoot.transform;
        // Second column of the top row, x 0.4.
        languageGermanTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.6f), cameraInterface.GetComponent<Camera>());
        languageGermanTransform.localRotation = Quaternion.identity;
        languageGermanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageGerman.GetComponent<Renderer>().bounds;
        languageGermanWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageGermanHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageGerman.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageGermanInstanceID = boxCollider.GetInstanceID();
        languageGerman.layer = 5;
        languageGerman.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageGerman.GetComponent<Renderer>().receiveShadows = false;
        languageGerman.GetComponent<Renderer>().useLightProbes = false;
        languageGerman.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageGermanMaterial = languageGerman.GetComponent<Renderer>().material;
        tempColor = languageGermanMaterial.color;
        tempColor.a = 0.0f;
        languageGermanMaterial.color = tempColor;
        languageGerman.SetActive(false);

        //Creating the Dutch option
        languageDutch = new GameObject("LanguageDutch");
        languageDutchTextMesh = languageDutch.AddComponent<TextMesh>();
		languageDutchTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageDutchTextMesh.anchor = TextAnchor.MiddleCenter;
        languageDutchTextMesh.alignment = TextAlignment.Center;
        // A fixed name, in the Latin font.
        languageDutchTextMesh.text = "Nederlands";
        languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageDutchTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageDutchTransform = languageDutch.transform;
        languageDutchTransform.parent = optionsPopupRoot.transform;
        // Third column of the top row, x 0.6.
        languageDutchTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.6f), cameraInterface.GetComponent<Camera>());
        languageDutchTransform.localRotation = Quaternion.identity;
        languageDutchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageDutch.GetComponent<Renderer>().bounds;
        languageDutchWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageDutchHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageDutch.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageDutchInstanceID = boxCollider.GetInstanceID();
        languageDutch.layer = 5;
        languageDutch.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageDutch.GetComponent<Renderer>().receiveShadows = false;
        languageDutch.GetComponent<Renderer>().useLightProbes = false;
        languageDutch.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageDutchMaterial = languageDutch.GetComponent<Renderer>().material;
        tempColor = languageDutchMaterial.color;
        tempColor.a = 0.0f;
        languageDutchMaterial.color = tempColor;
        languageDutch.SetActive(false);

        //Creating the French option        
        languageFrench = new GameObject("LanguageFrench");
        languageFrenchTextMesh = languageFrench.AddComponent<TextMesh>();
		languageFrenchTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageFrenchTextMesh.anchor = TextAnchor.MiddleCenter;
        languageFrenchTextMesh.alignment = TextAlignment.Center;
        // The literal holds an accented character, which the Latin font has to provide.
        languageFrenchTextMesh.text = "Français";
        languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageFrenchTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageFrenchTransform = languageFrench.transform;
        languageFrenchTransform.parent = optionsPopupRoot.transform;
        // Last column of the top row, x 0.8.
        languageFrenchTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.6f), cameraInterface.GetComponent<Camera>());
        languageFrenchTransform.localRotation = Quaternion.identity;
        languageFrenchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageFrench.GetComponent<Renderer>().bounds;
        languageFrenchWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageFrenchHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageFrench.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageFrenchInstanceID = boxCollider.GetInstanceID();
        languageFrench.layer = 5;
        languageFrench.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageFrench.GetComponent<Renderer>().receiveShadows = false;
        languageFrench.GetComponent<Renderer>().useLightProbes = false;
        languageFrench.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageFrenchMaterial = languageFrench.GetComponent<Renderer>().material;
        tempColor = languageFrenchMaterial.color;
        tempColor.a = 0.0f;
        languageFrenchMaterial.color = tempColor;
        languageFrench.SetActive(false);

        //Creating the Italian option
        languageItalian = new GameObject("LanguageItalian");
        languageItalianTextMesh = languageItalian.AddComponent<TextMesh>();
		languageItalianTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageItalianTextMesh.anchor = TextAnchor.MiddleCenter;
        languageItalianTextMesh.alignment = TextAlignment.Center;
        languageItalianTextMesh.text = "Italiano";
        languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageItalianTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageItalianTransform = languageItalian.transform;
        languageItalianTransform.parent = optionsPopupRoot.transform;
        // Italian starts the second row at (0.2, 0.4).
        languageItalianTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.4f), cameraInterface.GetComponent<Camera>());
        languageItalianTransform.localRotation = Quaternion.identity;
        languageItalianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageItalian.GetComponent<Renderer>().bounds;
        languageItalianWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageItalianHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageItalian.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageItalianInstanceID = boxCollider.GetInstanceID();
        languageItalian.layer = 5;
        languageItalian.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageItalian.GetComponent<Renderer>().receiveShadows = false;
        languageItalian.GetComponent<Renderer>().useLightProbes = false;
        languageItalian.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageItalianMaterial = languageItalian.GetComponent<Renderer>().material;
        tempColor = languageItalianMaterial.color;
        tempColor.a = 0.0f;
        languageItalianMaterial.color = tempColor;
        languageItalian.SetActive(false);

        //Creating the Spanish option
        languageSpanish = new GameObject("LanguageSpanish");
        languageSpanishTextMesh = languageSpanish.AddComponent<TextMesh>();
		languageSpanishTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageSpanishTextMesh.anchor = TextAnchor.MiddleCenter;
        languageSpanishTextMesh.alignment = TextAlignment.Center;
        // Another accented literal for the Latin font.
        languageSpanishTextMesh.text = "Español";
        languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageSpanishTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageSpanishTransform = languageSpanish.transform;
        languageSpanishTransform.parent = optionsPopupRoot.transform;
        // Second column of the middle row.
        languageSpanishTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.4f), cameraInterface.GetComponent<Camera>());
        languageSpanishTransform.localRotation = Quaternion.identity;
        languageSpanishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageSpanish.GetComponent<Renderer>().bounds;
        languageSpanishWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageSpanishHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageSpanish.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageSpanishInstanceID = boxCollider.GetInstanceID();
        languageSpanish.layer = 5;
        languageSpanish.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageSpanish.GetComponent<Renderer>().receiveShadows = false;
        languageSpanish.GetComponent<Renderer>().useLightProbes = false;
        languageSpanish.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageSpanishMaterial = languageSpanish.GetComponent<Renderer>().material;
        tempColor = languageSpanishMaterial.color;
        tempColor.a = 0.0f;
        languageSpanishMaterial.color = tempColor;
        languageSpanish.SetActive(false);

        //Creating the Brazilian Portuguese option
        languageBrazilianPortuguese = new GameObject("LanguageBrazilianPortuguese");
        languageBrazilianPortugueseTextMesh = languageBrazilianPortuguese.AddComponent<TextMesh>();
		languageBrazilianPortugueseTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        languageBrazilianPortugueseTextMesh.anchor = TextAnchor.MiddleCenter;
        languageBrazilianPortugueseTextMesh.alignment = TextAlignment.Center;
        // The longest name in the grid, so it gets the widest measured size and collider.
        languageBrazilianPortugueseTextMesh.text = "Português (BR)";
        languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageBrazilianPortugueseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        languageBrazilianPortugueseTransform = languageBrazilianPortuguese.transform;
        languageBrazilianPortugueseTransform.parent = optionsPopupRoot.transform;
        // Third column of the middle row.
        languageBrazilianPortugueseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.4f), cameraInterface.GetComponent<Camera>());
        languageBrazilianPortugueseTransform.localRotation = Quaternion.identity;
        languageBrazilianPortugueseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageBrazilianPortuguese.GetComponent<Renderer>().bounds;
        languageBrazilianPortugueseWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageBrazilianPortugueseHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageBrazilianPortuguese.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageBrazilianPortugueseInstanceID = boxCollider.GetInstanceID();
        languageBrazilianPortuguese.layer = 5;
        languageBrazilianPortuguese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageBrazilianPortuguese.GetComponent<Renderer>().receiveShadows = false;
        languageBrazilianPortuguese.GetComponent<Renderer>().useLightProbes = false;
        languageBrazilianPortuguese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageBrazilianPortugueseMaterial = languageBrazilianPortuguese.GetComponent<Renderer>().material;
        tempColor = languageBrazilianPortugueseMaterial.color;
        tempColor.a = 0.0f;
        languageBrazilianPortugueseMaterial.color = tempColor;
        languageBrazilianPortuguese.SetActive(false);

        //Creating the Russian option
        languageRussian = new GameObject("LanguageRussian");
        languageRussianTextMesh = languageRussian.AddComponent<TextMesh>();
		// Russian needs the Cyrillic font; font and renderer material both come from
		// GetCyrillicFont so the glyphs and texture match.
		languageRussianTextMesh.font = LocalizationManager.Instance.GetCyrillicFont();
        languageRussianTextMesh.anchor = TextAnchor.MiddleCenter;
        languageRussianTextMesh.alignment = TextAlignment.Center;
        languageRussianTextMesh.text = "Pусский";
        languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageRussianTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetCyrillicFont().material;
        languageRussianTransform = languageRussian.transform;
        languageRussianTransform.parent = optionsPopupRoot.transform;
        // Last column of the middle row.
        languageRussianTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.4f), cameraInterface.GetComponent<Camera>());
        languageRussianTransform.localRotation = Quaternion.identity;
        languageRussianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageRussian.GetComponent<Renderer>().bounds;
        languageRussianWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageRussianHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageRussian.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageRussianInstanceID = boxCollider.GetInstanceID();
        languageRussian.layer = 5;
        languageRussian.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageRussian.GetComponent<Renderer>().receiveShadows = false;
        languageRussian.GetComponent<Renderer>().useLightProbes = false;
        languageRussian.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageRussianMaterial = languageRussian.GetComponent<Renderer>().material;
        tempColor = languageRussianMaterial.color;
        tempColor.a = 0.0f;
        languageRussianMaterial.color = tempColor;
        languageRussian.SetActive(false);

        //Creating the Japanese option        
        languageJapanese = new GameObject("LanguageJapanese");
        languageJapaneseTextMesh = languageJapanese.AddComponent<TextMesh>();
		// Japanese uses the logographic font, shared with Korean and both Chinese choices.
		languageJapaneseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        languageJapaneseTextMesh.anchor = TextAnchor.MiddleCenter;
        languageJapaneseTextMesh.alignment = TextAlignment.Center;
        languageJapaneseTextMesh.text = "日本語";
        languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageJapaneseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        languageJapaneseTransform = languageJapanese.transform;
        languageJapaneseTransform.parent = optionsPopupRoot.transform;
        // Japanese starts the bottom row at (0.2, 0.2).
        languageJapaneseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.2f), cameraInterface.GetComponent<Camera>());
        languageJapaneseTransform.localRotation = Quaternion.identity;
        languageJapaneseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageJapanese.GetComponent<Renderer>().bounds;
        languageJapaneseWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageJapaneseHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageJapanese.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageJapaneseInstanceID = boxCollider.GetInstanceID();
        languageJapanese.layer = 5;
        languageJapanese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageJapanese.GetComponent<Renderer>().receiveShadows = false;
        languageJapanese.GetComponent<Renderer>().useLightProbes = false;
        languageJapanese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageJapaneseMaterial = languageJapanese.GetComponent<Renderer>().material;
        tempColor = languageJapaneseMaterial.color;
        tempColor.a = 0.0f;
        languageJapaneseMaterial.color = tempColor;
        languageJapanese.SetActive(false);

        //Creating the Korean option
        languageKorean = new GameObject("LanguageKorean");
        languageKoreanTextMesh = languageKorean.AddComponent<TextMesh>();
		// Korean also takes GetLogographicFont, so that font's glyphs must cover Hangul as well as
		// the Chinese and Japanese characters.
		languageKoreanTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        languageKoreanTextMesh.anchor = TextAnchor.MiddleCenter;
        languageKoreanTextMesh.alignment = TextAlignment.Center;
        languageKoreanTextMesh.text = "한국어";
        languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageKoreanTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        languageKoreanTransform = languageKorean.transform;
        languageKoreanTransform.parent = optionsPopupRoot.transform;
        // Second column of the bottom row.
        languageKoreanTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.2f), cameraInterface.GetComponent<Camera>());
        languageKoreanTransform.localRotation = Quaternion.identity;
        languageKoreanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageKorean.GetComponent<Renderer>().bounds;
        languageKoreanWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageKoreanHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageKorean.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageKoreanInstanceID = boxCollider.GetInstanceID();
        languageKorean.layer = 5;
        languageKorean.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageKorean.GetComponent<Renderer>().receiveShadows = false;
        languageKorean.GetComponent<Renderer>().useLightProbes = false;
        languageKorean.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageKoreanMaterial = languageKorean.GetComponent<Renderer>().material;
        tempColor = languageKoreanMaterial.color;
        tempColor.a = 0.0f;
        languageKoreanMaterial.color = tempColor;
        languageKorean.SetActive(false);

		//Creating the Simplified Chinese option
        languageSimplifiedChinese = new GameObject("LanguageSimplifiedChinese");
        languageSimplifiedChineseTextMesh = languageSimplifiedChinese.AddComponent<TextMesh>();
		// Logographic font again, with its material set to match below.
		languageSimplifiedChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        languageSimplifiedChineseTextMesh.anchor = TextAnchor.MiddleCenter;
        languageSimplifiedChineseTextMesh.alignment = TextAlignment.Center;
        // The two Chinese literals differ only in their script tag, so the pair is told apart by
        // that text and by their separate fields.
        languageSimplifiedChineseTextMesh.text = "中文 (简体)";
        languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageSimplifiedChineseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        languageSimplifiedChineseTransform = languageSimplifiedChinese.transform;
        languageSimplifiedChineseTransform.parent = optionsPopupRoot.transform;
        // Third column of the bottom row.
        languageSimplifiedChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.2f), cameraInterface.GetComponent<Camera>());
        languageSimplifiedChineseTransform.localRotation = Quaternion.identity;
        languageSimplifiedChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageSimplifiedChinese.GetComponent<Renderer>().bounds;
        languageSimplifiedChineseWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageSimplifiedChineseHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageSimplifiedChinese.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageSimplifiedChineseInstanceID = boxCollider.GetInstanceID();
        languageSimplifiedChinese.layer = 5;
        languageSimplifiedChinese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageSimplifiedChinese.GetComponent<Renderer>().receiveShadows = false;
        languageSimplifiedChinese.GetComponent<Renderer>().useLightProbes = false;
        languageSimplifiedChinese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageSimplifiedChineseMaterial = languageSimplifiedChinese.GetComponent<Renderer>().material;
        tempColor = languageSimplifiedChineseMaterial.color;
        tempColor.a = 0.0f;
        languageSimplifiedChineseMaterial.color = tempColor;
        languageSimplifiedChinese.SetActive(false);

        //Creating the Traditional Chinese option
        languageTraditionalChinese = new GameObject("LanguageTraditionalChinese");
        languageTraditionalChineseTextMesh = languageTraditionalChinese.AddComponent<TextMesh>();
		languageTraditionalChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        languageTraditionalChineseTextMesh.anchor = TextAnchor.MiddleCenter;
        languageTraditionalChineseTextMesh.alignment = TextAlignment.Center;
        languageTraditionalChineseTextMesh.text = "中文 (繁體)";
        languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        languageTraditionalChineseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        languageTraditionalChineseTransform = languageTraditionalChinese.transform;
        languageTraditionalChineseTransform.parent = optionsPopupRoot.transform;
        // The last cell of the grid, (0.8, 0.2).
        languageTraditionalChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.2f), cameraInterface.GetComponent<Camera>());
        languageTraditionalChineseTransform.localRotation = Quaternion.identity;
        languageTraditionalChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
        textMeshBounds = languageTraditionalChinese.GetComponent<Renderer>().bounds;
        languageTraditionalChineseWidth = Mathf.Abs(textMeshBounds.max.x - textMeshBounds.min.x);
        languageTraditionalChineseHeight = Mathf.Abs(textMeshBounds.max.y - textMeshBounds.min.y);
        boxCollider = languageTraditionalChinese.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.size = boxCollider.size * 1.5f;
        languageTraditionalChineseInstanceID = boxCollider.GetInstanceID();
        languageTraditionalChinese.layer = 5;
        languageTraditionalChinese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        languageTraditionalChinese.GetComponent<Renderer>().receiveShadows = false;
        languageTraditionalChinese.GetComponent<Renderer>().useLightProbes = false;
        languageTraditionalChinese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        languageTraditionalChineseMaterial = languageTraditionalChinese.GetComponent<Renderer>().material;
        tempColor = languageTraditionalChineseMaterial.color;
        tempColor.a = 0.0f;
        languageTraditionalChineseMaterial.color = tempColor;
        // The last label ends hidden like all others, so when CreateInterface returns the root is
        // active while every child under it is inactive and transparent.
        languageTraditionalChinese.SetActive(false);
	}
}
