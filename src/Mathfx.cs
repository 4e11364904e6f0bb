using UnityEngine;

/// <summary>
/// Easing curves. Each returns from at t = 0 and to at t = 1.
/// </summary>
public static class Mathfx
{
	public static float Linear(float from, float to, float t) {
		return from + (to - from) * t;
	}

	public static float EaseInQuad(float from, float to, float t) {
		return from + (to - from) * t * t;
	}

	public static float EaseInCubic(float from, float to, float t) {
		return from + (to - from) * t * t * t;
	}

	public static float EaseOutCubic(float from, float to, float t) {
		t = 1f - t;
		return from + (to - from) * (1f - t * t * t);
	}

	public static float EaseOutSine(float from, float to, float t) {
		return from + (to - from) * Mathf.Sin(t * Mathf.PI * 0.5f);
	}
}
