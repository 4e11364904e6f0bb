using UnityEngine;

/// <summary>
/// The sky behind a stage: the background camera draws first, the gameplay camera over it.
/// </summary>
public class BackgroundEffect
{
	public void CreateEffect(Camera gameplayCamera, Camera backgroundCamera) {
		backgroundCamera.depth = gameplayCamera.depth - 1.0f;
	}
}
