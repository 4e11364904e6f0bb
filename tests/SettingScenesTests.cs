/*
 * Plays the one-time setting scenes and the gallery reveal through GameRun, then checks what each
 * writes to PlayerState and the prefs file and which scene follows. Prefs are checked as
 * tab-separated name, type and value lines. Restart keeps the prefs file, so a second Play in the
 * same run shows what a later start does with saved data.
 */
using UnityEngine;
using Xunit;

/// <summary>LanguageSetting, DifficultySetting and GalleryShow, through the player's scene loading and input.</summary>
public class SettingScenesTests
{
	[Fact]
	public void ChosenLanguageIsSavedAndTheNextStartSkipsTheChoice()
	{
		using (GameRun run = new GameRun())
		{
			// The tap at 1.1 s is accepted: it plays the tap sound, loads Cover and saves the
			// language.
			run.Play("LanguageSetting", "wait 1.1", "tap LanguageGerman", "wait 1");

			Assert.True(run.Printed("sound InterfaceTap"));
			Assert.Equal(new[] { "LanguageSetting", "Cover" }, run.Scenes());
			Assert.Contains("Language\tint\t" + (int)Language.GERMAN, run.Prefs());

			// Restart without Reopen works here because the choice was already written to the
			// file, so the third boot scene is Cover and not LanguageSetting.
			run.Restart();
			run.Play("PublisherLogo", "wait 20");
			Assert.Equal("Cover", run.Scenes()[2]);
		}
	}

	[Fact]
	public void TapsBeforeInputOpensOrOffTheButtonsChangeNothing()
	{
		using (GameRun run = new GameRun())
		{
			// The tap at 0.5 s comes before input opens. The taps at (640, 40) and (1270, 710) hit
			// no button, so the language stays English.
			run.Play("LanguageSetting", "wait 0.5", "tap LanguageGerman", "wait 1.1", "tap 640 40", "tap 1270 710", "wait 2");

			Assert.False(run.Printed("sound InterfaceTap"));
			Assert.Equal(new[] { "LanguageSetting" }, run.Scenes());
			Assert.Equal(Language.ENGLISH, PlayerState.Instance.language);
		}
	}

	[Fact]
	public void ChosenDifficultyIsSavedWithTheFirstChoiceThenTheMenuLoads()
	{
		using (GameRun run = new GameRun())
		{
			// HardCircle is tapped twice, and the scene list shows that Menu loads only once.
			run.Play("DifficultySetting", "wait 5", "tap HardCircle", "wait 1", "tap HardCircle", "wait 1");

			Assert.Equal(new[] { "DifficultySetting", "Menu" }, run.Scenes());
			Assert.Contains("Difficulty\tint\t" + (int)Difficulty.HARD, run.Prefs());
			Assert.Contains("FirstSelectedDifficulty\tint\t" + (int)Difficulty.HARD, run.Prefs());
		}
	}

	[Fact]
	public void DebugPlayerStateKeepsTheDifficultyUnsaved()
	{
		using (GameRun run = new GameRun())
		{
			// With isDebugPlayerState set, the choice reaches PlayerState, but neither Difficulty
			// key is written to the file.
			GameState.Instance.isDebugPlayerState = true;

			run.Play("DifficultySetting", "wait 6", "tap NormalCircle", "wait 1");

			Assert.Equal(Difficulty.NORMAL, PlayerState.Instance.difficulty);
			Assert.Equal("Menu", run.Scenes()[1]);
			Assert.DoesNotContain("Difficulty", run.Prefs());
		}
	}

	[Fact]
	public void GalleryShowUnlocksItsArtworkOnceThenGoesOnToTheStage()
	{
		using (GameRun run = new GameRun())
		{
			// indexStage 4 is the fifth stage, so the reveal goes on to Stage5 and raises
			// galleryCompleted from 2 to 3.
			PlayerState.Instance.indexStage = 4;
			PlayerState.Instance.galleryCompleted = 2;

			// The first tap unlocks the item without the tap sound. Only the second tap plays the
			// sound and leaves the scene.
			run.Play("GalleryShow", "wait 3", "tap 640 360", "wait 2");
			Assert.Equal(3, PlayerState.Instance.galleryCompleted);
			Assert.False(run.Printed("sound InterfaceTap"));

			run.Do("tap 640 360", "wait 1");
			Assert.True(run.Printed("sound InterfaceTap"));
			Assert.Equal(new[] { "GalleryShow", "Stage5" }, run.Scenes());
			Assert.Contains("GalleryCompleted\tint\t3", run.Prefs());

			// After Restart, Escape also leaves for Stage5, and the count stays at the saved 3.
			run.Restart();
			PlayerState.Instance.indexStage = 4;
			run.Play("GalleryShow", "wait 5", "key Escape", "wait 1");
			Assert.Equal(3, PlayerState.Instance.galleryCompleted);
			Assert.Equal("Stage5", run.Scenes()[1]);
		}
	}
}
