// Stand-in for the engine's main loop (not the engine, and not part of its API): it builds scenes from
// the text files in Scenes/, runs frames of 1/60 s (input, Start, Update, coroutines, LateUpdate, then a
// pending scene load), and prints what happens, each line prefixed with the game time. The player
// program and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FRAME_DURATION = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		static bool isBuildingScene;
		static string pendingScene;

		internal static double time;
		internal static int frame;

		/// <summary>Where lines go; the player prints them, tests collect them.</summary>
		public static Action<string> output = Console.WriteLine;
		public static readonly List<string> errors = new List<string>();

		public static string sceneName { get; private set; }
		/// <summary>False once the program quits or a scene that does not exist is loaded.</summary>
		public static bool isRunning { get; private set; }

		public static string folder { get { return Path.GetDirectoryName(typeof(Engine).Assembly.Location); } }

		/// <summary>A fresh start of the program: no objects, no time, prefs read again, game singletons gone.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray()) gameObject.DestroyHierarchy();
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			errors.Clear();
			pendingScene = null;
			time = 0.0;
			frame = 0;
			Time.timeScale = 1f;
			Random.generator = new System.Random(1);
			Input.Clear();
			Screen.Reset();
			Resources.Clear();
			PlayerPrefs.Load();
			sceneName = "";
			isRunning = true;
			foreach (Type type in typeof(Engine).Assembly.GetTypes())
			{
				if (type.Namespace != null || type.IsGenericTypeDefinition) continue;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral) field.SetValue(null, null);
				}
			}
		}

		public static void Print(string text)
		{
			output(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} {1}", time, text));
		}

		internal static void Report(Exception exception)
		{
			if (exception is TargetInvocationException && exception.InnerException != null) exception = exception.InnerException;
			string line = "exception " + exception.GetType().Name + ": " + exception.Message + " " + FirstFrame(exception);
			errors.Add(line);
			Print(line);
		}

		static string FirstFrame(Exception exception)
		{
			string trace = exception.StackTrace ?? "";
			int end = trace.IndexOf('\n');
			return (end < 0 ? trace : trace.Substring(0, end)).Trim();
		}

		internal static void Quit()
		{
			Print("quit");
			PlayerPrefs.Save();
			isRunning = false;
		}

		// ==================== Scenes ==================== //
		internal static void RequestScene(string name)
		{
			pendingScene = name;
		}

		/// <summary>Destroys all but the kept objects and builds the named scene from Scenes/.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.transform.root.gameObject.isKeptOnLoad) gameObject.DestroyHierarchy();
			}
			Cleanup();
			Print("scene " + name);
			string path = ScenePath(name);
			// A scene with no file stops the program and saves the prefs, unlike Unity, which logs
			// an error and keeps the current scene running.
			if (path == null)
			{
				isRunning = false;
				PlayerPrefs.Save();
				return;
			}
			sceneName = name;
			isBuildingScene = true;
			List<GameObject> roots = Build(File.ReadAllLines(path), false);
			isBuildingScene = false;
			foreach (GameObject root in roots) AwakeHierarchy(root);
		}

		static string ScenePath(string name)
		{
			string path = Path.Combine(folder, "Scenes", name + ".txt");
			if (File.Exists(path)) return path;
			string baseName = name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
			int number;
			// Any name from Stage1 to Stage20 that has no file of its own is built from Stage.txt,
			// so all those names load one layout; Unity loads a scene only under its own name.
			if (baseName == "Stage" && int.TryParse(name.Substring(baseName.Length), out number) && number >= 1 && number <= 20)
			{
				path = Path.Combine(folder, "Scenes", baseName + ".txt");
				if (File.Exists(path)) return path;
			}
			return null;
		}

		/// <summary>
		/// Builds objects from the scene and prefab text format: one object a line, two spaces of indent a
		/// level of children, fields split by '|': the name, then "tag T", "layer N", "position x y z",
		/// "rotation x y z", "scale x y z", "inactive", or a component: its type name and member=value pairs.
		/// </summary>
		internal static List<GameObject> Build(string[] lines, bool asAsset)
		{
			List<GameObject> roots = new List<GameObject>();
			List<GameObject> levels = new List<GameObject>();
			List<GameObject> inactive = new List<GameObject>();
			foreach (string line in lines)
			{
				string trimmed = line.Trim();
				if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				string[] fields = trimmed.Split('|');
				GameObject gameObject = new GameObject(fields[0].Trim(), asAsset);
				if (depth == 0) roots.Add(gameObject);
				else gameObject.transform.SetParent(levels[depth - 1].transform, false);
				if (levels.Count > depth) levels.RemoveRange(depth, levels.Count - depth);
				levels.Add(gameObject);
				for (int i = 1; i < fields.Length; i++)
				{
					string[] words = fields[i].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					switch (words[0])
					{
						case "tag": gameObject.tag = words[1]; break;
						case "layer": gameObject.layer = int.Parse(words[1]); break;
						case "position": gameObject.transform.localPosition = ParseVector(words, 1); break;
						case "rotation": gameObject.transform.localRotation = Quaternion.Euler(ParseVector(words, 1)); break;
						case "scale": gameObject.transform.localScale = ParseVector(words, 1); break;
						case "inactive": inactive.Add(gameObject); break;
						default: AddConfigured(gameObject, words); break;
					}
				}
			}
			foreach (GameObject gameObject in inactive) gameObject.SetActive(false);
			return roots;
		}

		static Vector3 ParseVector(string[] words, int start)
		{
			return new Vector3(ParseFloat(words[start]), ParseFloat(words[start + 1]), ParseFloat(words[start + 2]));
		}

		static float ParseFloat(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

		static void AddConfigured(GameObject gameObject, string[] words)
		{
			Type type = FindType(words[0]);
			if (type == null) throw new InvalidDataException("no component type " + words[0]);
			Component component = type == typeof(Transform) ? gameObject.transform : gameObject.AddComponent(type);
			for (int i = 1; i < words.Length; i++)
			{
				int equals = words[i].IndexOf('=');
				string member = words[i].Substring(0, equals);
				string text = words[i].Substring(equals + 1);
				FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
				{
					field.SetValue(component, Convert(text, field.FieldType));
					continue;
				}
				PropertyInfo property = type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (property == null) throw new InvalidDataException("no member " + member + " on " + type.Name);
				property.SetValue(component, Convert(text, property.PropertyType));
			}
		}

		static Type FindType(string name)
		{
			foreach (Type type in typeof(Engine).Assembly.GetTypes())
			{
				if (type.Name == name && (type.Namespace == null || type.Namespace == "UnityEngine") && typeof(Component).IsAssignableFrom(type)) return type;
			}
			return null;
		}

		static object Convert(string text, Type type)
		{
			string[] parts = text.Split(',');
			if (type == typeof(float)) return ParseFloat(text);
			if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(Vector3)) return new Vector3(ParseFloat(parts[0]), ParseFloat(parts[1]), ParseFloat(parts[2]));
			if (type == typeof(Color)) return new Color(ParseFloat(parts[0]), ParseFloat(parts[1]), ParseFloat(parts[2]), parts.Length > 3 ? ParseFloat(parts[3]) : 1f);
			if (type == typeof(string[])) return parts;
			throw new InvalidDataException("cannot set a " + type.Name + " from text");
		}

		// ==================== Player ==================== //
		/// <summary>The touches and held keys of the next frame.</summary>
		public static void SetInput(Touch[] touches, IEnumerable<KeyCode> keys)
		{
			Input.Set(touches, keys);
		}

		/// <summary>The components of type T on active objects.</summary>
		public static List<T> Find<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in objects)
			{
				if (gameObject.isDestroyed || !gameObject.activeInHierarchy) continue;
				foreach (Component component in gameObject.components)
				{
					if (component is T) found.Add((T)component);
				}
			}
			return found;
		}

		/// <summary>
		/// Where the active object so named shows on screen (its collider's centre if it has one),
		/// through the camera above it in the hierarchy, else the main camera; null when there is none.
		/// </summary>
		public static Vector3? ScreenPointOf(string name)
		{
			GameObject target = null;
			foreach (GameObject gameObject in objects)
			{
				if (gameObject.isDestroyed || !gameObject.activeInHierarchy || gameObject.name != name) continue;
				BoxCollider candidate = gameObject.GetComponent<BoxCollider>();
				if (candidate != null && candidate.enabled)
				{
					target = gameObject;
					break;
				}
				if (target == null) target = gameObject;
			}
			if (target == null) return null;
			Camera camera = null;
			for (Transform transform = target.transform; transform != null && camera == null; transform = transform.parent) camera = transform.GetComponent<Camera>();
			if (camera == null) camera = Camera.main;
			BoxCollider collider = target.GetComponent<BoxCollider>();
			return camera.WorldToScreenPoint(collider != null ? target.transform.TransformPoint(collider.center) : target.transform.position);
		}

		// ==================== Objects ==================== //
		internal static void Register(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			if (isBuildingScene || behaviour.isAwakeCalled) return;
			behaviour.isAwakeCalled = true;
			Call(behaviour, "Awake");
		}

		internal static void AwakeHierarchy(GameObject gameObject)
		{
			if (isBuildingScene || !gameObject.activeInHierarchy) return;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is MonoBehaviour) Awake((MonoBehaviour)component);
			}
			foreach (Transform child in gameObject.transform.children.ToArray()) AwakeHierarchy(child.gameObject);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Call is sent only Awake, Start, Update, LateUpdate and OnApplicationPause, so unlike
		/// Unity no behaviour gets FixedUpdate, OnEnable, OnDisable or OnDestroy.
		/// </summary>
		static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			MethodInfo info;
			(Type, string) key = (behaviour.GetType(), method);
			if (!methods.TryGetValue(key, out info))
			{
				// a method of that name that takes other arguments is not the engine's message
				info = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (info != null && info.GetParameters().Length != arguments.Length) info = null;
				methods[key] = info;
			}
			if (info == null) return;
			try
			{
				object result = info.Invoke(behaviour, arguments);
				if (result is IEnumerator) StartCoroutine(behaviour, (IEnumerator)result);
			}
			catch (Exception exception)
			{
				Report(exception);
			}
		}

		static bool IsLive(MonoBehaviour behaviour)
		{
			return !behaviour.isDestroyed && behaviour.isAwakeCalled && behaviour.gameObject.activeInHierarchy;
		}

		static void Cleanup()
		{
			objects.RemoveAll(gameObject => gameObject.isDestroyed);
			behaviours.RemoveAll(behaviour => behaviour.isDestroyed);
			coroutines.RemoveAll(coroutine => coroutine.isDone || coroutine.owner.isDestroyed);
		}

		// ==================== Frames ==================== //
		/// <summary>Runs one frame with the input set for it.</summary>
		public static void Frame()
		{
			if (!isRunning) return;
			if (frame > 0) time += Time.deltaTime;
			MonoBehaviour[] current = behaviours.ToArray();
			foreach (MonoBehaviour behaviour in current)
			{
				if (IsLive(behaviour) && behaviour.enabled && !behaviour.isStartCalled)
				{
					behaviour.isStartCalled = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in current)
			{
				if (IsLive(behaviour) && behaviour.enabled && behaviour.isStartCalled) Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.isDone) continue;
				if (coroutine.owner.isDestroyed || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutine.isDone = true;
				}
				else if (IsReady(coroutine))
				{
					Step(coroutine);
				}
			}
			foreach (MonoBehaviour behaviour in current)
			{
				if (IsLive(behaviour) && behaviour.enabled && behaviour.isStartCalled) Call(behaviour, "LateUpdate");
			}
			Cleanup();
			frame++;
			Input.EndFrame();
			if (pendingScene != null && isRunning) LoadScene(pendingScene);
		}

		/// <summary>OnApplicationPause on every live behaviour.</summary>
		public static void Pause(bool isPause)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (IsLive(behaviour)) Call(behaviour, "OnApplicationPause", isPause);
			}
		}

		// ==================== Coroutines ==================== //
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutine.isDone = true;
					return;
				}
			}
			catch (Exception exception)
			{
				coroutine.isDone = true;
				Report(exception);
				return;
			}
			coroutine.yieldFrame = frame;
			object current = coroutine.routine.Current;
			if (current is IEnumerator) current = StartCoroutine(coroutine.owner, (IEnumerator)current);
			if (current is WaitForSeconds) coroutine.waitUntil = time + ((WaitForSeconds)current).seconds - 1E-06;
			coroutine.waitingFor = current;
		}

		static bool IsReady(Coroutine coroutine)
		{
			if (coroutine.yieldFrame == frame) return false;
			if (coroutine.waitingFor is WaitForSeconds) return time >= coroutine.waitUntil;
			if (coroutine.waitingFor is Coroutine) return ((Coroutine)coroutine.waitingFor).isDone;
			return true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal double waitUntil;
		internal int yieldFrame;
		internal bool isDone;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
