/*
 * Wins stages through GameRun and checks the victory screen's printed texts, the scores and
 * challenge records in PlayerState and the prefs file, the scene after NextStage, and the rate
 * popup across Reopen. Win sets the stage index, runs north for 2.5 s, then waits 40 s for the
 * result screen before dumping its texts so that Printed can read them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The world shatter, the victory screen (score, challenges, progress), the next stage and the rate
/// popup, on the stand-in stage. A straight run north reaches the goal at about 3.3 s, just after the
/// first mini map column (one block) began to fall at 3 s.
/// </summary>
public class StageVictoryTests
{
	/// <summary>
	/// Win does not clear the printed lines, so a second Win in the same run adds its scenes to
	/// Scenes() after the earlier ones.
	/// </summary>
	static void Win(GameRun run, int indexStage)
	{
		PlayerState.Instance.indexStage = indexStage;
		run.Play("Stage" + (indexStage + 1), "wait 1", "hold UpArrow 2.5", "wait 40", "dump");
	}

	[Fact]
	public void VictorySavesTheScoreAndFirstClearAndNextStageLoadsTheFollowingStage()
	{
		using (GameRun run = StageTests.Playing())
		{
			PlayerState.Instance.difficulty = Difficulty.EASY;
			// This 975 is then shown as a new best and reported as the score.
			Win(run, 0);
			// The easy bonus, 250, and 25 for each of the 29 mini blocks left.
			Assert.True(run.Printed("text Score: 975"));
			Assert.True(run.Printed("text ScoreTitle: New best score"));
			Assert.True(run.Printed("social ReportScore 975 YOUR_LEADERBOARD_ID"));
			// On easy no challenge title is printed and no challenge is recorded.
			Assert.False(run.Printed("text ChallengeTitle1: Collect 1 sunsphere"));
			Assert.False(PlayerState.Instance.isChallengeCompleted[0][1]);

			// After NextStage the file holds one completed stage, with the score and difficulty
			// stored under index 0.
			run.Do("tap NextStage", "wait 2");
			Assert.Equal(new[] { "Stage1", "Stage2" }, run.Scenes());
			Assert.Contains("StageCompleted\tint\t1", run.Prefs());
			Assert.Contains("StageScore0\tint\t975", run.Prefs());
			Assert.Contains("StageDifficultyCompleted0\tint\t" + (int)Difficulty.EASY, run.Prefs());
		}
	}

	[Fact]
	public void ScoreIsTheDifficultyBonusAndEachMiniBlockLeftAndOnlyABetterOneIsKept()
	{
		using (GameRun run = StageTests.Playing())
		{
			PlayerState.Instance.difficulty = Difficulty.NORMAL;
			// On normal the score is 1500 + 29 × 50 = 2950. The stored 3000 is higher, so the new
			// score is shown but not kept.
			PlayerState.Instance.stageScore[0] = 3000;
			Win(run, 0);
			Assert.True(run.Printed("text Score: " + (1500 + 29 * 50)));
			Assert.False(run.Printed("text ScoreTitle: New best score"));
			Assert.Equal(3000, PlayerState.Instance.stageScore[0]);
		}
	}

	[Fact]
	public void OnHardTheChallengesShowWithTheirCompletion()
	{
		using (GameRun run = StageTests.Playing())
		{
			PlayerState.Instance.difficulty = Difficulty.HARD;
			run.Play("Stage1", "wait 1");
			// Six steps north and two east reach the sunsphere. The hero then goes back west and
			// north the last two cells to the goal at z 8.
			run.Do(StageTests.Steps("UpArrow", 6));
			run.Do(StageTests.Steps("RightArrow", 2));
			run.Do("dump");
			Assert.True(run.Printed("sound SunsphereGet"));
			Assert.True(run.Printed("text SunsphereNumber: 1"));
			run.Do(StageTests.Steps("LeftArrow", 2));
			run.Do(StageTests.Steps("UpArrow", 2));
			run.Do("wait 40", "dump");

			Assert.True(run.Printed("text ChallengeTitle1: Collect 1 sunsphere"));
			Assert.True(run.Printed("text ChallengeInfo1: Sunspheres collected: 1"));
			// The first challenge is met and the second is not, so the count is 1, and the
			// difficulty cleared is stored as hard.
			Assert.True(PlayerState.Instance.isChallengeCompleted[0][0]);
			Assert.False(PlayerState.Instance.isChallengeCompleted[0][1]);
			Assert.Equal(1, PlayerState.Instance.challengeCompleted[0]);
			Assert.Equal(Difficulty.HARD, PlayerState.Instance.stageDifficultyCompleted[0]);
		}
	}

	[Fact]
	public void TheShatterWaitsWhilePausedThenDropsTheStartAndTheHeroLeftThereFalls()
	{
		using (GameRun run = StageTests.Playing())
		{
			// While paused for 5 s, the quake that would otherwise start at 3 s does not come.
			run.Play("Stage1", "wait 1", "key Escape", "wait 5");
			Assert.False(run.Printed("sound ShatterQuake1"));

			// Three seconds after resuming, the quake has started and the mini map is tinted, with
			// green below 1.
			run.Do("tap Resume", "wait 3");
			Assert.True(run.Printed("sound ShatterQuake1"));
			Assert.True(GameObject.FindGameObjectWithTag("CameraInterface").transform.Find("Map").Find("MiniMap").GetComponent<Renderer>().material.color.g < 1f);

			// Half a second later the start cell is gone while (0, 1, 2) is still ground, so the
			// hero, still standing at the start, dies.
			run.Do("wait 1.5");
			Assert.True(run.Printed("sound ShatterFall"));
			Assert.False(GameplayState.Instance.stage.IsGround(new Vector3(0f, 1f, 0f)));
			Assert.True(GameplayState.Instance.stage.IsGround(new Vector3(0f, 1f, 2f)));
			Assert.True(GameplayState.Instance.isGameDeath);
			run.Do("wait 3", "dump");
			Assert.True(run.Printed("text GameOver: Game over"));
		}
	}

	[Fact]
	public void NextStageAfterAnEvenStageShowsTheGalleryAndAfterTheLastStory2()
	{
		using (GameRun run = StageTests.Playing())
		{
			// Index 1 is the second stage. Its NextStage goes through GalleryShow with indexStage
			// already moved on to 2.
			Win(run, 1);
			run.Do("tap NextStage", "wait 2");
			Assert.Equal("GalleryShow", run.Scenes()[1]);
			Assert.Equal(2, PlayerState.Instance.indexStage);

			// With 10 gallery items seen, winning index 19 makes Story2 the fourth scene, and the
			// file then holds 11.
			PlayerState.Instance.galleryCompleted = 10;
			Win(run, 19);
			run.Do("tap NextStage", "wait 2");
			Assert.Equal("Story2", run.Scenes()[3]);
			Assert.Contains("GalleryCompleted\tint\t11", run.Prefs());
		}
	}

	[Fact]
	public void RatePopupAcceptOpensTheStoreLinkAndEndsThePrompt()
	{
		using (GameRun run = StageTests.Playing())
		{
			// Winning index 4 shows the rate popup. Accept prints the store url and hides the
			// popup, and a later win does not show it again.
			Win(run, 4);
			Assert.True(run.IsShown("Accept"));
			run.Do("tap Accept", "wait 1");
			Assert.Contains(run.lines, line => line.Contains(" url https://play.google.com/store/apps/details?id="));
			Assert.False(run.IsShown("Accept"));

			Win(run, 4);
			Assert.False(run.IsShown("Accept"));
		}
	}

	[Fact]
	public void RatePopupRemindComesBackTwoStagesLaterAndDeclineStopsItAcrossRestarts()
	{
		using (GameRun run = StageTests.Playing())
		{
			// Remind moves the next prompt two stages on, to index 6, which survives Reopen, so
			// winning index 4 again shows nothing.
			Win(run, 4);
			run.Do("tap Remind", "wait 1");
			run.Reopen();
			Assert.Equal(6, RatePopupState.Instance.popupIndexStage);
			Win(run, 4);
			Assert.False(run.IsShown("Accept"));

			Win(run, 6);
			Assert.True(run.IsShown("Accept"));
			// Decline, saved through Reopen, keeps the popup away even on the stage where it was
			// due.
			run.Do("tap Decline", "wait 1");
			run.Reopen();
			Win(run, 6);
			Assert.False(run.IsShown("Accept"));
		}
	}
}
