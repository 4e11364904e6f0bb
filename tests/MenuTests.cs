/*
 * Plays the Menu scene through GameRun with scripted taps, swipes and keys, then checks which
 * objects show, the scene loads, PlayerState fields and PlayerPrefs. Every Play here begins with
 * TITLE, so input is open before the first tap. Later steps go through Do, which continues the
 * same run without loading the scene again. The swipe tests expect the page brought into view to
 * sit at x 640.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Menu scene's screens, through the player's scene loading and input.</summary>
public class MenuTests
{
	const string TITLE = "wait 2.5"; // the title fades in and input opens

	[Fact]
	public void SelectionOpensAndBackReturnsAndTheFirstStageLoads()
	{
		using (GameRun run = new GameRun())
		{
			// Back from the selection needs 3 s before SinglePlayer shows again and the stage map
			// is hidden.
			run.Play("Menu", TITLE, "tap SinglePlayer", "wait 2", "tap BackSelection", "wait 3");
			Assert.True(run.IsShown("SinglePlayer"));
			Assert.False(run.IsShown("MapStage1"));

			// Tapping MapStage1 sets indexStage 0 and single-player mode before Stage1 loads. The
			// list holds only two scenes because the earlier back step loaded none.
			run.Do("tap SinglePlayer", "wait 2", "tap MapStage1", "wait 8");

			Assert.Equal(new[] { "Menu", "Stage1" }, run.Scenes());
			Assert.Equal(0, PlayerState.Instance.indexStage);
			Assert.Equal(GameMode.SINGLE_PLAYER, PlayerState.Instance.gameMode);
		}
	}

	[Fact]
	public void AStageOpensOnlyUpToTheStagesCompleted()
	{
		using (GameRun run = new GameRun())
		{
			// A 600-pixel swipe to the left (900 to 300) over 0.3 s moves the map by one stage and
			// puts MapStage2 at x 640, to one decimal place.
			run.Play("Menu", TITLE, "tap SinglePlayer", "wait 2", "swipe 900 360 300 360 0.3", "wait 0.5");
			Assert.Equal(640f, Engine.ScreenPointOf("MapStage2").Value.x, 1);

			// On a fresh run no stage is completed, so tapping the second stage loads nothing.
			run.Do("tap MapStage2", "wait 8");
			Assert.Equal(new[] { "Menu" }, run.Scenes());
		}
		using (GameRun run = new GameRun())
		{
			// One completed stage is enough to open the second stage, index 1.
			PlayerState.Instance.stageCompleted = 1;
			run.Play("Menu", TITLE, "tap SinglePlayer", "wait 2", "swipe 900 360 300 360 0.3", "wait 0.5", "tap MapStage2", "wait 8");

			Assert.Equal(new[] { "Menu", "Stage2" }, run.Scenes());
		}
	}

	[Fact]
	public void HelpPagesFollowASwipeAndBackReturns()
	{
		using (GameRun run = new GameRun())
		{
			// This 900-pixel swipe (1100 to 200) still moves exactly one page.
			run.Play("Menu", TITLE, "tap Help", "wait 2", "swipe 1100 360 200 360 0.3", "wait 0.5");
			Assert.Equal(640f, Engine.ScreenPointOf("HelpPage2").Value.x, 1);

			run.Do("tap BackHelp", "wait 3");
			Assert.True(run.IsShown("SinglePlayer"));
			Assert.False(run.IsShown("HelpPage2"));
		}
	}

	[Fact]
	public void OptionsChangeAtOnceAndAreSavedOnBack()
	{
		using (GameRun run = new GameRun())
		{
			// Each option takes two taps, the category and then a choice, with a wait after each
			// tap.
			run.Play("Menu", TITLE, "tap Options", "wait 2", "tap Music", "wait 1", "tap MusicOff", "wait 1",
				"tap Difficulty", "wait 1", "tap DifficultyHard", "wait 1",
				"tap Controls", "wait 1", "tap ControlsJoystick", "wait 1");
			// Menu music is picked by a clip name starting with Menu. It must already be muted
			// while IsMusicOn is not yet in PlayerPrefs.
			AudioSource[] music = Engine.Find<AudioSource>().Where(source => source.clip != null && source.clip.name.StartsWith("Menu")).ToArray();
			Assert.NotEmpty(music);
			Assert.All(music, source => Assert.True(source.mute));
			Assert.False(PlayerPrefs.HasKey("IsMusicOn"));

			// The read below defaults IsMusicOn to 1, so a key that was never written fails the
			// check.
			run.Do("tap BackOptions", "wait 3");

			Assert.True(run.IsShown("SinglePlayer"));
			Assert.Equal(0, PlayerPrefs.GetInt("IsMusicOn", 1));
			Assert.Equal((int)Difficulty.HARD, PlayerPrefs.GetInt("Difficulty"));
			Assert.Equal((int)ControlType.JOYSTICK, PlayerPrefs.GetInt("ControlType"));
		}
	}

	[Fact]
	public void AnotherLanguageReloadsTheMenuAndIsSavedWhileTheCurrentOneOnlyClosesThePopup()
	{
		using (GameRun run = new GameRun())
		{
			// English is the language on a fresh run, so choosing it closes the popup without
			// loading the scene again.
			run.Play("Menu", TITLE, "tap Options", "wait 2", "tap Language", "wait 1", "tap LanguageEnglish", "wait 1");
			Assert.False(run.IsShown("LanguageFrench"));
			Assert.Equal(new[] { "Menu" }, run.Scenes());

			// French reloads Menu, so TITLE is waited again for the new title before dump prints
			// the button texts.
			run.Do("tap Language", "wait 1", "tap LanguageFrench", "wait 3", TITLE, "dump");
			Assert.True(run.Printed("text SinglePlayer: Jouer"));

			Assert.Equal(new[] { "Menu", "Menu" }, run.Scenes());
			// Prefs lines are name, type and value, separated by tabs.
			Assert.Contains("Language\tint\t" + (int)Language.FRENCH, run.Prefs());
			Assert.Equal(Language.FRENCH, PlayerState.Instance.language);
		}
	}

	[Fact]
	public void GalleryBackReturnsAndTheFirstImageLoadsStory1()
	{
		using (GameRun run = new GameRun())
		{
			PlayerState.Instance.galleryCompleted = 1; // the first story was seen
			run.Play("Menu", TITLE, "tap Gallery", "wait 1.5", "tap BackGallery", "wait 2");
			Assert.True(run.IsShown("SinglePlayer"));

			run.Do("tap Gallery", "wait 1.5", "tap GalleryImage1", "wait 3");

			Assert.Equal(new[] { "Menu", "Story1" }, run.Scenes());
		}
	}

	[Fact]
	public void StageArtworkInTheGalleryOpensNothingAndTheMenuGoesOn()
	{
		using (GameRun run = new GameRun())
		{
			// With two items unlocked, the swipe can reach GalleryImage2, and tapping it loads no
			// scene.
			PlayerState.Instance.galleryCompleted = 2;
			run.Play("Menu", TITLE, "tap Gallery", "wait 1.5", "swipe 960 360 320 360 0.3", "wait 1", "tap GalleryImage2", "wait 3", "tap BackGallery", "wait 2");

			Assert.Equal(new[] { "Menu" }, run.Scenes());
			Assert.True(run.IsShown("SinglePlayer"));
		}
	}

	[Fact]
	public void CreditsLinksOpenTheirAddressesAndBackReturns()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("Menu", TITLE, "tap Credits", "wait 1.5");
			// Each of the seven links should print one url line, which the count below checks.
			foreach (string link in new[] { "LikeUs", "WatchUs", "FollowUs", "RateUs", "MailUs", "TalsazoLogoSmall", "IxnoRexLogo" })
			{
				run.Do("tap " + link, "wait 0.5");
			}
			run.Do("tap BackCredits", "wait 2");

			Assert.Equal(7, run.lines.Count(line => line.Contains(" url ")));
			Assert.True(run.Printed("url http://www.youtube.com/SampleStudio"));
			Assert.True(run.IsShown("SinglePlayer"));
		}
	}

	[Fact]
	public void EscapeOnTheTitleShowsTheExitPopupWhereNoClosesAndYesQuits()
	{
		using (GameRun run = new GameRun())
		{
			// No closes the exit popup and leaves the title usable. Escape must open the popup
			// again before Yes can quit.
			run.Play("Menu", TITLE, "key Escape", "wait 1", "tap No", "wait 1");
			Assert.False(run.IsShown("No"));
			Assert.True(run.IsShown("SinglePlayer"));
			Assert.False(run.Printed("quit"));

			run.Do("key Escape", "wait 1", "tap Yes", "wait 1");

			Assert.True(run.Printed("quit"));
		}
	}
}
