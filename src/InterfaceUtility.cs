using System.Collections;
using UnityEngine;

/// <summary>
/// What the menu, setting and story interfaces build their texts and button presses with.
/// </summary>
public static class InterfaceUtility
{
	private const float BUTTON_PRESSED_SCALE = 0.85f;

	/// <summary>
	/// A white, centred text in the selected language's font, at the origin until placed.
	/// </summary>
	public static GameObject CreateText(string name, string text) {
		GameObject textObject = new GameObject(name);
		TextMesh textMesh = textObject.AddComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleCenter;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = text;
		textMesh.color = Color.white;
		textObject.GetComponent<Renderer>().material = textMesh.font.material;
		return textObject;
	}

	/// <summary>
	/// The button shrinks to 85% of its resting scale and grows back, 0.08 s each way.
	/// </summary>
	public static IEnumerator Twitch(Transform pressedTransform, Vector3 restScale) {
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 12.5f) {
			pressedTransform.localScale = restScale * Mathfx.EaseOutCubic(1.0f, BUTTON_PRESSED_SCALE, i);
			yield return new WaitForSeconds(0.01f);
		}
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 12.5f) {
			pressedTransform.localScale = restScale * Mathfx.EaseInQuad(BUTTON_PRESSED_SCALE, 1.0f, i);
			yield return new WaitForSeconds(0.01f);
		}
		pressedTransform.localScale = restScale;
	}
}
