/*
 * Moves a gameplay camera after one hero. In LateUpdate, after a short hold at the start, it eases
 * each axis of local position toward the hero's position plus heroDistance, and each axis of local
 * rotation toward a target angle. Other code changes that target through SetToVictoryCamera, which
 * uses the stage's victory angle with slower smoothing, or SubtleRotate, which applies a
 * five-degree tilt per compass direction. Other code can also run coroutines that jitter the
 * camera or drop it three units, after which following stops for good. Awake picks the hero index
 * from the game mode, and Start records the default rotation that tilts are measured from.
 */
using UnityEngine;
using System.Collections;

public class CameraGameplayFollow : MonoBehaviour {
	//CONST
	private const float GAMEPLAY_SMOOTH_TIME_POSITION = 0.3f;
	private const float GAMEPLAY_SMOOTH_TIME_ROTATION = 0.8f;
	
	private const float VICTORY_SMOOTH_TIME_POSITION = 1.2f;
	private const float VICTORY_SMOOTH_TIME_ROTATION = 3.2f;
	
	private const float SHATTER_SHAKE_START_CAMERA_DELTA_POSITION = 0.04f;
	private const float SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION = 0.6f;
	private const float SHATTER_SHAKE_START_CAMERA_DURATION = 1.0f;
	
	private const float SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION = 0.015f;
	private const float SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION = 0.25f;
	private const float SHATTER_SHAKE_FINISH_CAMERA_DURATION = 2.0f;
	
	private const float AUTO_START_HOLD_DURATION = 0.75f;
	
	private const float SUBTLE_ROTATE_ANGLE = 5.0f;
	
	private const float DOWN_CAMERA_HOLD_DURATION = 0.2f;
	private const float DOWN_CAMERA_DURATION = 0.5f;
	
	/// <summary>
	/// Offset added to the hero's local position to get the camera's target position; it is public,
	/// so it can be set on the component.
	/// </summary>
	public Vector3 heroDistance;
	
	private Transform cameraTransform;

	private int playerIndex;
	
	/// <summary>
	/// Set only at the end of DownFallCamera; once true, LateUpdate returns at once and the camera
	/// stays where the fall left it.
	/// </summary>
	private bool isCameraDownFall;
	
	private float xCameraPosition;
	private float yCameraPosition;
	private float zCameraPosition;
	/// <summary>
	/// Per-axis velocities that Mathf.SmoothDamp reads and writes by ref; they must persist between
	/// frames for the damping to stay continuous.
	/// </summary>
	private float xVelocityPosition;
	private float yVelocityPosition;
	private float zVelocityPosition;
	
	private float xCameraRotation;
	private float yCameraRotation;
	private float zCameraRotation;
	private float xVelocityRotation;
	private float yVelocityRotation;
	private float zVelocityRotation;
	
	/// <summary>
	/// Reference angles for SubtleRotate, so tilts are always measured from the start pose and
	/// never stack.
	/// </summary>
	private Vector3 cameraDefaultRotation;
	private Vector3 cameraTargetRotation;
	
	private float smoothTimePosition;
	private float smoothTimeRotation;
	
	/// <summary>
	/// Counts time only during the start hold; it stops growing once past AUTO_START_HOLD_DURATION.
	/// </summary>
	private float currentTime;
	
	public void Awake() {
		cameraTransform = transform;
		
		smoothTimePosition = GAMEPLAY_SMOOTH_TIME_POSITION;
		smoothTimeRotation = GAMEPLAY_SMOOTH_TIME_ROTATION;
		
		if ( PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE ) {
			playerIndex = 0;
		}
		else if ( PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE ) {
			// Characters from index 6 of the parent's name are parsed as a one-based player number
			// and turned into a zero-based index, so a suffix of "2" gives 1; a non-numeric suffix
			// makes int.Parse throw.
			playerIndex = int.Parse(cameraTransform.parent.name.Substring(6)) - 1;
		}
	}
	
