// The player program (not the engine): it does the engine's part for the game's scripts. It loads the
// scene named on the command line, runs frames of the stand-in engine, feeds the script's input and lets
// the engine print what happens. Usage: Player <Scene> [script file | seconds]. Without a script it
// runs until the program quits, a scene that does not exist is loaded, or the seconds (60 by default)
// pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Player
{
	const float DEFAULT_SECONDS = 60f;

	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: Player <Scene> [script file | seconds]");
			return 2;
		}
		Engine.Reset();
		float seconds = DEFAULT_SECONDS;
		if (args.Length < 2 || float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Run(args[0], null, seconds);
		}
		else
		{
			Run(args[0], File.ReadAllLines(args[1]));
		}
		// the program closes: the engine writes the prefs then
		if (Engine.isRunning) PlayerPrefs.Save();
		return Engine.errors.Count == 0 ? 0 : 1;
	}

	/// <summary>Loads the scene and runs the script's commands; without a script, runs the seconds.</summary>
	public static void Run(string scene, IEnumerable<string> script, float seconds = DEFAULT_SECONDS)
	{
		Engine.LoadScene(scene);
		if (script == null)
		{
			Wait(seconds);
		}
		else
		{
			foreach (string line in script)
			{
				if (!Engine.isRunning) break;
				Execute(line);
			}
		}
	}

	/// <summary>
	/// wait S | tap X Y | tap NAME | press X Y S | press NAME S | swipe X1 Y1 X2 Y2 S | key K |
	/// hold K... S | pause | resume | dump
	/// </summary>
	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0])
		{
			case "wait":
				Wait(Number(words[1]));
				break;
			case "tap":
				Touch(words, 0f);
				break;
			case "press":
				Touch(words, Number(words[words.Length - 1]));
				break;
			case "swipe":
				Vector2 from = new Vector2(Number(words[1]), Number(words[2]));
				Vector2 to = new Vector2(Number(words[3]), Number(words[4]));
				int frames = Frames(Number(words[5]));
				Frame(TouchPhase.Began, from, Vector2.zero);
				for (int i = 1; i <= frames; i++)
				{
					Vector2 previous = from + (to - from) * ((i - 1) / (float)frames);
					Vector2 current = from + (to - from) * (i / (float)frames);
					Frame(TouchPhase.Moved, current, current - previous);
				}
				Frame(TouchPhase.Ended, to, Vector2.zero);
				break;
			case "key":
				Keys(new KeyCode[] { Key(words[1]) }, 1);
				break;
			case "hold":
				List<KeyCode> keys = new List<KeyCode>();
				for (int i = 1; i < words.Length - 1; i++) keys.Add(Key(words[i]));
				Keys(keys.ToArray(), Frames(Number(words[words.Length - 1])));
				break;
			case "pause":
				Engine.Pause(true);
				break;
			case "resume":
				Engine.Pause(false);
				break;
			case "dump":
				foreach (TextMesh textMesh in Engine.Find<TextMesh>())
				{
					Engine.Print("text " + textMesh.name + ": " + textMesh.text.Replace("\n", "\\n"));
				}
				break;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds / Engine.FRAME_DURATION)); }

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name); }

	static void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / Engine.FRAME_DURATION);
		for (int i = 0; i < frames && Engine.isRunning; i++) Engine.Frame();
	}

	static void Keys(KeyCode[] keys, int frames)
	{
		for (int i = 0; i < frames && Engine.isRunning; i++)
		{
			Engine.SetInput(new Touch[0], keys);
			Engine.Frame();
		}
	}

	/// <summary>A touch: Began, held for the seconds, then Ended, at a point or at an object's screen point.</summary>
	static void Touch(string[] words, float seconds)
	{
		int pointWordCount = seconds > 0f ? words.Length - 2 : words.Length - 1;
		Vector2 point;
		if (pointWordCount == 2)
		{
			point = new Vector2(Number(words[1]), Number(words[2]));
		}
		else
		{
			string name = string.Join(" ", words, 1, pointWordCount);
			Vector3? screenPoint = Engine.ScreenPointOf(name);
			if (screenPoint == null)
			{
				Engine.Print("no active object " + name);
				Wait(2f * Engine.FRAME_DURATION);
				return;
			}
			point = new Vector2(screenPoint.Value.x, screenPoint.Value.y);
		}
		Frame(TouchPhase.Began, point, Vector2.zero);
		int frames = seconds > 0f ? Frames(seconds) : 0;
		for (int i = 0; i < frames; i++) Frame(TouchPhase.Stationary, point, Vector2.zero);
		Frame(TouchPhase.Ended, point, Vector2.zero);
	}

	static void Frame(TouchPhase phase, Vector2 position, Vector2 delta)
	{
		if (!Engine.isRunning) return;
		Engine.SetInput(new Touch[] { new Touch { fingerId = 0, phase = phase, position = position, deltaPosition = delta } }, new KeyCode[0]);
		Engine.Frame();
	}
}
