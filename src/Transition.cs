/*
 * Draws a full-screen black or white GUITexture whose alpha is animated to fade the screen out and
 * back in, optionally loading a new scene while it is fully covered. The Instance getter builds
 * the layer object on first use and keeps it across scene loads, so a fade started before
 * SceneManager.LoadScene can finish afterwards. Both fades run as coroutines on that object and
 * share tempColor and the one layer.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;

public class Transition : MonoBehaviour
{
	private static Transition instance;
	
	private Color tempColor;
	
	private static GameObject transitionLayer;
	
	private Texture2D blackLayerTexture;
	private Texture2D whiteLayerTexture;
	
	public static Transition Instance {
		get {
			if (instance == null) {
				transitionLayer = new GameObject("Layer");
				// GUITexture position is in viewport units, so (0.5, 0.5) centres it; layer 5 is
				// Unity's built-in UI layer.
				transitionLayer.transform.localPosition = new Vector3(0.5f, 0.5f, 1000f);
				transitionLayer.transform.localRotation = Quaternion.identity;
				transitionLayer.transform.localScale = Vector3.one;
				transitionLayer.AddComponent<GUITexture>();
				transitionLayer.layer = 5;
				instance = transitionLayer.AddComponent<Transition>();
				DontDestroyOnLoad(transitionLayer);				
			}
			return instance;
		}
	}
	
	public void Awake() {
		// One-pixel textures stretched over the screen act as solid black and white overlays.
		blackLayerTexture = new Texture2D(1, 1);
		blackLayerTexture.SetPixel(0, 0, Color.black);
		blackLayerTexture.Apply();
		
		whiteLayerTexture = new Texture2D(1, 1);
		whiteLayerTexture.SetPixel(0, 0, Color.white);
		whiteLayerTexture.Apply();
	}
	
	public void Fade(float length, float delay, bool isBlackColor) {
		StartCoroutine(FadeProcedure(length, delay, isBlackColor));
	}
	
	public void FadeLoad(string sceneName, float length1, float length2, float delay = 0f) {
		StartCoroutine(FadeLoadProcedure(sceneName, length1, length2, delay));
	}
	
	private IEnumerator FadeProcedure(float length, float delay, bool isBlackColor) {
		if (isBlackColor) {
			transitionLayer.GetComponent<GUITexture>().texture = blackLayerTexture;
		} else {
			transitionLayer.GetComponent<GUITexture>().texture = whiteLayerTexture;
		}
		tempColor = transitionLayer.GetComponent<GUITexture>().color;
		// Time grows by deltaTime / length each step, so the fade takes about length seconds:
		// length 0.5 at 60 fps adds about 0.033 per step, roughly 30 steps. The loop stops just
		// under 1, so alpha is set to exactly 1 afterwards; length 0 makes the step infinite and
		// ends after one step.
		for (float time = 0f; time < 1f; time += Time.deltaTime * (1f / length)) {
			tempColor.a = Mathfx.Linear(0f, 1f, time);
			transitionLayer.GetComponent<GUITexture>().color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 1f;
		transitionLayer.GetComponent<GUITexture>().color = tempColor;
	
		yield return new WaitForSeconds(delay);
	
		tempColor = transitionLayer.GetComponent<GUITexture>().color;
		for (float time = 0f; time < 1f; time += Time.deltaTime * (1f / length)) {
			tempColor.a = Mathfx.Linear(1f, 0f, time);
			transitionLayer.GetComponent<GUITexture>().color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 0f;
		transitionLayer.GetComponent<GUITexture>().color = tempColor;
	}
	
	private IEnumerator FadeLoadProcedure(string sceneName, float length1, float length2, float delay) {
		transitionLayer.GetComponent<GUITexture>().texture = blackLayerTexture;
		tempColor = transitionLayer.GetComponent<GUITexture>().color;
		for (float time = 0f; time < 1f; time += Time.deltaTime * (1f / length1)) {
			tempColor.a = Mathfx.Linear(0f, 1f, time);
			transitionLayer.GetComponent<GUITexture>().color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 1f;
		transitionLayer.GetComponent<GUITexture>().color = tempColor;

		PlayerPrefs.Save();

		// Cloud save runs only when leaving the gallery, the menu, a Stage scene or a
		// LocalSpeedrace scene; the length checks keep Substring from throwing on shorter names.
		// loadedLevelName still names the scene being left because LoadScene has not run yet.
		if (Application.loadedLevelName.Equals("GalleryShow") || Application.loadedLevelName.Equals("Menu") || (Application.loadedLevelName.Length >= 5 && Application.loadedLevelName.Substring(0, 5).Equals("Stage")) || (Application.loadedLevelName.Length >= 14 && Application.loadedLevelName.Substring(0, 14).Equals("LocalSpeedrace"))) {
			if (CloudSaveManager.Instance.isCloudSaveEnabled) {
				CloudSaveManager.Instance.SaveToCloud();
			}
		}

		// Loaded while the screen is fully black; unused assets are then unloaded and a garbage
		// collection is forced.
		SceneManager.LoadScene(sceneName);
		Resources.UnloadUnusedAssets();
		GC.Collect();

		// Holds black for half a second plus delay, then fades back in over length2.
		yield return new WaitForSeconds(0.5f + delay);

		tempColor = transitionLayer.GetComponent<GUITexture>().color;
		for (float time = 0f; time < 1f; time += Time.deltaTime * (1f / length2)) {
			tempColor.a = Mathfx.Linear(1f, 0f, time);
			transitionLayer.GetComponent<GUITexture>().color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		tempColor.a = 0f;
		transitionLayer.GetComponent<GUITexture>().color = tempColor;
	}
}
