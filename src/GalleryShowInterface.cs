using System.Collections;
using UnityEngine;

/// <summary>
/// The gallery show's text: "tap to continue" at the bottom of the main camera, hidden until shown.
/// </summary>
public class GalleryShowInterface
{
	private GameObject tapToContinue;
	private Material tapToContinueMaterial;
	private Color tempColor;

	public void CreateInterface() {
		tapToContinue = InterfaceUtility.CreateText("TapToContinue", LocalizationManager.Instance.GetText("ConfirmToContinueMobile"));
		Transform tapToContinueTransform = tapToContinue.transform;
		tapToContinueTransform.parent = Camera.main.transform;
		// Below the artwork, which fills the middle of the screen.
		tapToContinueTransform.localPosition = MultiresolutionUtility.CalculatePosition(0.15f, new Vector2(0.5f, 0.07f), Camera.main);
		tapToContinueTransform.localRotation = Quaternion.identity;
		tapToContinueTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		tapToContinue.layer = 5;
		tapToContinueMaterial = tapToContinue.GetComponent<Renderer>().material;
		tempColor = tapToContinueMaterial.color;
		tempColor.a = 0.0f;
		tapToContinueMaterial.color = tempColor;
		tapToContinue.SetActive(false);
	}

	/// <summary>
	/// Fades the text in over 0.5 s.
	/// </summary>
	public IEnumerator ShowTapToContinue() {
		tapToContinue.SetActive(true);
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 2.0f) {
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			tapToContinueMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 1.0f;
		tapToContinueMaterial.color = tempColor;
	}
}
