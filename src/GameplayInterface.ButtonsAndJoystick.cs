/*
 * Drives the on-screen gameplay controls. It fades the stage number and name in and out, slides
 * the side buttons, joystick and map in and out, fades full-screen and per-player black layers,
 * tracks a joystick from a mouse or a touch, maps its angle to eight directions, and fades in help
 * pages. Each animation is a coroutine that steps a value by Time.deltaTime times a rate, waits
 * 0.01 s per step, then snaps to the end value because the loop exits before reaching 1. The
 * joystick methods share lastFingerID (-1 means nothing is held), joystickDeltaPosition and
 * degree: the Update methods write them, and IsJoystickOnRadius and GetJoystickDirection read
 * them. ShowSideInterface turns joystick input on only after its slide ends, and HideSideInterface
 * turns it off before its slide begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameplayInterface {
    /// <summary>
    /// Builds a child copy of a TextMesh object for use as an outline. It returns null when
    /// baseObject is null. Only anchor, font and color are copied, so the caller must set the
    /// outline's text.
    /// </summary>
    public GameObject CreateTextOutline(GameObject baseObject, float thickness, Color color) {
        // Stays null when baseObject is null, so callers must check the result before using it.
        GameObject outline = null;

        if (baseObject != null) {
            outline = new GameObject(baseObject.name + "Outline");
            outline.transform.parent = baseObject.transform;
            outline.transform.localScale = Vector3.one;
            // Offsets the copy by -thickness on x and y and +thickness on z from the base text. A
            // single copy is made, so the outline shows as one shifted layer rather than a ring.
            outline.transform.localPosition = new Vector3(-thickness, -thickness, thickness);
            // The layer is copied so that cameras that cull by layer draw the outline together
            // with its base.
            outline.layer = baseObject.layer;

            TextMesh baseTextMesh = baseObject.GetComponent<TextMesh>();
            if (baseTextMesh != null) {
                // Adding a TextMesh also adds the MeshRenderer it requires. That is why the
                // GetComponent<Renderer> call below finds a renderer only when this branch ran.
                TextMesh outlineTextMesh = outline.AddComponent<TextMesh>();
                outlineTextMesh.anchor = baseTextMesh.anchor;
                outlineTextMesh.font = baseTextMesh.font;
                outlineTextMesh.color = color;
            }

            Renderer baseRenderer = baseObject.GetComponent<Renderer>();
            // If the base has no TextMesh, the outline has no renderer, and this whole block is
            // skipped.
            Renderer outlineRenderer = outline.GetComponent<Renderer>();
            if (baseRenderer != null && outlineRenderer != null) {
                // Reading baseRenderer.material gives the base renderer its own material instance,
                // and the outline then shares it. The outline's own tint comes from the TextMesh
                // color set above, not from the material.
                outlineRenderer.material = baseRenderer.material;
                outlineRenderer.reflectionProbeUsage = baseRenderer.reflectionProbeUsage;
                outlineRenderer.shadowCastingMode = baseRenderer.shadowCastingMode;
                outlineRenderer.receiveShadows = baseRenderer.receiveShadows;
                outlineRenderer.useLightProbes = baseRenderer.useLightProbes;
            }
        }

        return outline;
    }

    /// <summary>
    /// These getters return instance IDs held in fields of this class. Each value is only as
    /// current as whatever last assigned it.
    /// </summary>
    public int GetUpButtonInstanceID() {
        return upButtonInstanceID;
    }

    public int GetLeftButtonInstanceID() {
        return leftButtonInstanceID;
    }

    public int GetDownButtonInstanceID() {
        return downButtonInstanceID;
    }

    public int GetRightButtonInstanceID() {
        return rightButtonInstanceID;
    }

    public int GetActionTargetButtonInstanceID() {
        return actionTargetButtonInstanceID;
    }

    public int GetActionSourceButtonInstanceID() {
        return actionSourceButtonInstanceID;
    }

    public int GetCancelButtonInstanceID() {
        return cancelButtonInstanceID;
    }

    public int GetPauseButtonInstanceID() {
        return pauseButtonInstanceID;
    }

    public int GetUndoButtonInstanceID() {
        return undoButtonInstanceID;
    }

    public int GetToContinueInstanceID() {
        return toContinueInstanceID;
    }

    public int GetResumeInstanceID() {
        return resumeInstanceID;
    }

    public int GetRestartStageInstanceID() {
        return restartStageInstanceID;
    }

    public int GetExitToMenuInstanceID() {
        return exitToMenuInstanceID;
    }

    public int GetNextStageInstanceID() {
        return nextStageInstanceID;
    }

    public bool IsEnableFallRandomMiniBlock(int index) {
        // There is no range check. An index outside the collection throws.
        return isEnableFallRandomMiniBlock[index];
    }

    public bool IsHeadlineValid(string headline) {
        // True only on an exact, case-sensitive match with the text that onlineHeadline currently
        // shows. It is false when that object has no TextMesh.
        bool isValid = false;

        TextMesh onlineHeadlineTextMesh = onlineHeadline.GetComponent<TextMesh>();
        if (onlineHeadlineTextMesh != null && onlineHeadlineTextMesh.text == headline) {
            isValid = true;
        }

        return isValid;
    }

    public IEnumerator ShowHideBeginningStageNumberName() {
        // Must be started as a coroutine. Sequence: wait for the hold time, activate the four
        // texts, fade them in, hold them, fade them out, then deactivate them.
        yield return new WaitForSeconds(BEGINNING_STAGE_NUMBER_NAME_HOLD_DURATION);

        beginningStageNumber.SetActive(true);
        beginningStageNumberOutline.SetActive(true);
        beginningStageName.SetActive(true);
        beginningStageNameOutline.SetActive(true);

        // The rate 2.5 gives about 0.4 s per fade when each wait lasts one frame. At 60 fps,
        // deltaTime is about 0.0167, so each step adds about 0.042 and the loop runs about 24
        // times.
        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            // Material.color returns a Color struct, so alpha must be changed through a copy and
            // written back. The shared tempColor field is safe across parallel coroutines only
            // because no yield falls between each read and its write.
            tempColor = beginningStageNumberMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            beginningStageNumberMaterial.color = tempColor;

            tempColor = beginningStageNumberOutlineMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            beginningStageNumberOutlineMaterial.color = tempColor;

            tempColor = beginningStageNameMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            beginningStageNameMaterial.color = tempColor;

            tempColor = beginningStageNameOutlineMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            beginningStageNameOutlineMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // The loop stops with alpha just below 1, so the final value is forced here.
        tempColor = beginningStageNumberMaterial.color;
        tempColor.a = 1f;
        beginningStageNumberMaterial.color = tempColor;

        tempColor = beginningStageNumberOutlineMaterial.color;
        tempColor.a = 1f;
        beginningStageNumberOutlineMaterial.color = tempColor;

        tempColor = beginningStageNameMaterial.color;
        tempColor.a = 1f;
        beginningStageNameMaterial.color = tempColor;

        tempColor = beginningStageNameOutlineMaterial.color;
        tempColor.a = 1f;
        beginningStageNameOutlineMaterial.color = tempColor;

        // Keeps the texts fully visible before the fade-out starts.
        yield return new WaitForSeconds(BEGINNING_STAGE_NUMBER_NAME_SHOW_DURATION);

        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            tempColor = beginningStageNumberMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            beginningStageNumberMaterial.color = tempColor;

            tempColor = beginningStageNumberOutlineMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            beginningStageNumberOutlineMaterial.color = tempColor;

            tempColor = beginningStageNameMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            beginningStageNameMaterial.color = tempColor;

            tempColor = beginningStageNameOutlineMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            beginningStageNameOutlineMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = beginningStageNumberMaterial.color;
        tempColor.a = 0f;
        beginningStageNumberMaterial.color = tempColor;

        tempColor = beginningStageNumberOutlineMaterial.color;
        tempColor.a = 0f;
        beginningStageNumberOutlineMaterial.color = tempColor;

        tempColor = beginningStageNameMaterial.color;
        tempColor.a = 0f;
        beginningStageNameMaterial.color = tempColor;

        tempColor = beginningStageNameOutlineMaterial.color;
        tempColor.a = 0f;
        beginningStageNameOutlineMaterial.color = tempColor;

        // Deactivates the texts after they reach alpha 0, so the next run starts from invisible,
        // inactive objects.
        beginningStageNumber.SetActive(false);
        beginningStageNumberOutline.SetActive(false);
        beginningStageName.SetActive(false);
        beginningStageNameOutline.SetActive(false);
    }

    public IEnumerator ShowSideInterface() {
        // Only the elements of the current control type are shown: four pad buttons, or the
        // joystick and its knob component.
        if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
            upButton.SetActive(true);
            rightButton.SetActive(true);
            downButton.SetActive(true);
            leftButton.SetActive(true);
        } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
            joystick.enabled = true;
            joystickChild.enabled = true;
        }

        // Only element 0 is read. Worked cases: source turn gives the source button. Otherwise,
        // stage 0 gives no action button, stage 1 gives the target button only after help is done,
        // and stage 2 or higher always gives the target button.
        if (GameplayState.Instance.isPlantsportationSourceTurn[0]) {
            actionSourceButton.SetActive(true);
        } else if (PlayerState.Instance.indexStage != 0) {
            if (PlayerState.Instance.indexStage != 1 || GameplayState.Instance.isHelpDone) {
                actionTargetButton.SetActive(true);
            }
        }

        // The undo button appears from stage 3 once help is done, and on every stage above 3.
        if ((PlayerState.Instance.indexStage == 3 && GameplayState.Instance.isHelpDone) || PlayerState.Instance.indexStage > 3) {
            undoButton.SetActive(true);
        }

        // The cancel button's transform slides with the others, but this method does not change
        // its active state.
        pauseButton.SetActive(true);
        map.SetActive(true);

        // Every transform slides from its Out to its In position, including buttons left inactive,
        // so they rest in place if shown later. Both action buttons use the same positions and
        // overlap.
        for (float progress = 0f; progress < 1f; progress += Time.deltaTime * 2.5f) {
            if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
                // Each axis eases separately with EaseOutCubic, so the motion decelerates as it
                // arrives.
                upButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(upButtonOutPosition.x, upButtonInPosition.x, progress), Mathfx.EaseOutCubic(upButtonOutPosition.y, upButtonInPosition.y, progress), Mathfx.EaseOutCubic(upButtonOutPosition.z, upButtonInPosition.z, progress));
                rightButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(rightButtonOutPosition.x, rightButtonInPosition.x, progress), Mathfx.EaseOutCubic(rightButtonOutPosition.y, rightButtonInPosition.y, progress), Mathfx.EaseOutCubic(rightButtonOutPosition.z, rightButtonInPosition.z, progress));
                downButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(downButtonOutPosition.x, downButtonInPosition.x, progress), Mathfx.EaseOutCubic(downButtonOutPosition.y, downButtonInPosition.y, progress), Mathfx.EaseOutCubic(downButtonOutPosition.z, downButtonInPosition.z, progress));
                leftButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(leftButtonOutPosition.x, leftButtonInPosition.x, progress), Mathfx.EaseOutCubic(leftButtonOutPosition.y, leftButtonInPosition.y, progress), Mathfx.EaseOutCubic(leftButtonOutPosition.z, leftButtonInPosition.z, progress));
            } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
                joystickTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(joystickOutPosition.x, joystickInPosition.x, progress), Mathfx.EaseOutCubic(joystickOutPosition.y, joystickInPosition.y, progress), Mathfx.EaseOutCubic(joystickOutPosition.z, joystickInPosition.z, progress));
            }

            actionTargetButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(actionButtonOutPosition.x, actionButtonInPosition.x, progress), Mathfx.EaseOutCubic(actionButtonOutPosition.y, actionButtonInPosition.y, progress), Mathfx.EaseOutCubic(actionButtonOutPosition.z, actionButtonInPosition.z, progress));
            actionSourceButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(actionButtonOutPosition.x, actionButtonInPosition.x, progress), Mathfx.EaseOutCubic(actionButtonOutPosition.y, actionButtonInPosition.y, progress), Mathfx.EaseOutCubic(actionButtonOutPosition.z, actionButtonInPosition.z, progress));
            cancelButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(cancelButtonOutPosition.x, cancelButtonInPosition.x, progress), Mathfx.EaseOutCubic(cancelButtonOutPosition.y, cancelButtonInPosition.y, progress), Mathfx.EaseOutCubic(cancelButtonOutPosition.z, cancelButtonInPosition.z, progress));
            pauseButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(pauseButtonOutPosition.x, pauseButtonInPosition.x, progress), Mathfx.EaseOutCubic(pauseButtonOutPosition.y, pauseButtonInPosition.y, progress), Mathfx.EaseOutCubic(pauseButtonOutPosition.z, pauseButtonInPosition.z, progress));
            undoButtonTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(undoButtonOutPosition.x, undoButtonInPosition.x, progress), Mathfx.EaseOutCubic(undoButtonOutPosition.y, undoButtonInPosition.y, progress), Mathfx.EaseOutCubic(undoButtonOutPosition.z, undoButtonInPosition.z, progress));
            mapTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(mapOutPosition.x, mapInPosition.x, progress), Mathfx.EaseOutCubic(mapOutPosition.y, mapInPosition.y, progress), Mathfx.EaseOutCubic(mapOutPosition.z, mapInPosition.z, progress));

            yield return new WaitForSeconds(0.01f);
        }

        // Snaps each element to its exact In position. The input flags are set only now, so
        // joystick calls made during the slide are ignored.
        if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
            upButtonTransform.localPosition = upButtonInPosition;
            rightButtonTransform.localPosition = rightButtonInPosition;
            downButtonTransform.localPosition = downButtonInPosition;
            leftButtonTransform.localPosition = leftButtonInPosition;
            isEnableDirectionalPad = true;
        } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
            joystickTransform.localPosition = joystickInPosition;
            // Recentres the knob on its base before input is enabled.
            joystickChildTransform.localPosition = Vector3.zero;
            isEnableJoystick = true;
        }

        actionTargetButtonTransform.localPosition = actionButtonInPosition;
        actionSourceButtonTransform.localPosition = actionButtonInPosition;
        cancelButtonTransform.localPosition = cancelButtonInPosition;
        pauseButtonTransform.localPosition = pauseButtonInPosition;
        undoButtonTransform.localPosition = undoButtonInPosition;
        mapTransform.localPosition = mapInPosition;
    }

    public IEnumerator HideSideInterface() {
        // Input is disabled before the slide, so a touch during the animation cannot move the
        // joystick. FinishJoystickComputer clears the held finger whether it came from a mouse or
        // a touch.
        if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
            isEnableDirectionalPad = false;
            TwitchDefaultDirectionalPad();
        } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
            isEnableJoystick = false;
            FinishJoystickComputer();
        }

        // Mirrors ShowSideInterface, but goes from In to Out with EaseInCubic, so the motion
        // accelerates as it leaves.
        for (float progress = 0f; progress < 1f; progress += Time.deltaTime * 2.5f) {
            if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
                upButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(upButtonInPosition.x, upButtonOutPosition.x, progress), Mathfx.EaseInCubic(upButtonInPosition.y, upButtonOutPosition.y, progress), Mathfx.EaseInCubic(upButtonInPosition.z, upButtonOutPosition.z, progress));
                rightButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(rightButtonInPosition.x, rightButtonOutPosition.x, progress), Mathfx.EaseInCubic(rightButtonInPosition.y, rightButtonOutPosition.y, progress), Mathfx.EaseInCubic(rightButtonInPosition.z, rightButtonOutPosition.z, progress));
                downButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(downButtonInPosition.x, downButtonOutPosition.x, progress), Mathfx.EaseInCubic(downButtonInPosition.y, downButtonOutPosition.y, progress), Mathfx.EaseInCubic(downButtonInPosition.z, downButtonOutPosition.z, progress));
                leftButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(leftButtonInPosition.x, leftButtonOutPosition.x, progress), Mathfx.EaseInCubic(leftButtonInPosition.y, leftButtonOutPosition.y, progress), Mathfx.EaseInCubic(leftButtonInPosition.z, leftButtonOutPosition.z, progress));
            } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
                joystickTransform.localPosition = new Vector3(Mathfx.EaseInCubic(joystickInPosition.x, joystickOutPosition.x, progress), Mathfx.EaseInCubic(joystickInPosition.y, joystickOutPosition.y, progress), Mathfx.EaseInCubic(joystickInPosition.z, joystickOutPosition.z, progress));
            }

            actionTargetButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(actionButtonInPosition.x, actionButtonOutPosition.x, progress), Mathfx.EaseInCubic(actionButtonInPosition.y, actionButtonOutPosition.y, progress), Mathfx.EaseInCubic(actionButtonInPosition.z, actionButtonOutPosition.z, progress));
            actionSourceButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(actionButtonInPosition.x, actionButtonOutPosition.x, progress), Mathfx.EaseInCubic(actionButtonInPosition.y, actionButtonOutPosition.y, progress), Mathfx.EaseInCubic(actionButtonInPosition.z, actionButtonOutPosition.z, progress));
            cancelButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(cancelButtonInPosition.x, cancelButtonOutPosition.x, progress), Mathfx.EaseInCubic(cancelButtonInPosition.y, cancelButtonOutPosition.y, progress), Mathfx.EaseInCubic(cancelButtonInPosition.z, cancelButtonOutPosition.z, progress));
            pauseButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(pauseButtonInPosition.x, pauseButtonOutPosition.x, progress), Mathfx.EaseInCubic(pauseButtonInPosition.y, pauseButtonOutPosition.y, progress), Mathfx.EaseInCubic(pauseButtonInPosition.z, pauseButtonOutPosition.z, progress));
            undoButtonTransform.localPosition = new Vector3(Mathfx.EaseInCubic(undoButtonInPosition.x, undoButtonOutPosition.x, progress), Mathfx.EaseInCubic(undoButtonInPosition.y, undoButtonOutPosition.y, progress), Mathfx.EaseInCubic(undoButtonInPosition.z, undoButtonOutPosition.z, progress));
            mapTransform.localPosition = new Vector3(Mathfx.EaseInCubic(mapInPosition.x, mapOutPosition.x, progress), Mathfx.EaseInCubic(mapInPosition.y, mapOutPosition.y, progress), Mathfx.EaseInCubic(mapInPosition.z, mapOutPosition.z, progress));

            yield return new WaitForSeconds(0.01f);
        }

        // Snaps to the Out positions so the next ShowSideInterface starts from the same place.
        if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
            upButtonTransform.localPosition = upButtonOutPosition;
            rightButtonTransform.localPosition = rightButtonOutPosition;
            downButtonTransform.localPosition = downButtonOutPosition;
            leftButtonTransform.localPosition = leftButtonOutPosition;
        } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
            joystickTransform.localPosition = joystickOutPosition;
        }

        actionTargetButtonTransform.localPosition = actionButtonOutPosition;
        actionSourceButtonTransform.localPosition = actionButtonOutPosition;
        cancelButtonTransform.localPosition = cancelButtonOutPosition;
        pauseButtonTransform.localPosition = pauseButtonOutPosition;
        undoButtonTransform.localPosition = undoButtonOutPosition;
        mapTransform.localPosition = mapOutPosition;

        // Deactivation happens only after the slide, so the elements stay visible while they move
        // off screen.
        if (PlayerState.Instance.controlType == ControlType.DIRECTIONAL_PAD) {
            upButton.SetActive(false);
            rightButton.SetActive(false);
            downButton.SetActive(false);
            leftButton.SetActive(false);
        } else if (PlayerState.Instance.controlType == ControlType.JOYSTICK) {
            joystick.enabled = false;
            joystickChild.enabled = false;
        }

        actionTargetButton.SetActive(false);
        actionSourceButton.SetActive(false);
        pauseButton.SetActive(false);
        undoButton.SetActive(false);
        map.SetActive(false);
    }

    public IEnumerator ShowBlackLayer() {
        // Activates the layer before the fade, so the fade is visible. The layer is left opaque
        // and active, and HideBlackLayer is the counterpart that deactivates it.
        blackLayer.SetActive(true);
        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            blackLayerMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = blackLayerMaterial.color;
        tempColor.a = 1f;
        blackLayerMaterial.color = tempColor;
    }

    public IEnumerator ShowBlackLayerSide(int playerIndex) {
        // playerIndex indexes both blackLayerSide and blackLayerSideMaterial, so the two must line
        // up entry for entry. There is no range check.
        blackLayerSide[playerIndex].SetActive(true);
        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            tempColor = blackLayerSideMaterial[playerIndex].color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            blackLayerSideMaterial[playerIndex].color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = blackLayerSideMaterial[playerIndex].color;
        tempColor.a = 1f;
        blackLayerSideMaterial[playerIndex].color = tempColor;
    }

    public IEnumerator ShowHideBlackLayerSide(int playerIndex, float length) {
        blackLayerSide[playerIndex].SetActive(true);
        // Each half lasts about length seconds: the step is deltaTime / length. With length 0.4,
        // the rate is 2.5, the same as the other fades. Length must be positive. With 0, the step
        // is infinite, so the loop runs once at alpha 0 and then snaps.
        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * (1f / length)) {
            tempColor = blackLayerSideMaterial[playerIndex].color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            blackLayerSideMaterial[playerIndex].color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = blackLayerSideMaterial[playerIndex].color;
        tempColor.a = 1f;
        blackLayerSideMaterial[playerIndex].color = tempColor;

        // A zero-second wait still yields, so the layer shows fully opaque for a moment before
        // fading back out.
        yield return new WaitForSeconds(0f);

        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * (1f / length)) {
            tempColor = blackLayerSideMaterial[playerIndex].color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            blackLayerSideMaterial[playerIndex].color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = blackLayerSideMaterial[playerIndex].color;
        tempColor.a = 0f;
        blackLayerSideMaterial[playerIndex].color = tempColor;
        // Deactivates the layer after it reaches alpha 0, so it ends hidden and ready for the next
        // call.
        blackLayerSide[playerIndex].SetActive(false);
    }

    public IEnumerator HideBlackLayer() {
        // Always starts from alpha 1, whatever the current alpha is, and assumes blackLayer is
        // active. It finishes by deactivating the layer.
        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, alpha);
            blackLayerMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = blackLayerMaterial.color;
        tempColor.a = 0f;
        blackLayerMaterial.color = tempColor;
        blackLayer.SetActive(false);
    }

    public void StartJoystickComputer(Vector3 mousePosition) {
        // The mouse uses 0 as its finger ID, so IsFingerOnJoystickComputer reports true while the
        // button is held. Nothing happens until ShowSideInterface has set isEnableJoystick.
        if (isEnableJoystick) {
            lastFingerID = 0;
            
            joystickTransform.localPosition = joystickInPosition;
            // The knob is positioned before the components are enabled, so it never shows at a
            // stale spot.
            UpdateJoystickComputer(mousePosition);
            joystickChild.enabled = true;
            joystick.enabled = true;
        }
    }

    public void UpdateJoystickComputer(Vector3 mousePosition) {
        if (isEnableJoystick) {
            // Converts the screen point through the interface camera and keeps the knob's own z,
            // so only x and y follow the pointer.
            currentJoystickTouchPosition = GameplayState.Instance.cameraInterface.ScreenToWorldPoint(mousePosition);
            currentJoystickTouchPosition.z = joystickChildTransform.position.z;

            joystickDeltaPosition.x = currentJoystickTouchPosition.x - joystickInPosition.x;
            joystickDeltaPosition.y = currentJoystickTouchPosition.y - joystickInPosition.y;

            // Clamps the knob onto the circle of joystickMaxRadius around the base. Example:
            // maxRadius 1 and delta (3, 4) give sqrMagnitude 25 > 1 and a normalized direction of
            // (0.6, 0.8), so the knob sits at the base plus (0.6, 0.8).
            if (joystickDeltaPosition.sqrMagnitude > joystickMaxRadius * joystickMaxRadius) {
                currentJoystickTouchPosition.x = joystickInPosition.x + joystickDeltaPosition.normalized.x * joystickMaxRadius;
                currentJoystickTouchPosition.y = joystickInPosition.y + joystickDeltaPosition.normalized.y * joystickMaxRadius;
            }

            // Atan2(x, y) puts 0° at straight up (+y) and 90° at +x, within -180 to 180. Example:
            // delta (1, 1) gives 45°. The angle and joystickDeltaPosition use the unclamped delta.
            degree = Mathf.Atan2(joystickDeltaPosition.x, joystickDeltaPosition.y) * Mathf.Rad2Deg;

            joystickChildTransform.position = currentJoystickTouchPosition;
        }
    }

    public void FinishJoystickComputer() {
        // Does not reset degree or joystickDeltaPosition, so IsJoystickOnRadius and
        // GetJoystickDirection keep reporting the last drag until the next update.
        lastFingerID = -1;

        joystickChildTransform.localPosition = Vector3.zero;
    }

    public bool StartJoystickMobile(Touch touch) {
        // Only one touch can hold the joystick. A second finger is refused while one is tracked,
        // and the return value tells the caller whether this touch claimed it.
        if (isEnableJoystick && lastFingerID == -1) {
            lastFingerID = touch.fingerId;
            
            joystickTransform.localPosition = joystickInPosition;
            UpdateJoystickMobile(touch);
            joystickChild.enabled = true;
            joystick.enabled = true;

            return true;
        }

        return false;
    }

    public void UpdateJoystickMobile(Touch touch) {
        // Touches other than the tracked finger are ignored. The math is the same as
        // UpdateJoystickComputer, including the clamp and the angle.
        if (isEnableJoystick && lastFingerID == touch.fingerId) {
            currentJoystickTouchPosition = GameplayState.Instance.cameraInterface.ScreenToWorldPoint(touch.position);
            currentJoystickTouchPosition.z = joystickChildTransform.position.z;

            joystickDeltaPosition.x = currentJoystickTouchPosition.x - joystickInPosition.x;
            joystickDeltaPosition.y = currentJoystickTouchPosition.y - joystickInPosition.y;

            if (joystickDeltaPosition.sqrMagnitude > joystickMaxRadius * joystickMaxRadius) {
                currentJoystickTouchPosition.x = joystickInPosition.x + joystickDeltaPosition.normalized.x * joystickMaxRadius;
                currentJoystickTouchPosition.y = joystickInPosition.y + joystickDeltaPosition.normalized.y * joystickMaxRadius;
            }

            degree = Mathf.Atan2(joystickDeltaPosition.x, joystickDeltaPosition.y) * Mathf.Rad2Deg;

            joystickChildTransform.position = currentJoystickTouchPosition;
        }
    }

    public void FinishJoystickMobile(Touch touch) {
        // Releases the joystick only when the tracked finger lifts. Other touches ending leave it
        // held.
        if (lastFingerID == touch.fingerId) {
            lastFingerID = -1;

            joystickChildTransform.localPosition = Vector3.zero;
        }
    }

    public bool IsJoystickOnRadius() {
        // Acts as a dead zone on the unclamped delta, with a strict comparison. Example: minRadius
        // 0.2 and delta (0.1, 0.1) give 0.02, which is less than 0.04, so the result is false.
        return joystickDeltaPosition.sqrMagnitude > joystickMinRadius * joystickMinRadius;
    }

    public bool IsFingerOnJoystickComputer() {
        // Any value other than -1 counts, whether it is the mouse's 0 or a touch's ID.
        return lastFingerID != -1;
    }

    public bool IsFingerOnJoystickMobile(Touch touch) {
        return lastFingerID == touch.fingerId;
    }

    public int GetLastFingerID() {
        return lastFingerID;
    }

    public Direction GetJoystickDirection() {
        // Sectors are measured in degrees, clockwise from up. North covers [-30,
        // JOYSTICK_DEGREE_VALUE), east covers [60, 120), west covers [-120, -60), and south covers
        // beyond ±150. The diagonals fill the gaps and also write isUpperDiagonalFirst[0] as a
        // side effect.
        if (degree >= -30f && degree < JOYSTICK_DEGREE_VALUE) {
            return Direction.NORTH;
        } else if (degree < -150f || degree >= 150f) {
            return Direction.SOUTH;
        } else if (degree >= 60f && degree < 120f) {
            return Direction.EAST;
        } else if (degree >= -120f && degree < -60f) {
            return Direction.WEST;
        } else if (degree >= JOYSTICK_DEGREE_VALUE && degree < 60f) {
            // For each diagonal, the flag is true in the half of the sector nearer straight up,
            // meaning the smaller absolute degree. Examples: 130° gives SOUTH_EAST with the flag
            // true, 140° gives SOUTH_EAST with the flag false, and -40° gives NORTH_WEST with the
            // flag true.
            GameplayState.Instance.isUpperDiagonalFirst[0] = (degree >= JOYSTICK_DEGREE_VALUE && degree < 45f) ? true : false;
            return Direction.NORTH_EAST;
        } else if (degree >= -60f && degree < -30f) {
            GameplayState.Instance.isUpperDiagonalFirst[0] = (degree >= -45f && degree < -30f) ? true : false;
            return Direction.NORTH_WEST;
        } else if (degree >= 120f && degree < 150f) {
            GameplayState.Instance.isUpperDiagonalFirst[0] = (degree >= 120f && degree < 135f) ? true : false;
            return Direction.SOUTH_EAST;
        } else {
            // Given Atan2's range, the remaining case is [-150, -120). The flag is true in its
            // upper half, [-135, -120).
            GameplayState.Instance.isUpperDiagonalFirst[0] = (degree >= -135f && degree < -120f) ? true : false;
            return Direction.SOUTH_WEST;
        }
    }

    public IEnumerator ShowHelp() {
        // helpImage and helpImageMaterial must have at least as many entries as the current
        // stage's help part count.
        helpTitle.SetActive(true);
        for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++) {
            helpImage[i].SetActive(true);
        }
        helpInfo.SetActive(true);
        swipeArrowLeft.SetActive(true);
        swipeArrowRight.SetActive(true);
        toContinue.SetActive(true);

        // Title and info start from the first entries of their string arrays.
        helpTitleTextMesh.text = helpTitleString[0];
        helpInfoTextMesh.text = helpInfoString[0];

        for (float alpha = 0f; alpha < 1f; alpha += Time.deltaTime * 2.5f) {
            tempColor = helpTitleMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            helpTitleMaterial.color = tempColor;

            for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++) {
                tempColor = helpImageMaterial[i].color;
                tempColor.a = Mathfx.Linear(0f, 1f, alpha);
                helpImageMaterial[i].color = tempColor;
            }

            tempColor = helpInfoMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, alpha);
            helpInfoMaterial.color = tempColor;

            // The left arrow fades in only when there is a previous page, and the right arrow only
            // when there is a next one. Example: with 3 parts and currentAlignIndex 0, only the
            // right arrow appears. With 1 part, neither arrow appears and toContinue does.
            tempColor = swipeArrowLeftMaterial.color;
            tempColor.a = currentAlignIndex > 0 ? Mathfx.Linear(0f, 1f, alpha) : 0f;
            swipeArrowLeftMaterial.color = tempColor;

            tempColor = swipeArrowRightMaterial.color;
            tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? Mathfx.Linear(0f, 1f, alpha) : 0f;
            swipeArrowRightMaterial.color = tempColor;

            tempColor = toContinueMaterial.color;
            // The continue prompt shows only on the last page, and otherwise stays at alpha 0
            // throughout.
            tempColor.a = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? Mathfx.Linear(0f, 1f, alpha) : 0f;
            toContinueMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        tempColor = helpTitleMaterial.color;
        tempColor.a = 1f;
        helpTitleMaterial.color = tempColor;

        for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++) {
            tempColor = helpImageMaterial[i].color;
            tempColor.a = 1f;
            helpImageMaterial[i].color = tempColor;
        }

        tempColor = helpInfoMaterial.color;
        tempColor.a = 1f;
        helpInfoMaterial.color = tempColor;

        tempColor = swipeArrowLeftMaterial.color;
        tempColor.a = currentAlignIndex > 0 ? 1f : 0f;
        swipeArrowLeftMaterial.color = tempColor;

        tempColor = swipeArrowRightMaterial.color;
        tempColor.a = currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? 1f : 0f;
        swipeArrowRightMaterial.color = tempColor;

        tempColor = toContinueMaterial.color;
        tempColor.a = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? 1f : 0f;
        toContinueMaterial.color = tempColor;

        // The continue collider is enabled only on the last page, so the continue tap can register
        // only there.
        toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1 ? true : false;
    }
}
