/*
 * Builds, in one pass, the on-screen objects the gameplay view uses: a directional pad or a
 * joystick, the action, cancel, pause and undo buttons, a sunsphere counter, a minimap with its
 * block grid and hero markers, opponent labels, black fade layers, stage titles, help pages, the
 * challenge list, end-of-stage texts, 3D icons and menu options. Each object hangs under the
 * object tagged CameraInterface, either directly or through a parent built here, and most are put
 * on layer 5. Objects that animate get an in position and an out position stored in fields, start
 * at the out position, fully transparent or both, and are deactivated. Which objects exist and
 * where they sit depend on PlayerState's control type, game mode and stage index, on GameState's
 * device type and on StageSetting's data for that stage.
 */
using UnityEngine;
using System;

public partial class GameplayInterface
{
	// Instantiate GameplayInterface
	/* Digunakan untuk membuat tampilan pada Gameplay */
	public void CreateInterface()
	{ // Get asset
		// Both assets are loaded once here and shared by the objects built below. If either path
		// is missing, Resources.Load returns null: the first Instantiate of the plane then throws,
		// and the font assignments get null. The CameraInterface lookup that follows must also
		// find a tagged object, or the first access to its transform throws a
		// NullReferenceException.
		GameObject planeAsset = (GameObject)Resources.Load("Geometry/ModifiedPlane");
		// This font is used only by the sunsphere counter and the score, which show plain numbers.
		// All other text takes the font chosen by LocalizationManager.
		Font monoalphabetFont = (Font)Resources.Load("Font/Monoalphabet");
		
		// Get cameraInterface for child
		GameObject cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface");

		// Map size scale
		mapScale = 1.0f;
		
		// Instantiate up, right, down, and left button
		switch (PlayerState.Instance.controlType)
		{ case ControlType.DIRECTIONAL_PAD:
		  	// Instantiate up button
			  upButton = GameObject.Instantiate(planeAsset);
			  // The four pad buttons are built the same way: a copy of the plane with the shared
			  // arrow material, parented to the interface camera, sized, given a trigger collider,
			  // placed on layer 5 and parked off-screen. They differ only in name, the z angle of
			  // their rotation (up 90, right 180, down 270, left 0), which turns the one arrow
			  // texture to face each direction, and their in position.
			  upButton.name = "UpButton";
			  upButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ArrowButton");
			  upButtonTransform = upButton.transform;
			  // Setting Transform.parent keeps the object's world pose and recomputes its local
			  // values. Because of this, the parent is set first and the local rotation, scale and
			  // position are written after it, so those values are read in the camera's space.
			  // Writing them before reparenting would leave them measured in world space.
			  upButtonTransform.parent = cameraInterface.transform;
			  upButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
			  // Handheld devices get larger pads, 0.0825 against 0.0725 of the reference, which is
			  // 8.25% against 7.25%. Both factors are the same, so the button stays square.
			  upButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, 0.0f);
			  // The collider is a trigger, so it takes no part in physics collisions and serves
			  // only as a hit area. Its 1.75 by 1.75 box, in the plane's local units, is shifted
			  // by -0.25 along local x. Because each button has a different rotation, that shift
			  // points a different way on screen for each of them.
			  BoxCollider upButtonCollider = upButton.AddComponent<BoxCollider>();
			  upButtonCollider.isTrigger = true;
			  upButtonCollider.center = new Vector3(-0.25f, 0, 0);
			  upButtonCollider.size = new Vector3(1.75f, 1.75f, 0.1f);
			  // The collider's instance ID identifies this collider among all objects in the
			  // session, and it is kept in a field.
			  upButtonInstanceID = upButtonCollider.GetInstanceID();
			  // Layer 5 is Unity's built-in UI layer. Every interface object here is put on it, so
			  // that cameras or raycasts filtered by layer can treat these objects apart from the
			  // game world.
			  upButton.layer = 5;
			  // On handheld devices the four in positions form a cross: up (0.175, 0.4875), right
			  // (0.275, 0.305), down (0.175, 0.125) and left (0.075, 0.305). Up and down share
			  // 0.175 in the first value, and left and right share 0.305 in the second, so the pad
			  // is centred on (0.175, 0.305). Right and left each lie 0.1 from that centre in the
			  // first value.
			  upButtonInPosition = MultiresolutionUtility.CalculatePosition(395, GameState.Instance.deviceType == DeviceType.HANDHELD ? new Vector2(0.175f, 0.4875f) : new Vector2(0.14f, 0.295f), cameraInterface.GetComponent<Camera>());
			  // The out position is the in position moved by a fixed fraction of the screen width.
			  // For example, with Screen.width at 1280 the offset is (-512, -512, 0). The button
			  // is placed there and deactivated. Only the in position, kept in its field, holds
			  // the on-screen spot.
			  upButtonOutPosition = upButtonInPosition + new Vector3(-0.4f, -0.4f, 0.0f) * Screen.width;
			  upButtonTransform.localPosition = upButtonOutPosition;
		      upButton.SetActive(false);

			  // Instantiate right button
			  rightButton = GameObject.Instantiate(planeAsset);
			  rightButton.name = "RightButton";
			  rightButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ArrowButton");
			  rightButtonTransform = rightButton.transform;
			  rightButtonTransform.parent = cameraInterface.transform;
			  rightButtonTransform.localRotation = Quaternion.Euler(180, 0, 180);
			  rightButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, 0.0f);
			  BoxCollider rightButtonCollider = rightButton.AddComponent<BoxCollider>();
			  rightButtonCollider.isTrigger = true;
			  rightButtonCollider.center = new Vector3(-0.25f, 0, 0);
			  rightButtonCollider.size = new Vector3(1.75f, 1.75f, 0.1f);
			  rightButtonInstanceID = rightButtonCollider.GetInstanceID();
			  rightButton.layer = 5;
			  // The pairs for other devices keep the cross shape with a smaller spread: up (0.14,
			  // 0.295), right (0.22, 0.185), down (0.14, 0.075) and left (0.06, 0.185). The centre
			  // is (0.14, 0.185), with arms 0.08 long in the first value and 0.11 long in the
			  // second.
			  rightButtonInPosition = MultiresolutionUtility.CalculatePosition(395, GameState.Instance.deviceType == DeviceType.HANDHELD ? new Vector2(0.275f, 0.305f) : new Vector2(0.22f, 0.185f), cameraInterface.GetComponent<Camera>());
			  rightButtonOutPosition = rightButtonInPosition + new Vector3(-0.4f, -0.4f, 0.0f) * Screen.width;
			  rightButtonTransform.localPosition = rightButtonOutPosition;
		      rightButton.SetActive(false);
		
