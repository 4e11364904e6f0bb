/*
 * Drives the boot chain from PublisherLogo through GameRun.Play and checks, from the scene lines
 * the engine prints, where it lands on a first start, with a saved language, once the first story
 * is seen, with a missing expansion file or folder, and after the shift-key wipe. Saved state is
 * set on PlayerState.Instance, saved, and then picked up by Reopen, which writes the prefs and
 * restarts the engine so the next Play starts from them. Assertions read the printed lines, the
 * prefs file text and Engine state after the scripted waits.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The boot scenes: PublisherLogo, then DeveloperLogo, then the language choice or the cover, then the first story or the menu.</summary>
public class BootTests
{
	/// <summary>
	/// Reopen writes the prefs and restarts, so the boot that follows reads the language from what
	/// was saved.
	/// </summary>
	static void SaveGerman(GameRun run)
	{
		PlayerState.Instance.language = Language.GERMAN;
		PlayerState.Instance.SaveLanguageData();
		run.Reopen();
	}

	[Fact]
	public void FirstStartShowsBothLogosThenAsksForTheLanguage()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("PublisherLogo", "wait 20");

			Assert.Equal(new[] { "PublisherLogo", "DeveloperLogo", "LanguageSetting" }, run.Scenes());
			// Each printed line starts with the time, padded to seven characters; on a normal
			// start the developer logo loads at 4.25 s.
			Assert.Contains("   4.25 scene DeveloperLogo", run.lines);
		}
	}

	[Fact]
	public void SavedLanguageGoesToTheCoverThenTheFirstStoryOrOnceItIsSeenTheMenu()
	{
		using (GameRun run = new GameRun())
		{
			SaveGerman(run);

			run.Play("PublisherLogo", "wait 20");

			Assert.Equal(new[] { "PublisherLogo", "DeveloperLogo", "Cover", "Story1" }, run.Scenes());

			PlayerState.Instance.galleryCompleted = 1;
			PlayerState.Instance.SaveGalleryData();
			run.Reopen();
			run.Play("PublisherLogo", "wait 20");

			Assert.Equal(new[] { "PublisherLogo", "DeveloperLogo", "Cover", "Menu" }, run.Scenes());
		}
	}

	[Fact]
	public void MissingMainExpansionFileIsFetchedAndPolledFor()
	{
		using (GameRun run = new GameRun(withMainExpansionFile: false))
		{
			run.Play("PublisherLogo", "wait 3", "wait 2");

			Assert.True(run.Printed("fetch expansion"));
			// The constructor left the folder without a main file here, so exactly one main.*.obb
			// can only come from the fetch.
			Assert.Single(Directory.GetFiles(run.expansionFolder, "main.*.obb"));
			// Polling for the fetched file delays the developer logo to 4.75 s, half a second
			// after the 4.25 s of a normal start.
			Assert.Contains("   4.75 scene DeveloperLogo", run.lines);
		}
	}

	[Fact]
	public void NoExpansionFolderQuits()
	{
		using (GameRun run = new GameRun())
		{
			// The whole folder is removed, not just the file, and this makes the boot quit instead
			// of fetching.
			Directory.Delete(run.expansionFolder, true);

			run.Play("PublisherLogo", "wait 10");

			// The quit comes at 3.50 s, before the developer logo would have loaded.
			Assert.Contains("   3.50 quit", run.lines);
			Assert.Equal(new[] { "PublisherLogo" }, run.Scenes());
			Assert.False(Engine.isRunning);
		}
	}

	[Fact]
	public void BothShiftKeysInTheDeveloperLogoWipeTheSavedData()
	{
		using (GameRun run = new GameRun())
		{
			SaveGerman(run);

			// The keys are held from 6 s, while DeveloperLogo shows. Scene [2] is still Cover, so
			// this boot keeps the language it already read, while the prefs file ends up empty.
			run.Play("PublisherLogo", "wait 6", "hold LeftShift RightShift 0.5", "wait 14");

			Assert.Equal("Cover", run.Scenes()[2]);
			Assert.Equal("", run.Prefs());
		}
	}

	[Fact]
	public void OneShiftKeyWipesNothing()
	{
		using (GameRun run = new GameRun())
		{
			SaveGerman(run);

			// One shift key, with the same timing, leaves the saved Language key in the file.
			run.Play("PublisherLogo", "wait 6", "hold LeftShift 0.5", "wait 14");

			Assert.Contains("Language", run.Prefs());
		}
	}
}
