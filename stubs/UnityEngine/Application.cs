// Stand-in for the engine's application services (not the engine): time, screen, input, resources,
// saved preferences, scene changes and the log. Settings come from environment variables:
// GAME_PREFS_FILE (the preferences file), GAME_SCREEN (WIDTHxHEIGHT, 1280x720 when unset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;

		public static string loadedLevelName { get { return Engine.sceneName; } }

		/// <summary>
		/// Only prints the address to the output; Unity opens it in the system's browser or URL
		/// handler.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("url " + url); }

		public static void Quit() { Engine.Quit(); }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// This is a fixed 1/60 s times timeScale, whatever the frame really took, unlike Unity,
		/// which measures the last frame's real duration.
		/// </summary>
		public static float deltaTime { get { return Engine.FRAME_DURATION * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		static Screen() { Reset(); }

		/// <summary>
		/// The size comes from GAME_SCREEN, not from the display as in Unity; for example,
		/// "800x600" gives a width of 800 and a height of 600.
		/// </summary>
		internal static void Reset()
		{
			string size = Environment.GetEnvironmentVariable("GAME_SCREEN");
			string[] parts = string.IsNullOrEmpty(size) ? new string[] { "1280", "720" } : size.Split('x');
			width = int.Parse(parts[0], CultureInfo.InvariantCulture);
			height = int.Parse(parts[1], CultureInfo.InvariantCulture);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This is the memory in megabytes that the .NET garbage collector reports as available,
		/// which can differ from the installed RAM that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>The stand-in has no graphics device.</summary>
		public static int graphicsMemorySize { get { return 0; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Escape = 27, Space = 32,
		A = 97, D = 100, J = 106, K = 107, L = 108, S = 115, U = 117, W = 119,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2,
		Joystick1Button0 = 350
	}

	public static class Input
	{
		static Touch[] currentTouches = new Touch[0];
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

		public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }

		internal static void Set(Touch[] frameTouches, IEnumerable<KeyCode> frameKeys)
		{
			currentTouches = frameTouches;
			held.Clear();
			held.UnionWith(frameKeys);
		}

		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			currentTouches = new Touch[0];
			held.Clear();
		}

		internal static void Clear()
		{
			EndFrame();
			heldBefore.Clear();
		}
	}

	/// <summary>Preferences kept in one text file (key, tab, "int", tab, value a line), written by Save.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path {
			get {
				string setting = Environment.GetEnvironmentVariable("GAME_PREFS_FILE");
				return string.IsNullOrEmpty(setting) ? Path.Combine(Engine.folder, "prefs.txt") : setting;
			}
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3) values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
			{
				lines.Add(pair.Key + "\tint\t" + pair.Value.ToString(CultureInfo.InvariantCulture));
			}
			string directory = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(directory);
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { int value; return values.TryGetValue(key, out value) ? value : defaultValue; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Finds what lies under Resources/ beside the game's assembly; null for a missing path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Find(path);
			if (file != null) asset = Read(file);
			loaded[path] = asset;
			return asset;
		}

		/// <summary>
		/// This does nothing here: Unity frees assets that nothing references, while this stub
		/// keeps every loaded asset in its cache.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		internal static void Clear() { loaded.Clear(); }

		static string Find(string path)
		{
			string full = Path.Combine(Engine.folder, "Resources", path);
			string directory = Path.GetDirectoryName(full);
			if (!Directory.Exists(directory)) return null;
			foreach (string file in Directory.GetFiles(directory, Path.GetFileName(full) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full)) return file;
			}
			return null;
		}

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			Object asset;
			switch (Path.GetExtension(file))
			{
				case ".prefab":
					asset = Engine.Build(File.ReadAllLines(file), true)[0];
					break;
				// Materials, fonts, sounds and images come back as empty objects that carry only
				// the file name, unlike Unity, which loads their content.
				case ".mat": asset = new Material((Shader)null); break;
				case ".ttf": asset = new Font(); break;
				case ".wav": asset = new AudioClip(); break;
				case ".png": asset = new Texture2D(1, 1); break;
				case ".txt": asset = new TextAsset { text = File.ReadAllText(file) }; break;
				default: return null;
			}
			asset.name = name;
			return asset;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }

		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
	}
}
