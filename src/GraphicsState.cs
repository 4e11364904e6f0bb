using UnityEngine;

/// <summary>
/// Graphics settings.
/// </summary>
public class GraphicsState
{
	private static GraphicsState instance;

	public RenderingPath renderingPath;

	public static GraphicsState Instance {
		get {
			if (instance == null) {
				instance = new GraphicsState();
			}
			return instance;
		}
	}

	/// <summary>
	/// Puts every graphics setting back to its default.
	/// </summary>
	public void SetDefault() {
		renderingPath = RenderingPath.Forward;
	}
}
