/*
 * Static helpers that turn screen fractions and pixel sizes into world positions, scales and a
 * field of view that follow the current resolution and camera. Each method reads Screen or the
 * passed camera at call time and keeps no state, so calling again after a resolution or aspect
 * change gives new results.
 */
using UnityEngine;

public class MultiresolutionUtility
{
	public enum ScreenReference
	{
		WIDTH,
		HEIGHT
	}

	public static Vector3 CalculatePosition(float zTargetPosition, Vector2 screenPercentage, Camera orthographicCamera) {
		// ScreenToWorldPoint wants depth measured from the camera, so the camera's z is taken out:
		// a camera at z -10 and a target z of 0 give a depth of 10.
		zTargetPosition = -orthographicCamera.transform.position.z + zTargetPosition;
		// Fractions become pixels, e.g. (0.5, 0.25) on a 1920x1080 screen gives (960, 270).
		screenPercentage.x *= Screen.width;
		screenPercentage.y *= Screen.height;
		return orthographicCamera.ScreenToWorldPoint(new Vector3(screenPercentage.x, screenPercentage.y, zTargetPosition));
	}

	public static Vector3 CalculateScaleBothScreenReference(float xScale, float yScale, float zScale) {
		return new Vector3(Screen.height * xScale, Screen.width * yScale, zScale);
	}

	public static Vector3 CalculateScaleOneScreenReference(ScreenReference screenReference, float xScale, float yScale, float zScale) {
		if (screenReference == ScreenReference.WIDTH) {
			return new Vector3(Screen.width * xScale, Screen.width * yScale, zScale);
		} else {
			return new Vector3(Screen.height * xScale, Screen.height * yScale, zScale);
		}
	}

	public static Vector3 CalculateScaleOneScreenReferenceDepthIncluded(ScreenReference screenReference, float xScale, float yScale, float zScale) {
		if (screenReference == ScreenReference.WIDTH) {
			return new Vector3(Screen.width * xScale, Screen.width * yScale, Screen.width * zScale);
		} else {
			return new Vector3(Screen.height * xScale, Screen.height * yScale, Screen.height * zScale);
		}
	}
	
	public static Vector3 CalculateScaleFullStretch(float zTargetPosition, Camera perspectiveCamera) {
		float scaleY = 2f * zTargetPosition * Mathf.Tan(perspectiveCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
		float scaleX = scaleY * perspectiveCamera.aspect;
		return new Vector3(scaleY, scaleX, 1f);
	}

	public static float CalculateFieldOfView(float maxFieldOfView, Camera perspectiveCamera) {
		// Example: aspect 1.78 with a full-width rect gives floor((1.78 - 1.3) * 5) = 2, so 8 is
		// subtracted from maxFieldOfView; a half-width rect rounds 1/width to 2 and doubles the
		// aspect term first.
		return maxFieldOfView - Mathf.FloorToInt((perspectiveCamera.aspect * Mathf.RoundToInt(1f / perspectiveCamera.rect.width) - 1.3f) * 5f) * 4f;
	}
}
