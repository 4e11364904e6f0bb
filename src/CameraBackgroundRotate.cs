/*
 * Each frame, copies a gameplay camera's local rotation onto this background camera. That is the
 * main camera in single-player or online speed race, or the object tagged CameraBackgroundOther in
 * local speed race. It also applies the configured rendering path.
 */
using UnityEngine;

public class CameraBackgroundRotate : MonoBehaviour {
	private Transform cameraTransform;
	
	private Transform cameraGameplayTransform;
	
	public void Awake() {
		cameraTransform = transform;
		
		if ( PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE ) {
			cameraGameplayTransform = Camera.main.transform;
		}
		else if ( PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE ) {
			cameraGameplayTransform = GameObject.FindGameObjectWithTag("CameraBackgroundOther").transform;
		}
		
		GetComponent<Camera>().renderingPath = GraphicsState.Instance.renderingPath;
	}
	
	public void LateUpdate() {
		cameraTransform.localRotation = cameraGameplayTransform.localRotation;
	}
}
