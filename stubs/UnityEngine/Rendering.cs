// Stand-in for the engine's rendering, animation, light, particle and audio components (not the engine):
// cameras do real projection math; everything else keeps its values and draws nothing. Playing a sound
// prints its clip name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}

namespace UnityEngine
{
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
	public enum LightShadows { None, Hard, Soft }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
	}

	public static class QualitySettings
	{
		public static float shadowDistance = 150f;
		public static int qualityLevel { get; private set; }

		public static void SetQualityLevel(int index) { qualityLevel = index; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		Vector3 ViewToLocal(float screenX, float screenY, float z)
		{
			float ndcX = (screenX - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f;
			float ndcY = (screenY - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f;
			float halfHeight = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(ndcX * halfHeight * aspect, ndcY * halfHeight, z);
		}

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * ViewToLocal(position.x, position.y, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = orthographic ? orthographicSize : local.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float ndcX = local.x / (halfHeight * aspect);
			float ndcY = local.y / halfHeight;
			return new Vector3((rect.x + (ndcX + 1f) * 0.5f * rect.width) * Screen.width, (rect.y + (ndcY + 1f) * 0.5f * rect.height) * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
		}
	}

	public class Shader : Object
	{
		/// <summary>The stand-in has no shaders to look up; it hands back one of that name.</summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			color = source.color;
			shader = source.shader;
			name = source.name;
		}

		public void SetColor(string propertyName, Color value)
		{
			// Any property other than _Color is ignored here, while Unity stores each named colour
			// property on the material.
			if (propertyName == "_Color") color = value;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>
		/// Coordinates are not checked, so a point outside the texture lands in another row or
		/// throws. Unity clamps or repeats such points by the texture's wrap mode.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>
		/// This does nothing, while Unity uploads the set pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class Font : Object
	{
		Material fontMaterial;

		public Material material {
			get {
				if (fontMaterial == null) fontMaterial = new Material((Shader)null) { name = name };
				return fontMaterial;
			}
		}
	}

	/// <summary>Keeps a screen overlay's texture and colour.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
		public bool receiveShadows = true;
		public bool useLightProbes = true;
		public Rendering.ReflectionProbeUsage reflectionProbeUsage = Rendering.ReflectionProbeUsage.BlendProbes;
		Material shared = new Material((Shader)null) { name = "Default-Material" };
		bool isInstance;

		/// <summary>Engine versions before 5 switched shadow casting with this.</summary>
		public bool castShadows {
			get { return shadowCastingMode != Rendering.ShadowCastingMode.Off; }
			set { shadowCastingMode = value ? Rendering.ShadowCastingMode.On : Rendering.ShadowCastingMode.Off; }
		}

		public Material sharedMaterial { get { return shared; } set { shared = value; isInstance = false; } }
		public Material[] sharedMaterials { get { return new Material[] { shared }; } }

		/// <summary>Reading gives this renderer its own copy, as in the engine.</summary>
		public Material material {
			get {
				if (!isInstance && shared != null)
				{
					shared = new Material(shared) { name = shared.name + " (Instance)" };
					isInstance = true;
				}
				return shared;
			}
			set { sharedMaterial = value; }
		}

		internal virtual Bounds localBounds { get { return new Bounds(Vector3.zero, Vector3.zero); } }

		/// <summary>The world box around the local bounds.</summary>
		public Bounds bounds {
			get {
				Bounds local = localBounds;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = local.center + Vector3.Scale(local.extents, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
					Vector3 world = transform.TransformPoint(corner);
					min = new Vector3(Mathf.Min(min.x, world.x), Mathf.Min(min.y, world.y), Mathf.Min(min.z, world.z));
					max = new Vector3(Mathf.Max(max.x, world.x), Mathf.Max(max.y, world.y), Mathf.Max(max.z, world.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		internal override void OnCloned() { isInstance = false; }
	}

	/// <summary>Size is the mesh's extent, set by the prefab or the primitive; text sizes come from a TextMesh.</summary>
	public class MeshRenderer : Renderer
	{
		public Vector3 size = Vector3.one;

		internal override Bounds localBounds {
			get {
				TextMesh textMesh = GetComponent<TextMesh>();
				return textMesh != null ? textMesh.localBounds : new Bounds(Vector3.zero, size);
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		internal override Bounds localBounds {
			// The size is the sprite's pixels over a fixed 100 per unit, centred on the origin.
			// Unity uses the sprite's own pixelsPerUnit and pivot instead.
			get { return sprite == null ? new Bounds(Vector3.zero, Vector3.zero) : new Bounds(Vector3.zero, new Vector3(sprite.rect.width / 100f, sprite.rect.height / 100f, 0f)); }
		}
	}

	/// <summary>Text whose size is worked out from its lines: a line is 8 units high and a character 4 wide at characterSize 1.</summary>
	public class TextMesh : Component
	{
		/// <summary>
		/// A MeshRenderer is added even if the object already has one, while Unity adds its
		/// required MeshRenderer only when it is missing.
		/// </summary>
		internal override void OnAdded() { gameObject.AddComponent<MeshRenderer>(); }

		public string text = "";
		public Font font;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;
		public Color color = Color.white;
		public float characterSize = 1f;

		internal Bounds localBounds {
			get {
				string[] lines = (text ?? "").Split('\n');
				int longest = 0;
				foreach (string line in lines) longest = System.Math.Max(longest, line.Length);
				float width = longest * 4f * characterSize;
				float height = lines.Length * 8f * characterSize;
				int column = (int)anchor % 3;
				int row = (int)anchor / 3;
				Vector3 center = new Vector3((1 - column) * width * 0.5f, (row - 1) * height * 0.5f, 0f);
				return new Bounds(center, new Vector3(width, height, 0f));
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float shadowStrength = 1f;
		public LightShadows shadows = LightShadows.None;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { }
		/// <summary>
		/// IsAlive follows isPlaying, so it turns false right at Stop, while in Unity it stays true
		/// as long as emitted particles remain.
		/// </summary>
		public bool IsAlive() { return isPlaying; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	/// <summary>Keeps the clip that plays; the clips a prefab lists are what it enumerates.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public string[] clips = new string[0];
		public string currentClip;
		Dictionary<string, AnimationState> states;

		Dictionary<string, AnimationState> States {
			get {
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					foreach (string clip in clips) states[clip] = new AnimationState { name = clip };
				}
				return states;
			}
		}

		public AnimationState this[string name] { get { AnimationState state; States.TryGetValue(name, out state); return state; } }
		public int GetClipCount() { return States.Count; }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(States.Values).GetEnumerator(); }

		public bool Play(string animation)
		{
			currentClip = animation;
			// Any name is accepted and true is returned, while Unity's Play returns false when no
			// clip of that name exists.
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }

		public void PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
		{
			// A queued clip is dropped while another is playing, rather than played after it as
			// Unity does.
			if (currentClip == null || queue == QueueMode.PlayNow) currentClip = animation;
		}

		public void Stop()
		{
			currentClip = null;
		}

		internal override void OnCloned()
		{
			states = null;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>The blank placeholder clips have no samples.</summary>
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float spatialBlend;
		public AudioRolloffMode rolloffMode;
		public float minDistance = 1f;
		public float maxDistance = 500f;

		public void Play()
		{
			if (clip != null) Engine.Print("sound " + clip.name + (mute ? " (muted)" : ""));
		}

		public void Stop() { }
	}
}
