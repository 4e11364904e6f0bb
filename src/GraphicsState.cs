/*
 * Keeps the graphics settings in one instance made on first use. The constructor first sets the
 * defaults, then reads each stored setting from PlayerPrefs with its default as the fallback;
 * SaveGraphicsData writes them back. Booleans are stored as 1 or 0 and enums as their int values.
 * renderingPath is neither read nor saved, so it starts as Forward on every run.
 */
using UnityEngine;

/// <summary>
/// Graphics settings, kept in PlayerPrefs.
/// </summary>
public class GraphicsState
{
	private static GraphicsState instance;

	public RenderingPath renderingPath;
	public int currentResolutionIndex;
	public bool isFullScreen;
	public bool isBloomOn;
	public bool isCreaseShadingOn;
	public ShadowResolution shadowResolution;
	public bool isAmbientOcclusionOn;

	public static GraphicsState Instance {
		get {
			if (instance == null) {
				instance = new GraphicsState();
			}
			return instance;
		}
	}

	private GraphicsState() {
		// This must come first, because its values are the fallbacks for every read below.
		SetDefault();
		currentResolutionIndex = PlayerPrefs.GetInt("CurrentResolutionIndex", currentResolutionIndex);
		// Any stored value other than 1 reads as false.
		isFullScreen = PlayerPrefs.GetInt("IsFullScreen", isFullScreen ? 1 : 0) == 1;
		isBloomOn = PlayerPrefs.GetInt("IsBloomOn", isBloomOn ? 1 : 0) == 1;
		isCreaseShadingOn = PlayerPrefs.GetInt("IsCreaseShadingOn", isCreaseShadingOn ? 1 : 0) == 1;
		// The stored int is cast back to the enum unchecked.
		shadowResolution = (ShadowResolution)PlayerPrefs.GetInt("ShadowResolution", (int)shadowResolution);
		isAmbientOcclusionOn = PlayerPrefs.GetInt("IsAmbientOcclusionOn", isAmbientOcclusionOn ? 1 : 0) == 1;
	}

	/// <summary>
	/// Puts every graphics setting back to its default.
	/// </summary>
	public void SetDefault() {
		// Only the fields change here; nothing reaches PlayerPrefs until SaveGraphicsData runs.
		renderingPath = RenderingPath.Forward;
		currentResolutionIndex = 0;
		isFullScreen = true;
		isBloomOn = true;
		isCreaseShadingOn = true;
		shadowResolution = ShadowResolution.MEDIUM;
		isAmbientOcclusionOn = false;
	}

	public void SaveGraphicsData() {
		PlayerPrefs.SetInt("CurrentResolutionIndex", currentResolutionIndex);
		PlayerPrefs.SetInt("IsFullScreen", isFullScreen ? 1 : 0);
		PlayerPrefs.SetInt("IsBloomOn", isBloomOn ? 1 : 0);
		PlayerPrefs.SetInt("IsCreaseShadingOn", isCreaseShadingOn ? 1 : 0);
		PlayerPrefs.SetInt("ShadowResolution", (int)shadowResolution);
		PlayerPrefs.SetInt("IsAmbientOcclusionOn", isAmbientOcclusionOn ? 1 : 0);
	}
}