	public void Start() {
		// The starting angle is also the first target, so LateUpdate holds this rotation until
		// something changes the target.
		cameraDefaultRotation = cameraTransform.localRotation.eulerAngles;
		cameraTargetRotation = cameraDefaultRotation;
	}
	
	public void SetToVictoryCamera() {
		// The victory angle is an absolute value from the stage table, indexed by the current
		// stage; the longer smoothing times (1.2 s and 3.2 s versus 0.3 s and 0.8 s) make the move
		// to it slower.
		cameraTargetRotation = StageSetting.Instance.cameraVictoryRotation[PlayerState.Instance.indexStage];
		
		smoothTimePosition = VICTORY_SMOOTH_TIME_POSITION;
		smoothTimeRotation = VICTORY_SMOOTH_TIME_ROTATION;
	}
	
	/// <summary>
	/// NORTH gives -5 on x, SOUTH +5 on x, EAST +5 on y, WEST -5 on y; any other direction leaves
	/// the target unchanged. Each call starts from the default, so two NORTH calls still give -5,
	/// not -10.
	/// </summary>
	public void SubtleRotate(Direction direction) {
		if ( direction == Direction.NORTH ) {
			cameraTargetRotation = cameraDefaultRotation + new Vector3(-SUBTLE_ROTATE_ANGLE, 0.0f, 0.0f);
		}
		else if (direction == Direction.EAST) {
			cameraTargetRotation = cameraDefaultRotation + new Vector3(0.0f, SUBTLE_ROTATE_ANGLE, 0.0f);
		}
		else if (direction == Direction.SOUTH) {
			cameraTargetRotation = cameraDefaultRotation + new Vector3(SUBTLE_ROTATE_ANGLE, 0.0f, 0.0f);
		}
		else if (direction == Direction.WEST) {
			cameraTargetRotation = cameraDefaultRotation + new Vector3(0.0f, -SUBTLE_ROTATE_ANGLE, 0.0f);
		}
	}
	
