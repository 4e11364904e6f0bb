// Stand-in for the expansion-file downloader plug-in (not the plug-in). The expansion folder is the
// setting GAME_EXPANSION_FOLDER; unset, it is Expansion/ beside the game, made when first asked for, as
// a device's storage would be. A set folder that does not exist means there is no storage (null).
// FetchOBB stands in for the store's download: it puts the main expansion file into the folder.
using System;
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string GetExpansionFilePath()
	{
		string setting = Environment.GetEnvironmentVariable("GAME_EXPANSION_FOLDER");
		if (string.IsNullOrEmpty(setting))
		{
			return Directory.CreateDirectory(Path.Combine(Engine.folder, "Expansion")).FullName;
		}
		return Directory.Exists(setting) ? setting : null;
	}

	/// <summary>The main expansion file's path, only when such a file is in the folder.</summary>
	public static string GetMainOBBPath(string expansionFilePath)
	{
		if (expansionFilePath == null || !Directory.Exists(expansionFilePath)) return null;
		string[] files = Directory.GetFiles(expansionFilePath, "main.*.obb");
		return files.Length > 0 ? files[0] : null;
	}

	public static void FetchOBB()
	{
		string expansionFilePath = GetExpansionFilePath();
		if (expansionFilePath == null) return;
		Engine.Print("fetch expansion");
		File.WriteAllBytes(Path.Combine(expansionFilePath, "main.1.obb"), new byte[0]);
	}
}