			  // Instantiate down button
			  downButton = GameObject.Instantiate(planeAsset);
			  downButton.name = "DownButton";
			  downButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ArrowButton");
			  downButtonTransform = downButton.transform;
			  downButtonTransform.parent = cameraInterface.transform;
			  downButtonTransform.localRotation = Quaternion.Euler(180, 0, 270);
			  downButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, 0.0f);
			  BoxCollider downButtonCollider = downButton.AddComponent<BoxCollider>();
			  downButtonCollider.isTrigger = true;
			  downButtonCollider.center = new Vector3(-0.25f, 0, 0);
			  downButtonCollider.size = new Vector3(1.75f, 1.75f, 0.1f);
			  downButtonInstanceID = downButtonCollider.GetInstanceID();
			  downButton.layer = 5;
			  downButtonInPosition = MultiresolutionUtility.CalculatePosition(395, GameState.Instance.deviceType == DeviceType.HANDHELD ? new Vector2(0.175f, 0.125f) : new Vector2(0.14f, 0.075f), cameraInterface.GetComponent<Camera>());
			  downButtonOutPosition = downButtonInPosition + new Vector3(-0.4f, -0.4f, 0.0f) * Screen.width;
			  downButtonTransform.localPosition = downButtonOutPosition;
		      downButton.SetActive(false);
			
			  // Instantiate left button
			  leftButton = GameObject.Instantiate(planeAsset);
			  leftButton.name = "LeftButton";
			  leftButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ArrowButton");
			  leftButtonTransform = leftButton.transform;
			  leftButtonTransform.parent = cameraInterface.transform;
			  leftButtonTransform.localRotation = Quaternion.Euler(180, 0, 0);
			  leftButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.0825f : 0.0725f, 0.0f);
			  BoxCollider leftButtonCollider = leftButton.AddComponent<BoxCollider>();
			  leftButtonCollider.isTrigger = true;
			  leftButtonCollider.center = new Vector3(-0.25f, 0, 0);
			  leftButtonCollider.size = new Vector3(1.75f, 1.75f, 0.1f);
			  leftButtonInstanceID = leftButtonCollider.GetInstanceID();
			  leftButton.layer = 5;
			  leftButtonInPosition = MultiresolutionUtility.CalculatePosition(395, GameState.Instance.deviceType == DeviceType.HANDHELD ? new Vector2(0.075f, 0.305f) : new Vector2(0.06f, 0.185f), cameraInterface.GetComponent<Camera>());
			  leftButtonOutPosition = leftButtonInPosition + new Vector3(-0.4f, -0.4f, 0.0f) * Screen.width;
			  leftButtonTransform.localPosition = leftButtonOutPosition;
		      leftButton.SetActive(false);

			  // Instantiate Direction Button variable
			  directionButtonScale = upButtonTransform.localScale.x; // Right, left, up, and down button should have the same scale
			  // The normal scale is read back from the up button's computed local scale. The other
			  // three buttons use the same two factors, so their x scale is equal to it. The
			  // pressed scale grows the button by 35%: a normal x scale of 100 gives 135.
			  directionButtonPressedScale = directionButtonScale * 1.35f;
			  
			  // Initialize fingerID
			  lastFingerID = -1;
			  // A finger ID of -1 marks that no touch is being tracked yet. The joystick branch
			  // sets the same value. For any other control type neither branch runs, and no pad or
			  // joystick objects are created.
			  break;

		  // The joystick comes from a prefab. Its root must carry a SpriteRenderer: if it does
		  // not, GetComponent returns null and the name assignment on the next line throws.
		  case ControlType.JOYSTICK:
			  // Instantiate joystick
			  joystick = ((GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Joystick"))).GetComponent<SpriteRenderer>();
			  joystick.name = "Joystick";
			  joystickTransform = joystick.transform;
			  joystickTransform.parent = cameraInterface.transform;
			  // The joystick uses one scale, 0.0325 of the width reference, on every device type.
			  // Only its in position depends on the device.
			  joystickTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0325f, 0.0325f, 0.0f);
			  joystick.gameObject.layer = 5;
			  joystickInPosition = MultiresolutionUtility.CalculatePosition(395, GameState.Instance.deviceType == DeviceType.HANDHELD ? new Vector2(0.155f, 0.255f) : new Vector2(0.125f, 0.155f), cameraInterface.GetComponent<Camera>());
			  joystickOutPosition = joystickInPosition + new Vector3(-0.3f, -0.3f, 0.0f) * Screen.width;
			  joystickTransform.localPosition = joystickOutPosition;
		      // Here the sprite renderer is disabled, not the GameObject deactivated as with the
		      // pad buttons. The joystick therefore stays active and keeps its transform in place
		      // while nothing of it is drawn.
		      joystick.enabled = false;
			  // Every child gets layer 5 and a disabled sprite. The two child fields are
			  // overwritten on each pass, so after the loop they refer to the last child only. A
			  // joystick with no children leaves both fields at their earlier values.
			  foreach (Transform child in joystickTransform)
			  { joystickChildTransform = child;
			    joystickChild = joystickChildTransform.GetComponent<SpriteRenderer>();
			    joystickChild.gameObject.layer = 5;
			    joystickChild.enabled = false;
			  }

			  // Initialize variable
			  lastFingerID = -1;
			  degree = 0.0f;
			  joystickDeltaPosition = Vector3.zero;
			  // Both radii are fractions of the screen width in pixels. For example, with
			  // Screen.width at 1280 the minimum radius is 38.4 on handheld devices and 25.6 on
			  // others, and the maximum is 53.12 on both.
			  joystickMinRadius = Screen.width * (GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.03f : 0.02f);
			  joystickMaxRadius = Screen.width * 0.0415f;
			  break;
		}

		// Instantiate action target button
		actionTargetButton = GameObject.Instantiate(planeAsset);
		// The action target and action source buttons are built in the same way and differ only in
		// their names and materials. Their collider is a centred 1.25 by 1.25 box with no offset,
		// unlike the pad buttons' box.
		actionTargetButton.name = "ActionTargetButton";
		actionTargetButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ActionTargetButton");
		actionTargetButtonTransform = actionTargetButton.transform;
		actionTargetButtonTransform.parent = cameraInterface.transform;
		actionTargetButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
		actionTargetButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.15f, 0.15f, 0.0f);
		BoxCollider actionTargetButtonCollider = actionTargetButton.AddComponent<BoxCollider>();
		actionTargetButtonCollider.isTrigger = true;
		actionTargetButtonCollider.size = new Vector3(1.25f, 1.25f, 0.1f);
		actionTargetButtonInstanceID = actionTargetButtonCollider.GetInstanceID();
		actionTargetButton.layer = 5;
		// Reading Renderer.material gives this renderer its own copy of the material, and the
		// field keeps that copy. Changes made to it later affect only this button, not the loaded
		// asset or the source button.
		actionTargetButtonMaterial = actionTargetButton.GetComponent<Renderer>().material;
		      // The source and target buttons share the single pair of actionButtonInPosition and
		      // actionButtonOutPosition fields. The call and offset below are repeated with the
		      // same arguments, so the second time gives the same values. The out offset (0.3,
		      // -0.3) moves the button towards positive x and negative y: with Screen.width at
		      // 1280 it is (384, -384, 0).
		      actionButtonInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.875f, 0.175f), cameraInterface.GetComponent<Camera>());
		actionButtonOutPosition = actionButtonInPosition + new Vector3(0.3f, -0.3f, 0.0f) * Screen.width;
		actionTargetButtonTransform.localPosition = actionButtonOutPosition;
		actionTargetButton.SetActive(false);

		// Instantiate action source button
		actionSourceButton = GameObject.Instantiate(planeAsset);
		actionSourceButton.name = "ActionSourceButton";
		actionSourceButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/ActionSourceButton");
		actionSourceButtonTransform = actionSourceButton.transform;
		actionSourceButtonTransform.parent = cameraInterface.transform;
		actionSourceButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
		actionSourceButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.15f, 0.15f, 0.0f);
		BoxCollider actionSourceButtonCollider = actionSourceButton.AddComponent<BoxCollider>();
		actionSourceButtonCollider.isTrigger = true;
		actionSourceButtonCollider.size = new Vector3(1.25f, 1.25f, 0.1f);
		actionSourceButtonInstanceID = actionSourceButtonCollider.GetInstanceID();
		actionSourceButton.layer = 5;
		actionSourceButtonMaterial = actionSourceButton.GetComponent<Renderer>().material;
		      actionButtonInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.875f, 0.175f), cameraInterface.GetComponent<Camera>());
		actionButtonOutPosition = actionButtonInPosition + new Vector3(0.3f, -0.3f, 0.0f) * Screen.width;
		actionSourceButtonTransform.localPosition = actionButtonOutPosition;
		actionSourceButton.SetActive(false);
		
		// Initialize action button size
		actionButtonScale = actionTargetButtonTransform.localScale.x; // Action source and target button should have the same scale
		// The pressed scale is 92.5% of the normal one, so a pressed action button shrinks
		// slightly. The pad buttons grow when pressed.
		actionButtonPressedScale = actionButtonScale * 0.925f;

		// Instantiate cancel button
		cancelButton = GameObject.Instantiate(planeAsset);
		cancelButton.name = "CancelButton";
		cancelButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/CancelButton");
		cancelButtonTransform = cancelButton.transform;
		cancelButtonTransform.parent = cameraInterface.transform;
		cancelButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
		// The cancel button uses 0.08 of the width reference, a little over half the 0.15 used by
		// the action buttons, with the same collider box.
		cancelButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.0f);
		BoxCollider cancelButtonCollider = cancelButton.AddComponent<BoxCollider>();
		cancelButtonCollider.isTrigger = true;
		cancelButtonCollider.size = new Vector3(1.25f, 1.25f, 0.1f);
		cancelButtonInstanceID = cancelButtonCollider.GetInstanceID();
		cancelButton.layer = 5;
		// Unlike the other buttons, which use 395, the cancel button is positioned with 394 as the
		// first argument. Its second value is 0.475 on handheld devices and 0.38 on others, while
		// the first value, 0.875, matches the action buttons.
		cancelButtonInPosition = MultiresolutionUtility.CalculatePosition(394, new Vector2(0.875f, GameState.Instance.deviceType == DeviceType.HANDHELD ? 0.475f : 0.38f), cameraInterface.GetComponent<Camera>());
		cancelButtonOutPosition = actionButtonInPosition + new Vector3(0.3f, -0.3f, 0.0f) * Screen.width;
		cancelButtonTransform.localPosition = cancelButtonOutPosition;
		cancelButton.SetActive(false);
		
		// Initialize cancel button size
		cancelButtonScale = cancelButtonTransform.localScale.x;
		// The cancel button's pressed scale is 85% of its normal scale. For example, 100 becomes
		// 85.
		cancelButtonPressedScale = cancelButtonScale * 0.85f;
		
		// Instantiate pause button
		pauseButton = GameObject.Instantiate(planeAsset);
		pauseButton.name = "PauseButton";
		pauseButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/PauseButton");
		pauseButtonTransform = pauseButton.transform;
		pauseButtonTransform.parent = cameraInterface.transform;
		pauseButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
		// The pause and undo buttons use a small scale of 0.05, but their collider box is 2.0 by
		// 2.0 in local units, larger than the 1.25 used by the action buttons.
		pauseButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.05f, 0.0f);
		BoxCollider pauseButtonCollider = pauseButton.AddComponent<BoxCollider>();
		pauseButtonCollider.isTrigger = true;
		pauseButtonCollider.size = new Vector3(2.0f, 2.0f, 0.1f);
		pauseButtonInstanceID = pauseButtonCollider.GetInstanceID();
		pauseButton.layer = 5;
		// The pause button sits at (0.95, 0.925) and the undo button at (0.85, 0.925), so they lie
		// side by side, 0.1 apart. Both move out by (0.2, 0.2) times the screen width.
		pauseButtonInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.95f, 0.925f), cameraInterface.GetComponent<Camera>());
		pauseButtonOutPosition = pauseButtonInPosition + new Vector3(0.2f, 0.2f, 0.0f) * Screen.width;
		pauseButtonTransform.localPosition = pauseButtonOutPosition;
		pauseButton.SetActive(false);
		
		// Instantiate undo button
		undoButton = GameObject.Instantiate(planeAsset);
		undoButton.name = "UndoButton";
		undoButton.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/UndoButton");
		undoButtonTransform = undoButton.transform;
		undoButtonTransform.parent = cameraInterface.transform;
		undoButtonTransform.localRotation = Quaternion.Euler(180, 0, 90);
		undoButtonTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.05f, 0.0f);
		BoxCollider undoButtonCollider = undoButton.AddComponent<BoxCollider>();
		undoButtonCollider.isTrigger = true;
		undoButtonCollider.size = new Vector3(2.0f, 2.0f, 0.1f);
		undoButtonInstanceID = undoButtonCollider.GetInstanceID();
		undoButton.layer = 5;
		// Only the undo button keeps its material instance in a field. The pause button's material
		// is not kept.
		undoButtonMaterial = undoButton.GetComponent<Renderer>().material;
		undoButtonInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.85f, 0.925f), cameraInterface.GetComponent<Camera>());
		undoButtonOutPosition = undoButtonInPosition + new Vector3(0.2f, 0.2f, 0.0f) * Screen.width;
		undoButtonTransform.localPosition = undoButtonOutPosition;
		undoButton.SetActive(false);

		// Initialize pause and undo button size
		sideTopButtonScale = pauseButtonTransform.localScale.x; // Pause and undo button should have the same scale
		// The pause and undo buttons share one normal scale, read from the pause button, and
		// shrink to 87.5% of it when pressed.
		sideTopButtonPressedScale = sideTopButtonScale * 0.875f;

		// Instantiate Sunsphere UI
		sunsphereDock = GameObject.Instantiate(planeAsset);
		sunsphereDock.name = "SunsphereDock";
		sunsphereDock.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/SunsphereDock");
		sunsphereDockTransform = sunsphereDock.transform;
		sunsphereDockTransform.parent = cameraInterface.transform;
		sunsphereDockTransform.localRotation = Quaternion.Euler(180, 0, 90);
		// The dock gets unequal factors of 0.05 and 0.1, so it is twice as large along one local
		// axis as along the other. Its third factor is 1.0, where the buttons use 0.
		sunsphereDockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.1f, 1.0f);
		sunsphereDock.layer = 5;
		sunsphereDockInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.045f, 0.725f), cameraInterface.GetComponent<Camera>());
		// The dock's out offset moves it along x only, by -0.2 times the screen width, for example
		// -256 at a width of 1280.
		sunsphereDockOutPosition = sunsphereDockInPosition + new Vector3(-0.2f, 0.0f, 0.0f) * Screen.width;
		sunsphereDockTransform.localPosition = sunsphereDockOutPosition;
		sunsphereDock.SetActive(false);
		
		// The counter is a TextMesh that starts at "0". It is placed directly at its final spot,
		// (0.0625, 0.725), on the dock's second value of 0.725, with no in or out pair. It is
		// deactivated like the dock.
		sunsphereNumber = new GameObject("SunsphereNumber");
		sunsphereNumberTextMesh = sunsphereNumber.AddComponent<TextMesh>();
		sunsphereNumberTextMesh.font = monoalphabetFont;
		sunsphereNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		sunsphereNumberTextMesh.text = "0";
		// A TextMesh draws through its renderer's material, so that material must be the font's
		// own material for the glyphs to appear.
		sunsphereNumber.GetComponent<Renderer>().material = monoalphabetFont.material;
		Transform sunsphereNumberTransform = sunsphereNumber.transform;
		sunsphereNumberTransform.parent = cameraInterface.transform;
		      sunsphereNumberTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.0625f, 0.725f), cameraInterface.GetComponent<Camera>());
		sunsphereNumberTransform.localRotation = Quaternion.identity;
		sunsphereNumberTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00475f, 0.00475f, 1.0f);
		sunsphereNumber.layer = 5;
		// The text is drawn without shadows, light probes or reflection probes, so scene lighting
		// does not change how it looks. The same four settings are repeated on each TextMesh
		// below.
		sunsphereNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		sunsphereNumber.GetComponent<Renderer>().receiveShadows = false;
		sunsphereNumber.GetComponent<Renderer>().useLightProbes = false;
		sunsphereNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		sunsphereNumber.SetActive(false);

		// Instantiate map
		map = new GameObject("Map");
		// The map is an empty GameObject. It gives the minimap, the hero markers, the opponent
		// marker and the block root a common parent, so moving, scaling or hiding the map applies
		// to all of them.
		mapTransform = map.transform;
		mapTransform.parent = cameraInterface.transform;
		mapTransform.localRotation = Quaternion.Euler(180, 0, 90);
		mapTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 1.0f, 1.0f, 1.0f);
		// Only single player, online speedrace and local speedrace set map positions. Any other mode
		// leaves mapInPosition and mapOutPosition at earlier values.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ mapInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.225f, 0.915f), cameraInterface.GetComponent<Camera>());
		  mapOutPosition = mapInPosition + new Vector3(-0.3f, 0.3f, 0.0f) * Screen.width;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ mapInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.915f), cameraInterface.GetComponent<Camera>());
		  mapOutPosition = mapInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		}
		// Whatever value mapOutPosition holds after the mode checks is applied here. The in
		// position for single player and online is (0.225, 0.915); for local speedrace it is
		// centred at 0.5, with an out offset along y only.
		mapTransform.localPosition = mapOutPosition;
		// A third stored position puts the map at the centre, (0.5, 0.5).
		mapVictoryPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.5f), cameraInterface.GetComponent<Camera>());
		map.SetActive(false);
		
		// The minimap plane is a child of the map at its local origin, with a 0.11 by 0.44 scale,
		// which makes it four times as long along one local axis as along the other.
		miniMap = GameObject.Instantiate(planeAsset);
		miniMap.name = "MiniMap";
		miniMap.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniMap");
		miniMapTransform = miniMap.transform;
		miniMapTransform.parent = mapTransform;
		miniMapTransform.localPosition = Vector3.zero;
		miniMapTransform.localRotation = Quaternion.identity;
		miniMapTransform.localScale = new Vector3(0.11f, 0.44f, 1.0f);
		miniMap.layer = 5;
		      // The victory pair for the minimap is given in the map's local units, not through
		      // CalculatePosition. Its out offset is -0.002 times the screen width along x, which
		      // is -2.56 at a width of 1280.
		      miniMapVictoryInPosition = new Vector3(0.0f, 0.0f, 6.0f);
		miniMapVictoryOutPosition = miniMapVictoryInPosition + new Vector3(-0.002f, 0.0f, 0.0f) * Screen.width;
		miniMapMaterial = miniMap.GetComponent<Renderer>().material;
		// The minimap is set active, but it stays hidden while its parent map is inactive. It
		// appears once the map itself is activated.
		miniMap.SetActive(true);

			// The number of hero markers follows the mode: one for single player or online, one per player
			// in local speedrace.
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
			{ miniHero = new GameObject[1];
			  // In single player and online speedrace there is a single marker, in one-element
			  // arrays, placed at y 0.19 in map space and z 2.0. That branch alone also sets the
			  // hero victory pair: it starts at (0, -0.18, 8) and moves out by +0.002 times the
			  // screen width along y.
			  miniHeroTransform = new Transform[1];
			  miniHero[0] = GameObject.Instantiate(planeAsset);
			  miniHero[0].name = "MiniHero";
			  miniHero[0].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHero");
			  miniHeroScreenRatioOffset = 0.19f;
			  miniHeroTransform[0] = miniHero[0].transform;
			  miniHeroTransform[0].parent = mapTransform;
			  miniHeroTransform[0].localPosition = new Vector3(0.0f, miniHeroScreenRatioOffset, 2.0f);
			  miniHeroTransform[0].localRotation = Quaternion.identity;
			  miniHeroTransform[0].localScale = Vector3.one * 0.05f;
			  miniHero[0].layer = 5;
			  miniHeroVictoryInPosition = new Vector3(0.0f, -0.18f, 8.0f);
			  miniHeroVictoryOutPosition = miniHeroVictoryInPosition + new Vector3(0.0f, 0.002f, 0.0f) * Screen.width;
			  miniHero[0].SetActive(true);
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{ miniHero = new GameObject[2];
			  // Local speedrace builds two markers with separate materials and names, at the same
			  // x and y. Their z values, 2.0 and 2.1, differ by 0.1, so the two planes do not lie
			  // at the same depth. The hero victory positions are not set in this branch.
			  miniHeroTransform = new Transform[2];
			  miniHero[0] = GameObject.Instantiate(planeAsset);
			  miniHero[0].name = "MiniHeroBlue";
			  miniHero[0].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHeroBlue");
			  miniHeroScreenRatioOffset = 0.19f;
			  miniHeroTransform[0] = miniHero[0].transform;
			  miniHeroTransform[0].parent = mapTransform;
			  miniHeroTransform[0].localPosition = new Vector3(0.0f, miniHeroScreenRatioOffset, 2.0f);
			  miniHeroTransform[0].localRotation = Quaternion.identity;
			  miniHeroTransform[0].localScale = Vector3.one * 0.05f;
			  miniHero[0].layer = 5;
			  miniHero[0].SetActive(true);
			  miniHero[1] = GameObject.Instantiate(planeAsset);
			  miniHero[1].name = "MiniHeroRed";
			  miniHero[1].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHeroRed");
			  miniHeroScreenRatioOffset = 0.19f;
			  miniHeroTransform[1] = miniHero[1].transform;
			  miniHeroTransform[1].parent = mapTransform;
			  miniHeroTransform[1].localPosition = new Vector3(0.0f, miniHeroScreenRatioOffset, 2.1f);
			  miniHeroTransform[1].localRotation = Quaternion.identity;
			  miniHeroTransform[1].localScale = Vector3.one * 0.05f;
			  miniHero[1].layer = 5;
			  miniHero[1].SetActive(true);
			}

		// Instantiate mini opponent
		miniOpponent = GameObject.Instantiate(planeAsset);
		// The opponent marker uses the same y offset as the hero markers, moved by 0.0045 along x.
		// If the game mode matches neither branch above, that offset keeps whatever value the
		// field held before.
		miniOpponent.transform.parent = mapTransform;
		miniOpponent.transform.localPosition = new Vector3(0.0045f, miniHeroScreenRatioOffset, 2.0f);
		miniOpponent.transform.localRotation = Quaternion.identity;
		miniOpponent.transform.localScale = Vector3.one * 0.04f;
		miniOpponent.name = "MiniOpponent";
		miniOpponent.layer = 5;
		Renderer miniOpponentRenderer = miniOpponent.GetComponent<Renderer>();
		// The marker reuses the single-player hero material, given another shader and a colour of
		// 0.5 grey. The as cast gives null instead of throwing if the loaded asset is not a
		// Material. Shader.Find returns null if no shader with that name is found.
		if (miniOpponentRenderer != null)
		{ miniOpponentRenderer.material = Resources.Load("GameplayInterface/MiniHero") as Material;
		  miniOpponentRenderer.material.shader = Shader.Find("TALSAZO/Texture Only Alpha Color Fogless");
		  miniOpponentRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		miniOpponent.SetActive(false);
		
		// Instantiate mini block
		miniBlockRoot = new GameObject("MiniBlockRoot");
		// The block root is an empty child of the map with an identity local transform, so blocks
		// placed under it use the map's local units. Its victory pair starts at z 6 and moves out
		// by -0.002 times the screen width along y.
		miniBlockRootTransform = miniBlockRoot.transform;
		miniBlockRootTransform.parent = map.transform;
		miniBlockRootTransform.localPosition = Vector3.zero;
		miniBlockRootTransform.localRotation = Quaternion.identity;
		miniBlockRootTransform.localScale = Vector3.one;
		miniBlockRootVictoryInPosition = new Vector3(0.0f, 0.0f, 6.0f);
		miniBlockRootVictoryOutPosition = miniBlockRootVictoryInPosition + new Vector3(0.0f, -0.002f, 0.0f) * Screen.width;
		miniBlockRoot.SetActive(true);
		
		// The arrays are 2 by 20 for full-size blocks and 4 by 40 for small blocks, twice as many
		// in each direction.
		miniBlock = new GameObject[2, 20];
		miniBlockTransform = new Transform[2, 20];
		// The count matches the loop below: it creates 2 × 20 = 40 cells minus the 5 pairs skipped
		// in each column, which leaves 30 full-size blocks.
		miniBlockCount = 30;
		miniBlockSmall = new GameObject[4, 40];
		miniBlockSmallTransform = new Transform[4, 40];
		// Column i = 0 skips rows 0, 6, 10, 13 and 19, and column i = 1 skips rows 3, 7, 9, 14 and
		// 16. For a skipped pair, its slot in both full-size arrays and its four small-block slots
		// stay null, so code that walks these arrays must allow for null entries.
		for (int i = 0; i < 2; i++)
		{ for (int j = 0; j < 20; j++)
		  { if (i == 0)
		    { if (j == 0 || j == 6 || j == 10 || j == 13 || j == 19)
		        continue;
		    }
		    else
		    { if (j == 3 || j == 7 || j == 9 || j == 14 || j == 16)
				continue;
		    }
			miniBlock[i, j] = GameObject.Instantiate(planeAsset);
			miniBlock[i, j].name = "MiniBlock";
			miniBlock[i, j].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
			miniBlockTransform[i, j] = miniBlock[i, j].transform;
			miniBlockTransform[i, j].parent = miniBlockRootTransform;
			      // Cells are 0.0175 apart, the same as their scale, so neighbouring blocks just
			      // touch. For example, i = 1 and j = 2 give x = 0.015 + 0.0175 = 0.0325 and y =
			      // 0.1775 - 0.035 = 0.1425. Rows run downwards as j grows.
			      miniBlockTransform[i, j].localPosition = new Vector3(0.015f + i * 0.0175f, 0.1775f + (-0.0175f) * j, 1.0f);
			miniBlockTransform[i, j].localRotation = Quaternion.identity;
			      miniBlockTransform[i, j].localScale = Vector3.one * 0.0175f;
			miniBlock[i, j].layer = 5;
			miniBlock[i, j].SetActive(true);
			
			// Each full-size cell (i, j) gets four small blocks with k in {2i, 2i+1} and l in {2j,
			// 2j+1}. m = 0 gives (2i, 2j), m = 1 gives (2i+1, 2j), m = 2 gives (2i, 2j+1) and m =
			// 3 gives (2i+1, 2j+1). Every small slot of a cell that is not skipped is filled
			// exactly once.
			for (int m = 0; m < 4; m++)
			{ int k = m == 0 || m == 2 ? i * 2 : i * 2 + 1;
			  int l = m == 0 || m == 1 ? j * 2 : j * 2 + 1;
			  miniBlockSmall[k, l] = GameObject.Instantiate(planeAsset);
			  miniBlockSmall[k, l].name = "MiniBlockSmall";
			  miniBlockSmall[k, l].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
			  miniBlockSmallTransform[k, l] = miniBlockSmall[k, l].transform;
			  miniBlockSmallTransform[k, l].parent = miniBlockRootTransform;
			        // Small blocks are half the size, 0.00875, and half the spacing, at z 1.1
			        // instead of 1.0. For example, cell (0, 1) maps to small blocks from (0.0105,
			        // 0.165) for k = 0, l = 2 to (0.01925, 0.15625) for k = 1, l = 3. Small blocks
			        // start inactive, while full-size blocks start active.
			        miniBlockSmallTransform[k, l].localPosition = new Vector3(0.0105f + k * 0.00875f, 0.1825f + (-0.00875f) * l, 1.1f);
			  miniBlockSmallTransform[k, l].localRotation = Quaternion.identity;
			  miniBlockSmallTransform[k, l].localScale = Vector3.one * 0.00875f;
			  miniBlockSmall[k, l].layer = 5;
			  miniBlockSmall[k, l].SetActive(false);
		    }
		  }
		}
		// Three extra blocks with the full-size scale are made under the block root. No local
		// position is set for them here, so each keeps the position it had when reparented. They
		// start inactive with their enable flags set to true.
		fallRandomMiniBlock = new GameObject[3];
		fallRandomMiniBlockTransform = new Transform[3];
		isEnableFallRandomMiniBlock = new bool[3];
		for (int i = 0; i < 3; i++)
		{ fallRandomMiniBlock[i] = GameObject.Instantiate(planeAsset);
		  fallRandomMiniBlock[i].name = "FallRandomMiniBlock";
		  fallRandomMiniBlock[i].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
		  fallRandomMiniBlockTransform[i] = fallRandomMiniBlock[i].transform;
		  fallRandomMiniBlockTransform[i].parent = miniBlockRootTransform;
		  fallRandomMiniBlockTransform[i].localRotation = Quaternion.identity;
		  fallRandomMiniBlockTransform[i].localScale = Vector3.one * 0.0175f;
		  fallRandomMiniBlock[i].layer = 5;
		  fallRandomMiniBlock[i].SetActive(false);
		  isEnableFallRandomMiniBlock[i] = true;
		}
		
		// Instantiate multiplayer component
		onlineOpponentAvatar = new GameObject("OnlineOpponentAvatar");
		onlineOpponentAvatar.transform.parent = cameraInterface.transform;
		// The avatar is an empty object given a SpriteRenderer with no sprite assigned, placed at
		// (0.02, 0.72) and hidden.
		onlineOpponentAvatar.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.02f, 0.72f), cameraInterface.GetComponent<Camera>());
		onlineOpponentAvatar.layer = 5;
		onlineOpponentAvatar.AddComponent<SpriteRenderer>();
		onlineOpponentAvatar.SetActive(false);
		
		onlineOpponentName = new GameObject("OnlineOpponentName");
		onlineOpponentName.transform.parent = cameraInterface.transform;
		onlineOpponentName.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0019599998f, 0.0019599998f, 1.0f);
		      onlineOpponentName.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.072f, 0.762f), cameraInterface.GetComponent<Camera>());
		onlineOpponentName.layer = 5;
		TextMesh onlineOpponentNameTextMesh = onlineOpponentName.AddComponent<TextMesh>();
		// The name is anchored LowerLeft at 0.762 and the status, below, UpperLeft at 0.757. The
		// name's bottom edge and the status's top edge therefore sit on nearly the same line,
		// 0.005 apart, with the two texts on either side of it. The name and the headline use the
		// logographic font, and the status uses the selected-language font.
		onlineOpponentNameTextMesh.anchor = TextAnchor.LowerLeft;
		onlineOpponentNameTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
		Renderer onlineOpponentNameRenderer = onlineOpponentName.GetComponent<Renderer>();
		// The renderer comes from the TextMesh added just above, and the null check guards the
		// material and lighting settings. The font's material is assigned so the glyphs render.
		if (onlineOpponentNameRenderer != null)
		{ onlineOpponentNameRenderer.material = onlineOpponentNameTextMesh.font.material;
		  onlineOpponentNameRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  onlineOpponentNameRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  onlineOpponentNameRenderer.receiveShadows = false;
		  onlineOpponentNameRenderer.useLightProbes = false;
		}
		// The outline object that CreateTextOutline returns, for this label with 0.2 and a grey of
		// 0.4, is kept in its own field. The label and its outline fields are set before the label
		// is deactivated.
		onlineOpponentNameOutline = CreateTextOutline(onlineOpponentName, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		onlineOpponentName.SetActive(false);
		
		onlineOpponentStatus = new GameObject("OnlineOpponentStatus");
		onlineOpponentStatus.transform.parent = cameraInterface.transform;
		onlineOpponentStatus.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00231f, 0.00231f, 1.0f);
		      onlineOpponentStatus.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.072f, 0.757f), cameraInterface.GetComponent<Camera>());
		onlineOpponentStatus.layer = 5;
		TextMesh onlineOpponentStatusTextMesh = onlineOpponentStatus.AddComponent<TextMesh>();
		onlineOpponentStatusTextMesh.anchor = TextAnchor.UpperLeft;
		onlineOpponentStatusTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		Renderer onlineOpponentStatusRenderer = onlineOpponentStatus.GetComponent<Renderer>();
		if (onlineOpponentStatusRenderer != null)
		{ onlineOpponentStatusRenderer.material = onlineOpponentStatusTextMesh.font.material;
		  onlineOpponentStatusRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  onlineOpponentStatusRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  onlineOpponentStatusRenderer.receiveShadows = false;
		  onlineOpponentStatusRenderer.useLightProbes = false;
		}
		onlineOpponentStatusOutline = CreateTextOutline(onlineOpponentStatus, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		onlineOpponentStatus.SetActive(false);
		
		onlineHeadline = new GameObject("OnlineHeadline");
		onlineHeadline.transform.parent = cameraInterface.transform;
		onlineHeadline.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		      // The headline sits low at (0.02, 0.04), anchored LowerLeft, with a scale of
		      // 0.00325, larger than the name's 0.00196.
		      onlineHeadline.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.02f, 0.04f), cameraInterface.GetComponent<Camera>());
		onlineHeadline.layer = 5;
		TextMesh onlineHeadlineTextMesh = onlineHeadline.AddComponent<TextMesh>();
		onlineHeadlineTextMesh.anchor = TextAnchor.LowerLeft;
		onlineHeadlineTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
		Renderer onlineHeadlineRenderer = onlineHeadline.GetComponent<Renderer>();
		if (onlineHeadlineRenderer != null)
		{ onlineHeadlineRenderer.material = onlineHeadlineTextMesh.font.material;
		  onlineHeadlineRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  onlineHeadlineRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  onlineHeadlineRenderer.receiveShadows = false;
		  onlineHeadlineRenderer.useLightProbes = false;
		}
		onlineHeadlineOutline = CreateTextOutline(onlineHeadline, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		onlineHeadline.SetActive(false);

		// Instantiate black layer
		blackLayer = GameObject.Instantiate(planeAsset);
		blackLayer.name = "BlackLayer";
		// The full black layer is placed at a fixed local z of 390, without CalculatePosition, and
		// scaled with the both-reference helper at 1.01 on its first two axes.
		blackLayer.GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayer");
		Transform blackLayerTransform = blackLayer.transform;
		blackLayerTransform.parent = cameraInterface.transform;
		blackLayerTransform.localPosition = new Vector3(0.0f, 0.0f, 390.0f);
		blackLayerTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f, 1.0f);
		blackLayer.layer = 5;
		blackLayerMaterial = blackLayer.GetComponent<Renderer>().material;
		// Color is a value type, so changing its alpha takes three steps: read the colour, change
		// the copy, write it back. Assigning to blackLayerMaterial.color.a directly does not
		// compile. The shared tempColor field is reused this way for every faded object below, so
		// each use must read its own material's colour first.
		tempColor = blackLayerMaterial.color;
		tempColor.a = 0.0f;
		blackLayerMaterial.color = tempColor;
		blackLayer.SetActive(false);
		
		// The two side layers load the same material and are placed at 0.25 and 0.75 in the first
		// value, with the second value at 0.5 and a first argument of 396. They differ from the
		// full layer only in the second scale factor, 0.51 against 1.01. Each starts fully
		// transparent and inactive.
		blackLayerSide = new GameObject[2];
		blackLayerSideMaterial = new Material[2];
		blackLayerSide[0] = GameObject.Instantiate(planeAsset);
		blackLayerSide[0].name = "BlackLayerSide1";
		blackLayerSide[0].GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayerSide");
		Transform blackLayerSideTransform = blackLayerSide[0].transform;
		blackLayerSideTransform.parent = cameraInterface.transform;
		blackLayerSideTransform.localPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.25f, 0.5f), cameraInterface.GetComponent<Camera>());
		blackLayerSideTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerSideTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 0.51f, 1.0f);
		blackLayerSide[0].layer = 5;
		blackLayerSideMaterial[0] = blackLayerSide[0].GetComponent<Renderer>().material;
		tempColor = blackLayerSideMaterial[0].color;
		tempColor.a = 0.0f;
		blackLayerSideMaterial[0].color = tempColor;
		blackLayerSide[0].SetActive(false);
		blackLayerSide[1] = GameObject.Instantiate(planeAsset);
		blackLayerSide[1].name = "BlackLayerSide2";
		blackLayerSide[1].GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayerSide");
		blackLayerSideTransform = blackLayerSide[1].transform;
		blackLayerSideTransform.parent = cameraInterface.transform;
		blackLayerSideTransform.localPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.75f, 0.5f), cameraInterface.GetComponent<Camera>());
		blackLayerSideTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerSideTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 0.51f, 1.0f);
		blackLayerSide[1].layer = 5;
		blackLayerSideMaterial[1] = blackLayerSide[1].GetComponent<Renderer>().material;
		tempColor = blackLayerSideMaterial[1].color;
		tempColor.a = 0.0f;
		blackLayerSideMaterial[1].color = tempColor;
		blackLayerSide[1].SetActive(false);
		
		// Instantiate beginning stage number
		beginningStageNumber = new GameObject("BeginningStageNumber");
		// The stage number's anchor and position depend on the mode. Single player and online use
		// MiddleRight at 0.975, and local speedrace uses MiddleCenter at 0.5. For any other mode
		// neither branch runs, and the TextMesh keeps its default anchor and the local position it
		// got from reparenting.
		TextMesh beginningStageNumberTextMesh = beginningStageNumber.AddComponent<TextMesh>();
		beginningStageNumberTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNumberTextMesh.anchor = TextAnchor.MiddleRight;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		beginningStageNumberTextMesh.alignment = TextAlignment.Center;
		// The localized "Stage" string is used as a format with the stage index plus one, so that
		// stage indices, which start at 0, are shown starting at 1. For example, indexStage 2
		// shows the number 3.
		beginningStageNumberTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), PlayerState.Instance.indexStage + 1);
		beginningStageNumberTextMesh.color = Color.white;
		beginningStageNumber.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform beginningStageNumberTransform = beginningStageNumber.transform;
		beginningStageNumberTransform.parent = cameraInterface.transform;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNumberTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.975f, 0.4f), cameraInterface.GetComponent<Camera>());
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNumberTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.4f), cameraInterface.GetComponent<Camera>());
		}
		beginningStageNumberTransform.localRotation = Quaternion.identity;
		// This text is scaled against the height reference, while most buttons and the score use
		// the width reference.
		beginningStageNumberTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.009f, 0.009f, 1.0f);
		beginningStageNumber.layer = 5;
		beginningStageNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNumber.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNumber.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		beginningStageNumberMaterial = beginningStageNumber.GetComponent<Renderer>().material;
		tempColor = beginningStageNumberMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNumberMaterial.color = tempColor;
		beginningStageNumber.SetActive(false);
		
		beginningStageNumberOutline = new GameObject("BeginningStageNumberOutline");
		TextMesh beginningStageNumberOutlineTextMesh = beginningStageNumberOutline.AddComponent<TextMesh>();
		beginningStageNumberOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		beginningStageNumberOutlineTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), PlayerState.Instance.indexStage + 1);
		beginningStageNumberOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		beginningStageNumberOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform beginningStageNumberOutlineTransform = beginningStageNumberOutline.transform;
		// The outline is a grey copy of the same text, parented to the stage number with a local
		// scale of one. It follows the number's position and scale, offset by (0.3, -0.3, 0.2) in
		// the number's local units. It has its own material instance, faded to alpha 0 separately
		// from the number.
		beginningStageNumberOutlineTransform.parent = beginningStageNumber.transform;
		beginningStageNumberOutlineTransform.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		beginningStageNumberOutlineTransform.localRotation = Quaternion.identity;
		beginningStageNumberOutlineTransform.localScale = Vector3.one;
		beginningStageNumberOutline.layer = 5;
		beginningStageNumberOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNumberOutline.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNumberOutline.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNumberOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		beginningStageNumberOutlineMaterial = beginningStageNumberOutline.GetComponent<Renderer>().material;
		tempColor = beginningStageNumberOutlineMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNumberOutlineMaterial.color = tempColor;
		beginningStageNumberOutline.SetActive(false);
		
		// Instantiate beginning stage name
		beginningStageName = new GameObject("BeginningStageName");
		TextMesh beginningStageNameTextMesh = beginningStageName.AddComponent<TextMesh>();
		beginningStageNameTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNameTextMesh.anchor = TextAnchor.MiddleRight;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNameTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		beginningStageNameTextMesh.alignment = TextAlignment.Center;
		// The name is read from stageName at the current stage index, so that index must be within
		// the array, or this line throws IndexOutOfRangeException. The outline below reads the
		// same entry.
		beginningStageNameTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		beginningStageNameTextMesh.color = Color.white;
		beginningStageName.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform beginningStageNameTransform = beginningStageName.transform;
		beginningStageNameTransform.parent = cameraInterface.transform;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNameTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.975f, 0.325f), cameraInterface.GetComponent<Camera>());
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNameTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.325f), cameraInterface.GetComponent<Camera>());
		}
		beginningStageNameTransform.localRotation = Quaternion.identity;
		// The stage name is scaled at 0.01 of the height reference, a little larger than the stage
		// number's 0.009, and sits below it at 0.325 against 0.4.
		beginningStageNameTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.01f, 0.01f, 1.0f);
		beginningStageName.layer = 5;
		beginningStageName.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageName.GetComponent<Renderer>().receiveShadows = false;
		beginningStageName.GetComponent<Renderer>().useLightProbes = false;
		beginningStageName.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		beginningStageNameMaterial = beginningStageName.GetComponent<Renderer>().material;
		tempColor = beginningStageNameMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNameMaterial.color = tempColor;
		beginningStageName.SetActive(false);
		
		beginningStageNameOutline = new GameObject("BeginningStageNameOutline");
		TextMesh beginningStageNameOutlineTextMesh = beginningStageNameOutline.AddComponent<TextMesh>();
		beginningStageNameOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ beginningStageNameOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ beginningStageNameOutlineTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		beginningStageNameOutlineTextMesh.alignment = TextAlignment.Center;
		beginningStageNameOutlineTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		beginningStageNameOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		beginningStageNameOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform beginningStageNameOutlineTransform = beginningStageNameOutline.transform;
		beginningStageNameOutlineTransform.parent = beginningStageName.transform;
		beginningStageNameOutlineTransform.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		beginningStageNameOutlineTransform.localRotation = Quaternion.identity;
		beginningStageNameOutlineTransform.localScale = Vector3.one;
		beginningStageNameOutline.layer = 5;
		beginningStageNameOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNameOutline.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNameOutline.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNameOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		beginningStageNameOutlineMaterial = beginningStageNameOutline.GetComponent<Renderer>().material;
		tempColor = beginningStageNameOutlineMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNameOutlineMaterial.color = tempColor;
		beginningStageNameOutline.SetActive(false);
		
		// Instantiate additional help
		additionalHelp = new GameObject("AdditionalHelp");
		additionalHelpTextMesh = additionalHelp.AddComponent<TextMesh>();
		additionalHelpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		additionalHelpTextMesh.anchor = TextAnchor.MiddleRight;
		additionalHelpTextMesh.alignment = TextAlignment.Right;
		// The help text starts empty and transparent. Its outline copies this empty text, so any
		// later text change has to be applied to both TextMesh fields.
		additionalHelpTextMesh.text = string.Empty;
		additionalHelpTextMesh.color = Color.white;
		additionalHelp.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		additionalHelpTransform = additionalHelp.transform;
		additionalHelpTransform.parent = cameraInterface.transform;
		additionalHelpTransform.localRotation = Quaternion.identity;
		additionalHelpTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		additionalHelp.layer = 5;
		additionalHelp.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		additionalHelp.GetComponent<Renderer>().receiveShadows = false;
		additionalHelp.GetComponent<Renderer>().useLightProbes = false;
		additionalHelp.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		additionalHelpMaterial = additionalHelp.GetComponent<Renderer>().material;
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 0.0f;
		additionalHelpMaterial.color = tempColor;
		additionalHelpInPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.975f, 0.175f), cameraInterface.GetComponent<Camera>());
		// Help text slides in from the right: the out position adds 0.6 times the screen width
		// along x, for example 768 at a width of 1280. Its in position uses 396 as the first
		// argument.
		additionalHelpOutPosition = additionalHelpInPosition + new Vector3(0.6f, 0.0f, 0.0f) * Screen.width;
		additionalHelpTransform.localPosition = additionalHelpOutPosition;
		additionalHelp.SetActive(false);
		
		additionalHelpOutline = new GameObject("AdditionalHelpOutline");
		additionalHelpOutlineTextMesh = additionalHelpOutline.AddComponent<TextMesh>();
		additionalHelpOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		additionalHelpOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		additionalHelpOutlineTextMesh.alignment = TextAlignment.Right;
		additionalHelpOutlineTextMesh.text = additionalHelpTextMesh.text;
		additionalHelpOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		additionalHelpOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform additionalHelpOutlineTransform = additionalHelpOutline.transform;
		// Like the stage title outlines, this outline is a child of its text, offset by (0.3,
		// -0.3, 0.2) and kept at alpha 0.
		additionalHelpOutlineTransform.parent = additionalHelp.transform;
		additionalHelpOutlineTransform.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		additionalHelpOutlineTransform.localRotation = Quaternion.identity;
		additionalHelpOutlineTransform.localScale = Vector3.one;
		additionalHelpOutline.layer = 5;
		additionalHelpOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		additionalHelpOutline.GetComponent<Renderer>().receiveShadows = false;
		additionalHelpOutline.GetComponent<Renderer>().useLightProbes = false;
		additionalHelpOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		additionalHelpOutlineMaterial = additionalHelpOutline.GetComponent<Renderer>().material;
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 0.0f;
		additionalHelpOutlineMaterial.color = tempColor;
		additionalHelpOutline.SetActive(false);
		
		// Instantiate help
		if (StageSetting.Instance.helpData[PlayerState.Instance.indexStage] != null)
		{ helpRoot = new GameObject("HelpRoot");
		  // The help root, help pages, help texts, swipe arrows and continue prompt are built only
		  // when the stage has help data. Otherwise these fields keep the values they held before
		  // this call.
		  helpRootTransform = helpRoot.transform;
		  helpRootTransform.parent = cameraInterface.transform;
		  helpRootTransform.localPosition = Vector3.zero;
		  helpRootTransform.localRotation = Quaternion.identity;
		  helpRootTransform.localScale = Vector3.one;

		  helpTitle = new GameObject("HelpTitle");
		  helpTitleTextMesh = helpTitle.AddComponent<TextMesh>();
		  helpTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		  helpTitleTextMesh.anchor = TextAnchor.MiddleCenter;
		  helpTitleTextMesh.alignment = TextAlignment.Center;
		  helpTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		  Transform helpTitleTransform = helpTitle.transform;
		  helpTitleTransform.parent = cameraInterface.transform;
		  // Help elements use 380 as the first argument, like the challenge and end-of-stage
		  // texts, where the buttons and minimap use 395.
		  helpTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.925f), cameraInterface.GetComponent<Camera>());
		  helpTitleTransform.localRotation = Quaternion.identity;
		  helpTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1.0f);
		  helpTitle.layer = 5;
		  helpTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  helpTitle.GetComponent<Renderer>().receiveShadows = false;
		  helpTitle.GetComponent<Renderer>().useLightProbes = false;
		  helpTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  helpTitleMaterial = helpTitle.GetComponent<Renderer>().material;
		  tempColor = helpTitleMaterial.color;
		  tempColor.a = 0.0f;
		  helpTitleMaterial.color = tempColor;
		  helpTitle.SetActive(false);

		  // Each of the four arrays gets one slot per help part. GetPartCount is called again for
		  // every array and for the loop bound, so it has to return the same number each time.
		  helpTitleString = new string[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
		  helpImage = new GameObject[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
		  helpImageMaterial = new Material[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
		  helpInfoString = new string[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];

		  for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++)
		  { helpTitleString[i] = StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetHelpTitle(i);

		    helpImage[i] = GameObject.Instantiate(planeAsset);
		    // Names join the stage and part numbers, both shown from 1. For example, indexStage 2
		    // and i = 1 give "Help3-2".
		    helpImage[i].name = "Help" + (PlayerState.Instance.indexStage + 1) + "-" + (i + 1);
		    Transform helpImageTransform = helpImage[i].transform;
		    helpImageTransform.parent = helpRoot.transform;
		    // Pages are laid out in a row under the help root, part i at i times HELP_DISTANCE
		    // along x. Moving the root shifts every page together. The help title and help info
		    // are parented to the camera, not the root, so they stay in place when it moves.
		    helpImageTransform.localPosition = new Vector3(0.0f + i * HELP_DISTANCE, 10.0f, 180.0f);
		    helpImageTransform.localRotation = Quaternion.Euler(180, 0, 90);
		    helpImageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.55f, 0.55f, 1.0f);
		    helpImage[i].layer = 5;
		    // The material path comes from AssetLibrary.HELP, indexed by stage and then part. That
		    // table must have at least as many entries for this stage as GetPartCount reports, or
		    // the lookup throws.
		    helpImage[i].GetComponent<Renderer>().material = (Material)Resources.Load(AssetLibrary.HELP[PlayerState.Instance.indexStage][i]);
		    helpImageMaterial[i] = helpImage[i].GetComponent<Renderer>().material;
		    tempColor = helpImageMaterial[i].color;
		    tempColor.a = 0.0f;
		    helpImageMaterial[i].color = tempColor;
		    helpImage[i].SetActive(false);

		    helpInfoString[i] = StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetHelpInfo(i);
		  }
		
		  helpInfo = new GameObject("HelpInfo");
		  helpInfoTextMesh = helpInfo.AddComponent<TextMesh>();
		  helpInfoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		  helpInfoTextMesh.anchor = TextAnchor.MiddleCenter;
		  helpInfoTextMesh.alignment = TextAlignment.Center;
		  helpInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		  Transform helpInfoTransform = helpInfo.transform;
		  helpInfoTransform.parent = cameraInterface.transform;
		  helpInfoTransform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.165f), cameraInterface.GetComponent<Camera>());
		  helpInfoTransform.localRotation = Quaternion.identity;
		  helpInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1.0f);
		  helpInfo.layer = 5;
		  helpInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  helpInfo.GetComponent<Renderer>().receiveShadows = false;
		  helpInfo.GetComponent<Renderer>().useLightProbes = false;
		  helpInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  helpInfoMaterial = helpInfo.GetComponent<Renderer>().material;
		  tempColor = helpInfoMaterial.color;
		  tempColor.a = 0.0f;
		  helpInfoMaterial.color = tempColor;
		  helpInfo.SetActive(false);
		
		  // Instantiate swipe helper
		  swipeArrowLeft = GameObject.Instantiate(planeAsset);
		  // The two swipe arrows share one material asset, each with its own instance. They are
		  // rotated 270 and 90 degrees around z so they point in opposite directions, and are
		  // placed at 0.125 and 0.875, mirrored around 0.5.
		  swipeArrowLeft.name = "SwipeArrowLeft";
		  swipeArrowLeft.GetComponent<Renderer>().material = (Material)Resources.Load("MenuInterface/SwipeArrowFade");
		  swipeArrowLeft.transform.parent = cameraInterface.transform;
		  swipeArrowLeft.transform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.125f, 0.5f), cameraInterface.GetComponent<Camera>());
		  swipeArrowLeft.transform.localRotation = Quaternion.Euler(180, 0, 270);
		  swipeArrowLeft.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
		  swipeArrowLeftMaterial = swipeArrowLeft.GetComponent<Renderer>().material;
		  swipeArrowLeft.layer = 5;
		  tempColor = swipeArrowLeftMaterial.color;
		  tempColor.a = 0.0f;
		  swipeArrowLeftMaterial.color = tempColor;
		  swipeArrowLeft.SetActive(false);
		
		  // Instantiate swipe arrow right
		  swipeArrowRight = GameObject.Instantiate(planeAsset);
		  swipeArrowRight.name = "SwipeArrowRight";
		  swipeArrowRight.GetComponent<Renderer>().material = (Material)Resources.Load("MenuInterface/SwipeArrowFade");
		  swipeArrowRight.transform.parent = cameraInterface.transform;
		  swipeArrowRight.transform.localPosition = new Vector3(0.09f, 0.0f, 0.21f);
		  swipeArrowRight.transform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.875f, 0.5f), cameraInterface.GetComponent<Camera>());
		  swipeArrowRight.transform.localRotation = Quaternion.Euler(180, 0, 90);
		  swipeArrowRight.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
		  swipeArrowRight.layer = 5;
		  swipeArrowRightMaterial = swipeArrowRight.GetComponent<Renderer>().material;
		  tempColor = swipeArrowRightMaterial.color;
		  tempColor.a = 0.0f;
		  swipeArrowRightMaterial.color = tempColor;
		  swipeArrowRight.SetActive(false);
		
		  // Instantiate to continue
		  toContinue = new GameObject("ToContinue");
		  TextMesh toContinueTextMesh = toContinue.AddComponent<TextMesh>();
		  toContinueTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		  toContinueTextMesh.anchor = TextAnchor.MiddleCenter;
		  toContinueTextMesh.text = LocalizationManager.Instance.GetText("ConfirmToContinueMobile");
		  toContinueTextMesh.color = Color.white;
		  toContinue.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		  toContinueTransform = toContinue.transform;
		  toContinueTransform.parent = cameraInterface.transform;
		  toContinueTransform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.07f), cameraInterface.GetComponent<Camera>());
		  toContinueTransform.localRotation = Quaternion.identity;
		  // The third scale factor is 0, as for the buttons, where most other texts use 1.
		  toContinueTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 0.0f);
		  // A BoxCollider added to an object that already has a renderer is first sized by Unity
		  // to the renderer's bounds; it is then doubled so the prompt is easier to hit. The
		  // collider starts disabled, so this text cannot be hit until other code enables it.
		  toContinueCollider = toContinue.AddComponent<BoxCollider>();
		  toContinueCollider.isTrigger = true;
		  toContinueCollider.size *= 2.0f;
		  toContinueCollider.enabled = false;
		  toContinueInstanceID = toContinueCollider.GetInstanceID();
		  toContinue.layer = 5;
		  toContinue.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  toContinue.GetComponent<Renderer>().receiveShadows = false;
		  toContinue.GetComponent<Renderer>().useLightProbes = false;
		  toContinue.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  toContinueMaterial = toContinue.GetComponent<Renderer>().material;
		  tempColor = toContinueMaterial.color;
		  tempColor.a = 0.0f;
		  toContinueMaterial.color = tempColor;
		  toContinue.SetActive(false);
		  // Pressing the prompt shrinks it to 94.75% of its normal x scale.
		  toContinueScale = toContinueTransform.localScale.x;
		  toContinuePressedScale = toContinueScale * 0.9475f;
		}

		// Instantiate game paused
		gamePaused = new GameObject("GamePaused");
		TextMesh gamePausedTextMesh = gamePaused.AddComponent<TextMesh>();
		gamePausedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		gamePausedTextMesh.anchor = TextAnchor.MiddleLeft;
		gamePausedTextMesh.alignment = TextAlignment.Center;
		gamePausedTextMesh.text = LocalizationManager.Instance.GetText("GameplayGamePaused");
		gamePausedTextMesh.color = Color.white;
		gamePaused.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		gamePausedTransform = gamePaused.transform;
		gamePausedTransform.parent = cameraInterface.transform;
		gamePausedTransform.localRotation = Quaternion.identity;
		gamePausedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		gamePaused.layer = 5;
		gamePaused.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		gamePaused.GetComponent<Renderer>().receiveShadows = false;
		gamePaused.GetComponent<Renderer>().useLightProbes = false;
		gamePaused.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		gamePausedMaterial = gamePaused.GetComponent<Renderer>().material;
		tempColor = gamePausedMaterial.color;
		tempColor.a = 0.0f;
		gamePausedMaterial.color = tempColor;
		// The paused text rests at (0.15, 0.84) and starts 0.7 screen widths to its left. The
		// game-over text later uses the same in position.
		gamePausedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.84f), cameraInterface.GetComponent<Camera>());
		gamePausedOutPosition = gamePausedInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		gamePausedTransform.localPosition = gamePausedOutPosition;
		gamePaused.SetActive(false);
		
		// Instantiate hourglass
		hourglass = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Hourglass"));
		// Loading a prefab with Resources.Load and casting the Instantiate result to GameObject
		// throws if the asset is not a GameObject.
		hourglass.name = "Hourglass";
		hourglassTransform = hourglass.transform;
		hourglassTransform.parent = cameraInterface.transform;
		hourglassTransform.localRotation = Quaternion.Euler(15.0f, 160.0f, 0.0f);
		// The 3D icons are scaled with the depth-included helper, with all three factors equal, so
		// the model keeps its proportions.
		hourglassTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		// GetComponentsInChildren<Transform>() also returns the root's own transform, so the whole
		// model, root included, is moved to layer 5. This overload skips children that are
		// inactive in the prefab.
		foreach (Transform childTransform in hourglass.GetComponentsInChildren<Transform>())
		{ childTransform.gameObject.layer = 5;
		}
		// The 3D icons use 200 as the first argument, where texts use 380. The hourglass's in
		// position, (0.08, 0.84), is shared later by the skull and, in single player and online,
		// by the trophy.
		hourglassInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), cameraInterface.GetComponent<Camera>());
		hourglassOutPosition = hourglassInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		hourglassTransform.localPosition = hourglassOutPosition;
		hourglass.SetActive(false);
		
		// Instantiate padlock
		padlock = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Padlock"));
		padlock.name = "Padlock";
		// The Animation component is kept so the padlock can be played later. If the prefab has
		// none, the field is null.
		padlockAnimation = padlock.GetComponent<Animation>();
		padlockTransform = padlock.transform;
		padlockTransform.parent = cameraInterface.transform;
		padlockTransform.localRotation = Quaternion.Euler(15.0f, 160.0f, 0.0f);
		padlockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.06f, 0.06f, 0.06f);
		foreach (Transform childTransform in padlock.GetComponentsInChildren<Transform>())
		{ childTransform.gameObject.layer = 5;
		}
		// The padlock at (0.08, 0.58) lines up with the two challenge lock texts at 0.565 and
		// 0.515, which sit to its right at 0.12.
		padlockInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.58f), cameraInterface.GetComponent<Camera>());
		padlockOutPosition = padlockInPosition + new Vector3(-0.7f, 0.0f, 0.0f) * Screen.width;
		padlockTransform.localPosition = padlockOutPosition;
		padlock.SetActive(false);

		// Instantiate challenges locked
		challengesLocked = new GameObject("ChallengesLocked");
		TextMesh challengesLockedTextMesh = challengesLocked.AddComponent<TextMesh>();
		challengesLockedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		challengesLockedTextMesh.anchor = TextAnchor.MiddleLeft;
		challengesLockedTextMesh.alignment = TextAlignment.Center;
		challengesLockedTextMesh.text = LocalizationManager.Instance.GetText("GameplayChallengesLocked");
		challengesLockedTextMesh.color = Color.white;
		challengesLocked.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		challengesLockedTransform = challengesLocked.transform;
		challengesLockedTransform.parent = cameraInterface.transform;
		challengesLockedTransform.localRotation = Quaternion.identity;
		challengesLockedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.006f, 0.006f, 1.0f);
		challengesLocked.layer = 5;
		challengesLocked.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		challengesLocked.GetComponent<Renderer>().receiveShadows = false;
		challengesLocked.GetComponent<Renderer>().useLightProbes = false;
		challengesLocked.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		challengesLockedMaterial = challengesLocked.GetComponent<Renderer>().material;
		tempColor = challengesLockedMaterial.color;
		tempColor.a = 0.0f;
		challengesLockedMaterial.color = tempColor;
		challengesLockedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.565f), cameraInterface.GetComponent<Camera>());
		challengesLockedOutPosition = challengesLockedInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		challengesLockedTransform.localPosition = challengesLockedOutPosition;
		challengesLocked.SetActive(false);

		// Instantiate challenge to unlock
		challengeToUnlock = new GameObject("ChallengeToUnlock");
		TextMesh challengeToUnlockTextMesh = challengeToUnlock.AddComponent<TextMesh>();
		challengeToUnlockTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		challengeToUnlockTextMesh.anchor = TextAnchor.MiddleLeft;
		challengeToUnlockTextMesh.alignment = TextAlignment.Center;
		challengeToUnlockTextMesh.text = LocalizationManager.Instance.GetText("GameplayChallengeToUnlock");
		// The unlock hint uses Color.gray and a smaller scale, 0.0045 against 0.006, to set it
		// apart from the locked headline above it.
		challengeToUnlockTextMesh.color = Color.gray;
		challengeToUnlock.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		challengeToUnlockTransform = challengeToUnlock.transform;
		challengeToUnlockTransform.parent = cameraInterface.transform;
		challengeToUnlockTransform.localRotation = Quaternion.identity;
		challengeToUnlockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.0045f, 0.0045f, 1.0f);
		challengeToUnlock.layer = 5;
		challengeToUnlock.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		challengeToUnlock.GetComponent<Renderer>().receiveShadows = false;
		challengeToUnlock.GetComponent<Renderer>().useLightProbes = false;
		challengeToUnlock.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		challengeToUnlockMaterial = challengeToUnlock.GetComponent<Renderer>().material;
		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 0.0f;
		challengeToUnlockMaterial.color = tempColor;
		challengeToUnlockInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.515f), cameraInterface.GetComponent<Camera>());
		challengeToUnlockOutPosition = challengeToUnlockInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;
		challengeToUnlock.SetActive(false);
		
		// Instantiate challenge checkbox, title, and info
		challengeCheckbox = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		// The arrays are sized by challengeCount for the current stage. A count of 0 gives empty
		// arrays and skips the loop. isChallengeCompleted and challengeData for this stage must
		// hold at least that many entries.
		challengeCheckboxTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxRenderer = new Renderer[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitle = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfo = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoTextMesh = new TextMesh[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
		{
		  challengeCheckbox[i] = GameObject.Instantiate(planeAsset);
		  challengeCheckbox[i].name = "ChallengeCheckbox" + (i + 1);
		  challengeCheckboxTransform[i] = challengeCheckbox[i].transform;
		  challengeCheckboxTransform[i].parent = cameraInterface.transform;
		  challengeCheckboxTransform[i].localRotation = Quaternion.Euler(180, 0, 90);
		  challengeCheckboxTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.08f, 0.08f, 0.08f);
		  challengeCheckboxTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.075f, 0.075f, 0.075f);
		  challengeCheckbox[i].layer = 5;
		  challengeCheckboxRenderer[i] = challengeCheckbox[i].GetComponent<Renderer>();
		  // The checkbox material is chosen by whether this challenge is already completed. The
		  // checkbox renderer is kept so that its material can be replaced later.
		  if (PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][i] == true)
		  { challengeCheckboxRenderer[i].material = (Material)Resources.Load("GameplayInterface/CheckboxComplete");
		  }
		  else
		  { challengeCheckboxRenderer[i].material = (Material)Resources.Load("GameplayInterface/CheckboxIncomplete");
		  }
		  challengeCheckboxMaterial[i] = challengeCheckboxRenderer[i].material;
		  tempColor = challengeCheckboxMaterial[i].color;
		  tempColor.a = 0;
		  challengeCheckboxMaterial[i].color = tempColor;
		  challengeCheckboxInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.09f, 0.57f - 0.11f * i), cameraInterface.GetComponent<Camera>());
		  challengeCheckboxInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.08f, 0.6f - 0.1075f * i), cameraInterface.GetComponent<Camera>());
		  // Checkboxes, titles and info lines all move out by 0.8 screen widths to the left,
		  // further than the 0.7 used by the headlines.
		  challengeCheckboxOutPosition[i] = challengeCheckboxInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
		  challengeCheckboxTransform[i].localPosition = challengeCheckboxOutPosition[i];
		  challengeCheckbox[i].SetActive(false);
		
		  challengeTitle[i] = new GameObject("ChallengeTitle" + (i + 1));
		  TextMesh challengeTitleTextMesh = challengeTitle[i].AddComponent<TextMesh>();
		  challengeTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		  challengeTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		  challengeTitleTextMesh.alignment = TextAlignment.Center;
		  // The title text comes from each challenge's GetDescription.
		  challengeTitleTextMesh.text = StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][i].GetDescription();
		  challengeTitleTextMesh.color = Color.white;
		  challengeTitle[i].GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		  challengeTitleTransform[i] = challengeTitle[i].transform;
		  challengeTitleTransform[i].parent = cameraInterface.transform;
		  challengeTitleTransform[i].localRotation = Quaternion.identity;
		  challengeTitleTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.0055f, 0.0055f, 0.0065f);
		  challengeTitleTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.005f, 0.005f, 0.005f);
		  challengeTitle[i].layer = 5;
		  challengeTitle[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  challengeTitle[i].GetComponent<Renderer>().receiveShadows = false;
		  challengeTitle[i].GetComponent<Renderer>().useLightProbes = false;
		  challengeTitle[i].GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  challengeTitleMaterial[i] = challengeTitle[i].GetComponent<Renderer>().material;
		  tempColor = challengeTitleMaterial[i].color;
		  tempColor.a = 0.0f;
		  challengeTitleMaterial[i].color = tempColor;
		  // Titles step down by 0.1075 per challenge, starting at 0.6: i = 0 gives 0.6, i = 1
		  // gives 0.4925 and i = 2 gives 0.385. Each checkbox uses the same row value at 0.08,
		  // just left of the title at 0.12.
		  challengeTitleInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.6f - 0.1075f * i), cameraInterface.GetComponent<Camera>());
		  challengeTitleOutPosition[i] = challengeTitleInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
		  challengeTitleTransform[i].localPosition = challengeTitleOutPosition[i];
		  challengeTitle[i].SetActive(false);
		
		  challengeInfo[i] = new GameObject("ChallengeInfo" + (i + 1));
		  challengeInfoTextMesh[i] = challengeInfo[i].AddComponent<TextMesh>();
		  challengeInfoTextMesh[i].font = LocalizationManager.Instance.GetSelectedLanguageFont();
		  challengeInfoTextMesh[i].anchor = TextAnchor.MiddleLeft;
		  challengeInfoTextMesh[i].alignment = TextAlignment.Center;
		  // The info line starts empty. Its TextMesh is kept per challenge so its text can be set
		  // later.
		  challengeInfoTextMesh[i].text = string.Empty;
		  challengeInfoTextMesh[i].color = Color.white;
		  challengeInfo[i].GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		  challengeInfoTransform[i] = challengeInfo[i].transform;
		  challengeInfoTransform[i].parent = cameraInterface.transform;
		  challengeInfoTransform[i].localRotation = Quaternion.identity;
		  challengeInfoTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.004f, 0.004f, 0.004f);
		  challengeInfo[i].layer = 5;
		  challengeInfo[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		  challengeInfo[i].GetComponent<Renderer>().receiveShadows = false;
		  challengeInfo[i].GetComponent<Renderer>().useLightProbes = false;
		  challengeInfo[i].GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		  challengeInfoMaterial[i] = challengeInfo[i].GetComponent<Renderer>().material;
		  tempColor = challengeInfoMaterial[i].color;
		  tempColor.a = 0.0f;
		  challengeInfoMaterial[i].color = tempColor;
		  // Each info line sits 0.035 below its title, at 0.565 - 0.1075 * i. For example, i = 1
		  // gives 0.4575 under a title at 0.4925.
		  challengeInfoInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f , 0.565f - 0.1075f * i), cameraInterface.GetComponent<Camera>());
		  challengeInfoOutPosition[i] = challengeInfoInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
		  challengeInfoTransform[i].localPosition = challengeInfoOutPosition[i];
		  challengeInfo[i].SetActive(false);
		}

		// Instantiate game over
		gameOver = new GameObject("GameOver");
		TextMesh gameOverTextMesh = gameOver.AddComponent<TextMesh>();
		gameOverTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		gameOverTextMesh.anchor = TextAnchor.MiddleLeft;
		gameOverTextMesh.alignment = TextAlignment.Center;
		gameOverTextMesh.text = LocalizationManager.Instance.GetText("GameplayGameOver");
		gameOverTextMesh.color = Color.white;
		gameOver.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		gameOverTransform = gameOver.transform;
		gameOverTransform.parent = cameraInterface.transform;
		gameOverTransform.localRotation = Quaternion.identity;
		gameOverTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		gameOver.layer = 5;
		gameOver.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		gameOver.GetComponent<Renderer>().receiveShadows = false;
		gameOver.GetComponent<Renderer>().useLightProbes = false;
		gameOver.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		gameOverMaterial = gameOver.GetComponent<Renderer>().material;
		tempColor = gameOverMaterial.color;
		tempColor.a = 0.0f;
		gameOverMaterial.color = tempColor;
		// The game-over text uses the same in and out positions as the paused text.
		gameOverInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.84f), cameraInterface.GetComponent<Camera>());
		gameOverOutPosition = gameOverInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		gameOverTransform.localPosition = gameOverOutPosition;
		gameOver.SetActive(false);
		
		// Instantiate skull
		skull = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Skull"));
		skull.name = "Skull";
		skullTransform = skull.transform;
		skullTransform.parent = cameraInterface.transform;
		skullTransform.localRotation = Quaternion.Euler(12.0f, 160.0f, 0.0f);
		skullTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		foreach (Transform childTransform in skull.GetComponentsInChildren<Transform>())
		{ childTransform.gameObject.layer = 5;
		}
		// The skull uses the hourglass's in position and enters from above, with an out offset of
		// +0.3 screen widths along y.
		skullInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), cameraInterface.GetComponent<Camera>());
		skullOutPosition = skullInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		skullTransform.localPosition = skullOutPosition;
		skull.SetActive(false);

		// Instantiate almightree mini
		almightreeMini = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/AlmightreeMini"));
		almightreeMini.name = "AlmightreeMini";
		almightreeMiniTransform = almightreeMini.transform;
		almightreeMiniTransform.parent = cameraInterface.transform;
		// The tree model is tilted 330 degrees around x, where the other 3D icons turn about 160
		// to 180 degrees around y.
		almightreeMiniTransform.localRotation = Quaternion.Euler(330.0f, 0.0f, 0.0f);
		almightreeMiniTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.05f, 0.05f);
		foreach (Transform childTransform in almightreeMini.GetComponentsInChildren<Transform>())
		{ childTransform.gameObject.layer = 5;
		}
		// The mini tree rests at the centre, (0.5, 0.5), and starts 0.6 screen widths above it.
		almightreeMiniInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.5f, 0.5f), cameraInterface.GetComponent<Camera>());
		almightreeMiniOutPosition = almightreeMiniInPosition + new Vector3(0.0f, 0.6f, 0.0f) * Screen.width;
		almightreeMiniTransform.localPosition = almightreeMiniOutPosition;
		almightreeMini.SetActive(false);
		
		// Instantiate almightree seedling
		almightreeSeedling = new GameObject("AlmightreeSeedling");
		TextMesh almightreeSeedlingTextMesh = almightreeSeedling.AddComponent<TextMesh>();
		almightreeSeedlingTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		almightreeSeedlingTextMesh.anchor = TextAnchor.MiddleCenter;
		almightreeSeedlingTextMesh.alignment = TextAlignment.Center;
		almightreeSeedlingTextMesh.text = LocalizationManager.Instance.GetText("GameplayAlmightreeSeedling");
		almightreeSeedlingTextMesh.color = Color.white;
		almightreeSeedling.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		almightreeSeedlingTransform = almightreeSeedling.transform;
		almightreeSeedlingTransform.parent = cameraInterface.transform;
		almightreeSeedlingTransform.localRotation = Quaternion.identity;
		almightreeSeedlingTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.01f, 0.01f, 1.0f);
		almightreeSeedling.layer = 5;
		almightreeSeedling.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		almightreeSeedling.GetComponent<Renderer>().receiveShadows = false;
		almightreeSeedling.GetComponent<Renderer>().useLightProbes = false;
		almightreeSeedling.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		almightreeSeedlingMaterial = almightreeSeedling.GetComponent<Renderer>().material;
		tempColor = almightreeSeedlingMaterial.color;
		tempColor.a = 0.0f;
		almightreeSeedlingMaterial.color = tempColor;
		// The seedling text at 0.35 and the resurrected text at 0.275 both enter from below, with
		// out offsets of -0.5 screen widths along y.
		almightreeSeedlingInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.35f), cameraInterface.GetComponent<Camera>());
		almightreeSeedlingOutPosition = almightreeSeedlingInPosition + new Vector3(0.0f, -0.5f, 0.0f) * Screen.width;
		almightreeSeedlingTransform.localPosition = almightreeSeedlingOutPosition;
		almightreeSeedling.SetActive(false);
		
		// Instantiate resurrected
		resurrected = new GameObject("Resurrected");
		TextMesh resurrectedTextMesh = resurrected.AddComponent<TextMesh>();
		resurrectedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		resurrectedTextMesh.anchor = TextAnchor.MiddleCenter;
		resurrectedTextMesh.alignment = TextAlignment.Center;
		resurrectedTextMesh.text = LocalizationManager.Instance.GetText("GameplayResurrected");
		resurrectedTextMesh.color = Color.white;
		resurrected.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		resurrectedTransform = resurrected.transform;
		resurrectedTransform.parent = cameraInterface.transform;
		resurrectedTransform.localRotation = Quaternion.identity;
		resurrectedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.008f, 0.008f, 1.0f);
		resurrected.layer = 5;
		resurrected.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		resurrected.GetComponent<Renderer>().receiveShadows = false;
		resurrected.GetComponent<Renderer>().useLightProbes = false;
		resurrected.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		resurrectedMaterial = resurrected.GetComponent<Renderer>().material;
		tempColor = resurrectedMaterial.color;
		tempColor.a = 0.0f;
		resurrectedMaterial.color = tempColor;
		resurrectedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.275f), cameraInterface.GetComponent<Camera>());
		resurrectedOutPosition = resurrectedInPosition + new Vector3(0.0f, -0.5f, 0.0f) * Screen.width;
		resurrectedTransform.localPosition = resurrectedOutPosition;
		resurrected.SetActive(false);
		
		// Instantiate score
		score = new GameObject("Score");
		scoreTextMesh = score.AddComponent<TextMesh>();
		// The score uses the number font and starts as "0", like the sunsphere counter.
		scoreTextMesh.font = monoalphabetFont;
		scoreTextMesh.anchor = TextAnchor.MiddleLeft;
		scoreTextMesh.alignment = TextAlignment.Center;
		scoreTextMesh.text = "0";
		scoreTextMesh.color = Color.white;
		score.GetComponent<Renderer>().material = monoalphabetFont.material;
		scoreTransform = score.transform;
		scoreTransform.parent = cameraInterface.transform;
		scoreTransform.localRotation = Quaternion.identity;
		scoreTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		score.layer = 5;
		score.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		score.GetComponent<Renderer>().receiveShadows = false;
		score.GetComponent<Renderer>().useLightProbes = false;
		score.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		scoreMaterial = score.GetComponent<Renderer>().material;
		tempColor = scoreMaterial.color;
		tempColor.a = 0.0f;
		scoreMaterial.color = tempColor;
		// The score keeps three positions: in at (0.2525, 0.65), out 0.2 screen widths to the
		// right, and a third, scoreLastPosition, at (0.85, 0.65).
		scoreInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.2525f, 0.65f), cameraInterface.GetComponent<Camera>());
		scoreOutPosition = scoreInPosition + new Vector3(0.2f, 0.0f, 0.0f) * Screen.width;
		scoreLastPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.85f, 0.65f), cameraInterface.GetComponent<Camera>());
		scoreTransform.localPosition = scoreOutPosition;
		score.SetActive(false);
		
		// Instantiate score title
		scoreTitle = new GameObject("ScoreTitle");
		scoreTitleTextMesh = scoreTitle.AddComponent<TextMesh>();
		scoreTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		scoreTitleTextMesh.anchor = TextAnchor.MiddleRight;
		scoreTitleTextMesh.alignment = TextAlignment.Center;
		scoreTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayScore");
		scoreTitleTextMesh.color = Color.white;
		scoreTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		scoreTitleTransform = scoreTitle.transform;
		scoreTitleTransform.parent = cameraInterface.transform;
		scoreTitleTransform.localRotation = Quaternion.identity;
		scoreTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1.0f);
		scoreTitle.layer = 5;
		scoreTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		scoreTitle.GetComponent<Renderer>().receiveShadows = false;
		scoreTitle.GetComponent<Renderer>().useLightProbes = false;
		scoreTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		scoreTitleMaterial = scoreTitle.GetComponent<Renderer>().material;
		tempColor = scoreTitleMaterial.color;
		tempColor.a = 0.0f;
		scoreTitleMaterial.color = tempColor;
		// The score title is anchored MiddleRight at 0.825 and enters from 0.6 screen widths to
		// the right. It shares the 0.65 row with the score and the difficulty bonus.
		scoreTitleInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.825f, 0.65f), cameraInterface.GetComponent<Camera>());
		      scoreTitleOutPosition = scoreTitleInPosition + new Vector3(0.6f, 0, 0) * Screen.width;
		scoreTitleTransform.localPosition = scoreTitleOutPosition;
		scoreTitle.SetActive(false);
		
		// Instantiate difficulty bonus title
		difficultyBonusTitle = new GameObject("DifficultyBonusTitle");
		TextMesh difficultyBonusTitleTextMesh = difficultyBonusTitle.AddComponent<TextMesh>();
		difficultyBonusTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		difficultyBonusTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		difficultyBonusTitleTextMesh.alignment = TextAlignment.Left;
		      // The difficulty label joins the bonus text and the localized difficulty name. The
		      // name's key comes from casting PlayerState's difficulty to int, so every difficulty
		      // value must be a valid index into LocalizationKey.DIFFICULTY.
		      difficultyBonusTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayDifficultyBonus") + LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)PlayerState.Instance.difficulty]);
		difficultyBonusTitleTextMesh.color = Color.white;
		difficultyBonusTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		difficultyBonusTitleTransform = difficultyBonusTitle.transform;
		difficultyBonusTitleTransform.parent = cameraInterface.transform;
		difficultyBonusTitleTransform.localRotation = Quaternion.identity;
		difficultyBonusTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		difficultyBonusTitle.layer = 5;
		difficultyBonusTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficultyBonusTitle.GetComponent<Renderer>().receiveShadows = false;
		difficultyBonusTitle.GetComponent<Renderer>().useLightProbes = false;
		difficultyBonusTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		difficultyBonusTitleMaterial = difficultyBonusTitle.GetComponent<Renderer>().material;
		tempColor = difficultyBonusTitleMaterial.color;
		tempColor.a = 0.0f;
		difficultyBonusTitleMaterial.color = tempColor;
		// The bonus title is anchored MiddleLeft at 0.365, on the same 0.65 row as the score, and
		// moves out 0.2 screen widths to the right.
		difficultyBonusTitleInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.365f, 0.65f), cameraInterface.GetComponent<Camera>());
		      difficultyBonusTitleOutPosition = difficultyBonusTitleInPosition + new Vector3(0.2f, 0, 0) * Screen.width;
		difficultyBonusTitleTransform.localPosition = difficultyBonusTitleOutPosition;
		difficultyBonusTitle.SetActive(false);

		// Instantiate trophy
		trophy = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Trophy"));
		trophy.name = "Trophy";
		trophyTransform = trophy.transform;
		trophyTransform.parent = cameraInterface.transform;
		trophyTransform.localRotation = Quaternion.Euler(15.0f, 180.0f, 0.0f);
		trophyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		foreach (Transform childTransform in trophy.GetComponentsInChildren<Transform>())
		{ childTransform.gameObject.layer = 5;
		}
		// The trophy's positions depend on the mode: (0.08, 0.84) in single player and online, and
		// (0.5, 0.8) centred in local speedrace. Both move out 0.3 screen widths upwards. For any
		// other mode both fields keep their earlier values.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ trophyInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), cameraInterface.GetComponent<Camera>());
		  trophyOutPosition = trophyInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ trophyInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.5f, 0.8f), cameraInterface.GetComponent<Camera>());
		  trophyOutPosition = trophyInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		}
		trophyTransform.localPosition = trophyOutPosition;
		trophy.SetActive(false);
		
		// Instantiate victory stage number
		victoryStageNumber = new GameObject("VictoryStageNumber");
		// Like the beginning title, the victory stage number follows the mode, except that single
		// player and online use MiddleLeft here instead of MiddleRight.
		victoryStageNumberTextMesh = victoryStageNumber.AddComponent<TextMesh>();
		victoryStageNumberTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ victoryStageNumberTextMesh.anchor = TextAnchor.MiddleLeft;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ victoryStageNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		victoryStageNumberTextMesh.alignment = TextAlignment.Center;
		victoryStageNumberTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), PlayerState.Instance.indexStage + 1);
		victoryStageNumberTextMesh.color = Color.white;
		victoryStageNumber.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		victoryStageNumberTransform = victoryStageNumber.transform;
		victoryStageNumberTransform.parent = cameraInterface.transform;
		victoryStageNumberTransform.localRotation = Quaternion.identity;
		victoryStageNumberTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.006f, 0.006f, 1.0f);
		victoryStageNumber.layer = 5;
		victoryStageNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		victoryStageNumber.GetComponent<Renderer>().receiveShadows = false;
		victoryStageNumber.GetComponent<Renderer>().useLightProbes = false;
		victoryStageNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		victoryStageNumberMaterial = victoryStageNumber.GetComponent<Renderer>().material;
		tempColor = victoryStageNumberMaterial.color;
		tempColor.a = 0.0f;
		victoryStageNumberMaterial.color = tempColor;
		// Single player and online place the stage number at (0.15, 0.865) and slide it from the
		// left, -0.7 screen widths. Local speedrace centres it at (0.5, 0.675) and slides it from
		// above, +0.3 along y. The name below follows the same pattern at 0.815 and 0.615.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ victoryStageNumberInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.865f), cameraInterface.GetComponent<Camera>());
		  victoryStageNumberOutPosition = victoryStageNumberInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ victoryStageNumberInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.675f), cameraInterface.GetComponent<Camera>());
		  victoryStageNumberOutPosition = victoryStageNumberInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		}
		victoryStageNumberTransform.localPosition = victoryStageNumberOutPosition;
		victoryStageNumber.SetActive(false);
		
		// Instantiate victory stage name
		victoryStageName = new GameObject("VictoryStageName");
		victoryStageNameTextMesh = victoryStageName.AddComponent<TextMesh>();
		victoryStageNameTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ victoryStageNameTextMesh.anchor = TextAnchor.MiddleLeft;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ victoryStageNameTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		victoryStageNameTextMesh.alignment = TextAlignment.Center;
		victoryStageNameTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		victoryStageNameTextMesh.color = Color.white;
		victoryStageName.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		victoryStageNameTransform = victoryStageName.transform;
		victoryStageNameTransform.parent = cameraInterface.transform;
		victoryStageNameTransform.localRotation = Quaternion.identity;
		victoryStageNameTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.008f, 0.008f, 1.0f);
		victoryStageName.layer = 5;
		victoryStageName.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		victoryStageName.GetComponent<Renderer>().receiveShadows = false;
		victoryStageName.GetComponent<Renderer>().useLightProbes = false;
		victoryStageName.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		victoryStageNameMaterial = victoryStageName.GetComponent<Renderer>().material;
		tempColor = victoryStageNameMaterial.color;
		tempColor.a = 0.0f;
		victoryStageNameMaterial.color = tempColor;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ victoryStageNameInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.815f), cameraInterface.GetComponent<Camera>());
		  victoryStageNameOutPosition = victoryStageNameInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ victoryStageNameInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.615f), cameraInterface.GetComponent<Camera>());
		  victoryStageNameOutPosition = victoryStageNameInPosition + new Vector3(0.0f, 0.3f, 0.0f) * Screen.width;
		}
		victoryStageNameTransform.localPosition = victoryStageNameOutPosition;
		victoryStageName.SetActive(false);
		
		// Instantiate resume
		resume = new GameObject("Resume");
		TextMesh resumeTextMesh = resume.AddComponent<TextMesh>();
		resumeTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		resumeTextMesh.anchor = TextAnchor.MiddleRight;
		resumeTextMesh.text = LocalizationManager.Instance.GetText("GameplayResume");
		resumeTextMesh.color = Color.white;
		resume.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		resumeTransform = resume.transform;
		resumeTransform.parent = cameraInterface.transform;
		resumeTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		// Renderer.bounds is a world-space box, so the width and height stored here depend on the
		// transform at this moment: after the scale is set, but before localRotation is reset and
		// the collider is added. Moving the rotation line above this point changes the measured
		// values whenever the parent is rotated.
		Bounds resumeBounds = resumeTextMesh.GetComponent<Renderer>().bounds;
		resumeWidth = Mathf.Abs(resumeBounds.max.x - resumeBounds.min.x);
		resumeHeight = Mathf.Abs(resumeBounds.max.y - resumeBounds.min.y);
		resumeTransform.localRotation = Quaternion.identity;
		// The collider starts from Unity's automatic fit to the text's renderer bounds and is then
		// enlarged by 25%. The restart, exit and next stage options repeat this step.
		BoxCollider resumeCollider = resume.AddComponent<BoxCollider>();
		resumeCollider.isTrigger = true;
		resumeCollider.size *= 1.25f;
		resumeInstanceID = resumeCollider.GetInstanceID();
		resume.layer = 5;
		resume.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		resume.GetComponent<Renderer>().receiveShadows = false;
		resume.GetComponent<Renderer>().useLightProbes = false;
		resume.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		resumeMaterial = resume.GetComponent<Renderer>().material;
		tempColor = resumeMaterial.color;
		tempColor.a = 0.0f;
		resumeMaterial.color = tempColor;
		// The resume option's in position depends on the mode: 0.24 in single player and online,
		// and 0.32 in local speedrace. All menu options sit at 0.975, anchored MiddleRight, and
		// move out 0.4 screen widths to the right.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{ resumeInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.24f), cameraInterface.GetComponent<Camera>());
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{ resumeInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.32f), cameraInterface.GetComponent<Camera>());
		}
		resumeOutPosition = resumeInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		resumeTransform.localPosition = resumeOutPosition;
		resume.SetActive(false);
		
		// Instantiate restart stage
		restartStage = new GameObject("RestartStage");
		TextMesh restartStageTextMesh = restartStage.AddComponent<TextMesh>();
		restartStageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		restartStageTextMesh.anchor = TextAnchor.MiddleRight;
		restartStageTextMesh.text = LocalizationManager.Instance.GetText("GameplayRestartStage");
		restartStageTextMesh.color = Color.white;
		restartStage.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		restartStageTransform = restartStage.transform;
		restartStageTransform.parent = cameraInterface.transform;
		restartStageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		Bounds restartStageBounds = restartStageTextMesh.GetComponent<Renderer>().bounds;
		restartStageWidth = Mathf.Abs(restartStageBounds.max.x - restartStageBounds.min.x);
		restartStageHeight = Mathf.Abs(restartStageBounds.max.y - restartStageBounds.min.y);
		restartStageTransform.localRotation = Quaternion.identity;
		BoxCollider restartStageCollider = restartStage.AddComponent<BoxCollider>();
		restartStageCollider.isTrigger = true;
		restartStageCollider.size *= 1.25f;
		restartStageInstanceID = restartStageCollider.GetInstanceID();
		restartStage.layer = 5;
		restartStage.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		restartStage.GetComponent<Renderer>().receiveShadows = false;
		restartStage.GetComponent<Renderer>().useLightProbes = false;
		restartStage.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		restartStageMaterial = restartStage.GetComponent<Renderer>().material;
		tempColor = restartStageMaterial.color;
		tempColor.a = 0.0f;
		restartStageMaterial.color = tempColor;
		// Restart sits at 0.16 and exit at 0.08, so in single player and online the three options
		// are evenly spaced 0.08 apart below resume.
		restartStageInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.16f), cameraInterface.GetComponent<Camera>());
		restartStageOutPosition = restartStageInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		restartStageTransform.localPosition = restartStageOutPosition;
		restartStage.SetActive(false);
		
		// Instantiate exit to menu
		exitToMenu = new GameObject("ExitToMenu");
		TextMesh exitToMenuTextMesh = exitToMenu.AddComponent<TextMesh>();
		exitToMenuTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		exitToMenuTextMesh.anchor = TextAnchor.MiddleRight;
		exitToMenuTextMesh.text = LocalizationManager.Instance.GetText("GameplayExitToMenu");
		exitToMenuTextMesh.color = Color.white;
		exitToMenu.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		exitToMenuTransform = exitToMenu.transform;
		exitToMenuTransform.parent = cameraInterface.transform;
		      exitToMenuTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		Bounds exitToMenuBounds = exitToMenuTextMesh.GetComponent<Renderer>().bounds;
		exitToMenuWidth = Mathf.Abs(exitToMenuBounds.max.x - exitToMenuBounds.min.x);
		exitToMenuHeight = Mathf.Abs(exitToMenuBounds.max.y - exitToMenuBounds.min.y);
		exitToMenuTransform.localRotation = Quaternion.identity;
		BoxCollider exitToMenuCollider = exitToMenu.AddComponent<BoxCollider>();
		exitToMenuCollider.isTrigger = true;
		exitToMenuCollider.size *= 1.25f;
		exitToMenuInstanceID = exitToMenuCollider.GetInstanceID();
		exitToMenu.layer = 5;
		exitToMenu.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		exitToMenu.GetComponent<Renderer>().receiveShadows = false;
		exitToMenu.GetComponent<Renderer>().useLightProbes = false;
		exitToMenu.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		exitToMenuMaterial = exitToMenu.GetComponent<Renderer>().material;
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 0.0f;
		exitToMenuMaterial.color = tempColor;
		exitToMenuInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.08f), cameraInterface.GetComponent<Camera>());
		exitToMenuOutPosition = exitToMenuInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		exitToMenuTransform.localPosition = exitToMenuOutPosition;
		exitToMenu.SetActive(false);
		
		// Instantiate next stage
		nextStage = new GameObject("NextStage");
		TextMesh nextStageTextMesh = nextStage.AddComponent<TextMesh>();
		nextStageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		nextStageTextMesh.anchor = TextAnchor.MiddleRight;
		nextStageTextMesh.text = LocalizationManager.Instance.GetText("GameplayNextStage");
		nextStageTextMesh.color = Color.white;
		nextStage.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		nextStageTransform = nextStage.transform;
		nextStageTransform.parent = cameraInterface.transform;
		nextStageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		Bounds nextStageBounds = nextStageTextMesh.GetComponent<Renderer>().bounds;
		nextStageWidth = Mathf.Abs(nextStageBounds.max.x - nextStageBounds.min.x);
		nextStageHeight = Mathf.Abs(nextStageBounds.max.y - nextStageBounds.min.y);
		nextStageTransform.localRotation = Quaternion.identity;
		BoxCollider nextStageCollider = nextStage.AddComponent<BoxCollider>();
		nextStageCollider.isTrigger = true;
		nextStageCollider.size *= 1.25f;
		nextStageInstanceID = nextStageCollider.GetInstanceID();
		nextStage.layer = 5;
		nextStage.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		nextStage.GetComponent<Renderer>().receiveShadows = false;
		nextStage.GetComponent<Renderer>().useLightProbes = false;
		nextStage.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		nextStageMaterial = nextStage.GetComponent<Renderer>().material;
		tempColor = nextStageMaterial.color;
		tempColor.a = 0.0f;
		nextStageMaterial.color = tempColor;
		// Next stage uses 0.24, the same in position as resume in single player and online.
		nextStageInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.24f), cameraInterface.GetComponent<Camera>());
		nextStageOutPosition = nextStageInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		nextStageTransform.localPosition = nextStageOutPosition;
		nextStage.SetActive(false);
		
		// The four menu options share one normal scale and one pressed scale, read from resume.
		// When pressed they shrink to 95%, for example 100 becomes 95.
		screenInterfaceButtonScale = resumeTransform.localScale.x; // resume/restart/exit to and next stage buttons should have the same scale
		screenInterfaceButtonPressedScale = screenInterfaceButtonScale * 0.95f;
		
		// The flag is set to true after every object has been built.
		isSwipeAligned = true;
	}
}