	public IEnumerator ShatterShakeStartCamera() {
		// Rotation is sampled once, so each step jitters around this fixed angle, while position
		// is jittered from its current value and so can wander until LateUpdate pulls it back.
		Vector3 currentRotation = cameraTransform.localRotation.eulerAngles;
		
		// The counter grows by deltaTime divided by the duration each pass, so the loop lasts
		// about 1 s of frame time; each 0.01 s wait still lasts at least one frame.
		for ( float counter = 0.0f; counter < 1.0f; counter += Time.deltaTime * (1.0f / SHATTER_SHAKE_START_CAMERA_DURATION) ) {
			// The counter does not advance during this wait, so paused time does not use up the
			// shake.
			while ( GameplayState.Instance.isGamePause ) {
				yield return new WaitForSeconds(0.01f);
			}
			
			// A victory ends the shake at once, leaving LateUpdate to ease the camera from
			// wherever the last step put it.
			if ( GameplayState.Instance.isGameVictory ) {
				break;
			}
			
			cameraTransform.localPosition = new Vector3(UnityEngine.Random.Range(cameraTransform.localPosition.x - SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.x + SHATTER_SHAKE_START_CAMERA_DELTA_POSITION),
														UnityEngine.Random.Range(cameraTransform.localPosition.y - SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.y + SHATTER_SHAKE_START_CAMERA_DELTA_POSITION),
														UnityEngine.Random.Range(cameraTransform.localPosition.z - SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.z + SHATTER_SHAKE_START_CAMERA_DELTA_POSITION));
			
			cameraTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(currentRotation.x - SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.x + SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION),
															 UnityEngine.Random.Range(currentRotation.y - SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.y + SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION),
															 UnityEngine.Random.Range(currentRotation.z - SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.z + SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION));
		
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	/// <summary>
	/// Same steps as the start shake, but with smaller offsets (0.015 units and 0.25 degrees)
	/// spread over 2 seconds.
	/// </summary>
	public IEnumerator ShatterShakeFinishCamera() {
		Vector3 currentRotation = cameraTransform.localRotation.eulerAngles;
		
		for ( float counter = 0.0f; counter < 1.0f; counter += Time.deltaTime * (1.0f / SHATTER_SHAKE_FINISH_CAMERA_DURATION) ) {
			while ( GameplayState.Instance.isGamePause ) {
				yield return new WaitForSeconds(0.01f);
			}
			
			if ( GameplayState.Instance.isGameVictory ) {
				break;
			}
			
			cameraTransform.localPosition = new Vector3(UnityEngine.Random.Range(cameraTransform.localPosition.x - SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.x + SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION),
														UnityEngine.Random.Range(cameraTransform.localPosition.y - SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.y + SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION),
														UnityEngine.Random.Range(cameraTransform.localPosition.z - SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.z + SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION));
			
			cameraTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(currentRotation.x - SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.x + SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION),
															 UnityEngine.Random.Range(currentRotation.y - SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.y + SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION),
															 UnityEngine.Random.Range(currentRotation.z - SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.z + SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION));
		
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	public IEnumerator DownFallCamera() {
		float sourceHeight = cameraTransform.localPosition.y;
		// The camera drops 3 units below its height at the time of the call, read before the hold,
		// even if LateUpdate moves it during that wait.
		float targetHeight = sourceHeight - 3.0f;
		
		// LateUpdate keeps following during this hold and also during the fall, because the stop
		// flag is set only afterwards.
		yield return new WaitForSeconds(DOWN_CAMERA_HOLD_DURATION);
		
		for ( float counter = 0.0f; counter < 1.0f; counter += Time.deltaTime * (1.0f / DOWN_CAMERA_DURATION) ) {
			// Height eases from the source toward the target as the counter goes from 0 toward 1;
			// the loop exits before reaching 1, so the assignment after it snaps to the exact
			// target.
			cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x,
														Mathfx.EaseInQuad(sourceHeight, targetHeight, counter),
														cameraTransform.localPosition.z);
			yield return new WaitForSeconds(0.01f);
		}
		
		cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x, targetHeight, cameraTransform.localPosition.z);
		// Set after the snap, so from the next LateUpdate on nothing overwrites the final height.
		isCameraDownFall = true;
	}
	
	//Need to LateUpdate to avoid jittering
	public void LateUpdate() {
		if ( isCameraDownFall ) {
			return;
		}
		
		// For the first 0.75 s counted from the first LateUpdate, the camera stays put.
		if ( currentTime <= AUTO_START_HOLD_DURATION ) {
			currentTime += Time.deltaTime;
			return;
		}
		
		// Each axis is damped toward the hero position plus heroDistance; for example, with the
		// hero at x 10 and heroDistance.x of -2, x approaches 8.
		xCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.x, GameplayState.Instance.heroTransform[playerIndex].localPosition.x + heroDistance.x, ref xVelocityPosition, smoothTimePosition);
		yCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.y, GameplayState.Instance.heroTransform[playerIndex].localPosition.y + heroDistance.y, ref yVelocityPosition, smoothTimePosition);
		zCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.z, GameplayState.Instance.heroTransform[playerIndex].localPosition.z + heroDistance.z, ref zVelocityPosition, smoothTimePosition);
		
		// SmoothDampAngle handles wraparound, so going from 359 to 1 degree takes the 2-degree
		// path rather than 358 degrees.
		xCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.x, cameraTargetRotation.x, ref xVelocityRotation, smoothTimeRotation);
		yCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.y, cameraTargetRotation.y, ref yVelocityRotation, smoothTimeRotation);
		zCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.z, cameraTargetRotation.z, ref zVelocityRotation, smoothTimeRotation);
		
		cameraTransform.localPosition = new Vector3(xCameraPosition, yCameraPosition, zCameraPosition);
		
		cameraTransform.localRotation = Quaternion.Euler(xCameraRotation, yCameraRotation, zCameraRotation);
	}
}
