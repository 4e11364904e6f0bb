using UnityEngine;

/// <summary>
/// The hero's face: the renderer of the hero's child named "Face", whose material is swapped for
/// one per expression (Resources/HeroFace/<expression>).
/// </summary>
public class HeroExpression
{
	private Renderer faceRenderer;

	public void CreateExpression(Transform heroTransform) {
		faceRenderer = FindFace(heroTransform);
		ChangeExpression(HeroFace.NORMAL);
	}

	private Renderer FindFace(Transform parent) {
		foreach (Transform child in parent) {
			Renderer found = child.name.Equals("Face") ? child.GetComponent<Renderer>() : FindFace(child);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	public void ChangeExpression(HeroFace heroFace) {
		faceRenderer.material = (Material)Resources.Load("HeroFace/" + heroFace);
	}
}
