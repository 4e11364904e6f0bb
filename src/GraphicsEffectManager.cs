using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Puts the image effects that the graphics options choose (bloom, crease shading, ambient occlusion)
/// on a camera, switched on or off as GraphicsState says.
/// </summary>
public class GraphicsEffectManager
{
	private static GraphicsEffectManager instance;

	public static GraphicsEffectManager Instance {
		get {
			if (instance == null) {
				instance = new GraphicsEffectManager();
			}
			return instance;
		}
	}

	public void SetEffect(Camera camera) {
		GetEffect<Bloom>(camera).enabled = GraphicsState.Instance.isBloomOn;
		GetEffect<CreaseShading>(camera).enabled = GraphicsState.Instance.isCreaseShadingOn;
		GetEffect<ScreenSpaceAmbientOcclusion>(camera).enabled = GraphicsState.Instance.isAmbientOcclusionOn;
	}

	private T GetEffect<T>(Camera camera) where T : Behaviour {
		T effect = camera.GetComponent<T>();
		return effect != null ? effect : camera.gameObject.AddComponent<T>();
	}
}
