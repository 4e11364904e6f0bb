using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One fresh start of the game in its own folder (prefs file and expansion folder), with the lines the
/// engine prints. The expansion's main file is there unless a test says otherwise.
/// </summary>
public sealed class GameRun : IDisposable
{
	public readonly List<string> lines = new List<string>();
	public readonly string folder = Directory.CreateTempSubdirectory("game-test").FullName;
	private readonly CultureInfo culture = CultureInfo.CurrentCulture;

	public GameRun(bool withMainExpansionFile = true, string screen = null)
	{
		Directory.CreateDirectory(expansionFolder);
		if (withMainExpansionFile) File.WriteAllBytes(Path.Combine(expansionFolder, "main.1.obb"), new byte[0]);
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefsFile);
		Environment.SetEnvironmentVariable("GAME_EXPANSION_FOLDER", expansionFolder);
		Environment.SetEnvironmentVariable("GAME_SCREEN", screen);
		Restart();
	}

	public string prefsFile { get { return Path.Combine(folder, "prefs.txt"); } }
	public string expansionFolder { get { return Path.Combine(folder, "Expansion"); } }

	/// <summary>The program starts again with what was saved.</summary>
	public void Restart()
	{
		Engine.Reset();
		lines.Clear();
		Engine.output = lines.Add;
	}

	public void Play(string scene, params string[] script)
	{
		Player.Run(scene, script);
		Assert.Empty(Engine.errors);
	}

	public void Do(params string[] script)
	{
		foreach (string line in script) Player.Execute(line);
		Assert.Empty(Engine.errors);
	}

	/// <summary>The scene loads printed, in order.</summary>
	public List<string> Scenes()
	{
		return lines.FindAll(line => line.Contains(" scene ")).ConvertAll(line => line.Substring(line.IndexOf(" scene ") + 7));
	}

	public bool Printed(string text)
	{
		return lines.Exists(line => line.EndsWith(" " + text));
	}

	/// <summary>How many printed lines end with the text.</summary>
	public int Count(string text)
	{
		return lines.FindAll(line => line.EndsWith(" " + text)).Count;
	}

	/// <summary>The active component of type T on the object so named, or null.</summary>
	public T Active<T>(string name) where T : Component
	{
		return Engine.Find<T>().Find(component => component.name == name);
	}

	/// <summary>Whether an active object so named shows on screen.</summary>
	public bool IsShown(string name)
	{
		return Engine.ScreenPointOf(name) != null;
	}

	/// <summary>The program closes (the engine writes the prefs) and starts again with them.</summary>
	public void Reopen()
	{
		PlayerPrefs.Save();
		Restart();
	}

	public string Prefs()
	{
		return File.Exists(prefsFile) ? File.ReadAllText(prefsFile) : null;
	}

	public void Dispose()
	{
		Engine.output = Console.WriteLine;
		CultureInfo.CurrentCulture = culture;
		Environment.SetEnvironmentVariable("GAME_SCREEN", null);
		Directory.Delete(folder, true);
	}
}
