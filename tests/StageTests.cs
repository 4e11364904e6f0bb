using UnityEngine;
using Xunit;

/// <summary>
/// The stage scenes through the player: loading, help, walking, pause, death and the goal, on the
/// stand-in stage (a path north from (0, 1, 0): a gap east of z 1, a wall east of z 2, a step up at
/// z 3, a step down at z 5, the goal at z 8).
/// </summary>
public class StageTests
{
	/// <summary>Help already counted as shown, so the stage opens straight onto play.</summary>
	internal static GameRun Playing(int indexStage = 0)
	{
		GameRun run = new GameRun();
		PlayerState.Instance.indexStage = indexStage;
		PlayerState.Instance.helpCompleted = 99;
		return run;
	}

	/// <summary>Script lines that take one step each, the key held briefly and the step let finish.</summary>
	internal static string[] Steps(string key, int count)
	{
		string[] lines = new string[count * 2];
		for (int i = 0; i < count; i++)
		{
			lines[i * 2] = "hold " + key + " 0.3";
			lines[i * 2 + 1] = "wait 0.5";
		}
		return lines;
	}

	internal static Vector3 Hero()
	{
		return GameplayState.Instance.heroTransform[0].localPosition;
	}

	[Fact]
	public void FreshStage1ShowsItsNameAndHelpThenAHeldKeyWalksCellByCell()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("Stage1", "wait 2", "dump");
			Assert.True(run.Printed("text BeginningStageNumber: Stage 1"));
			Assert.True(run.Printed("text BeginningStageName: Awakening"));
			Assert.True(run.Printed("text HelpTitle: Walk"));

			run.Do("swipe 900 360 300 360 0.3", "wait 1", "dump", "tap ToContinue", "wait 1.5");
			Assert.True(run.Printed("text HelpTitle: Hurry"));
			Assert.Equal(2, PlayerState.Instance.helpCompleted);

			run.Do("hold UpArrow 0.3");
			Assert.InRange(Hero().z, 0.1f, 0.9f);
			run.Do("wait 0.5");
			Assert.Equal(new Vector3(0f, 1f, 1f), Hero());
			Assert.True(run.Printed("sound Footstep1"));
		}
	}

	[Fact]
	public void HelpIsCountedOnceAndComesBackOnlyWithNewParts()
	{
		using (GameRun run = new GameRun())
		{
			PlayerState.Instance.helpCompleted = 2;
			run.Play("Stage1", "wait 1", "hold UpArrow 0.3", "wait 0.5");
			Assert.False(GameplayState.Instance.isGamePause);
			Assert.Equal(new Vector3(0f, 1f, 1f), Hero());
			Assert.Null(run.Active<Transform>("ActionTargetButton"));
			Assert.NotNull(run.Active<Transform>("PauseButton"));

			PlayerState.Instance.indexStage = 1;
			run.Play("Stage2", "wait 1");
			Assert.True(GameplayState.Instance.isGamePause);
			Assert.Null(run.Active<Transform>("ActionTargetButton"));
			run.Do("tap ToContinue", "wait 1.5", "dump");
			Assert.Equal(3, PlayerState.Instance.helpCompleted);
			Assert.NotNull(run.Active<Transform>("ActionTargetButton"));
			Assert.True(run.Printed("text AdditionalHelp: Face a wood block and tap here"));
		}
	}

	[Fact]
	public void PadUpButtonWalksAndClimbsTheStepButNotThroughTheWall()
	{
		using (GameRun run = Playing())
		{
			run.Play("Stage1", "wait 1", "press UpButton 0.8", "wait 0.5");
			Assert.Equal(new Vector3(0f, 2f, 3f), Hero());
			Assert.True(run.Printed("sound HeroClimb"));

			run.Do("hold DownArrow 0.3", "wait 0.5", "hold RightArrow 0.6");
			Assert.Equal(new Vector3(0f, 1f, 2f), Hero());
			Assert.Equal(90f, GameplayState.Instance.heroTransform[0].localRotation.eulerAngles.y, 1);
		}
	}

	[Fact]
	public void StepIntoTheGapFallsToTheDeathScreenWhoseButtonsRestartOrExit()
	{
		using (GameRun run = Playing())
		{
			run.Play("Stage1", "wait 1", "hold UpArrow 0.3", "wait 0.5", "hold RightArrow 0.4", "wait 3");
			Assert.True(GameplayState.Instance.isGameDeath);
			Assert.True(Hero().y < 0f);
			run.Do("tap RestartStage", "wait 2");
			Assert.Equal(new[] { "Stage1", "Stage1" }, run.Scenes());

			run.Do("wait 1", "hold UpArrow 0.3", "wait 0.5", "hold RightArrow 0.4", "wait 3", "tap ExitToMenu", "wait 2");
			Assert.Equal("Menu", run.Scenes()[2]);
		}
	}

	[Fact]
	public void EscapeOpensPauseOnlyWhileTheHeroIsAlignedAndResumeGoesOn()
	{
		using (GameRun run = Playing())
		{
			run.Play("Stage1", "wait 1", "hold UpArrow 0.2", "key Escape", "wait 1");
			Assert.False(GameplayState.Instance.isGamePause);

			run.Do("key Escape", "wait 1.5");
			Assert.True(GameplayState.Instance.isGamePause);
			run.Do("hold UpArrow 0.5");
			Assert.Equal(new Vector3(0f, 1f, 1f), Hero());

			run.Do("tap Resume", "wait 1.5", "hold UpArrow 0.3", "wait 0.5");
			Assert.False(GameplayState.Instance.isGamePause);
			Assert.Equal(new Vector3(0f, 1f, 2f), Hero());
		}
	}

	[Fact]
	public void WalkingOntoTheGoalReachesVictory()
	{
		using (GameRun run = Playing())
		{
			run.Play("Stage1", "wait 1", "hold UpArrow 2.5", "wait 7");
			Assert.Equal(new Vector3(0f, 1f, 8f), Hero());
			Assert.True(run.Printed("sound HeroDrop"));
			Assert.True(GameplayState.Instance.isGameVictory);
		}
	}

	[Fact]
	public void SavedJoystickControlWalksWithATouchHeldInTheLowerLeftAndResolvesDiagonals()
	{
		using (GameRun run = new GameRun())
		{
			PlayerPrefs.SetInt("ControlType", (int)ControlType.JOYSTICK);
			PlayerState.Instance.helpCompleted = 99;
			run.Play("Stage1", "wait 1", "press 198 300 0.6", "wait 1");
			Assert.Equal(new Vector3(0f, 1f, 2f), Hero());

			// North-east with east walled: the north half is taken.
			run.Do("press 275 248 0.3", "wait 1");
			Assert.Equal(new Vector3(0f, 2f, 3f), Hero());

			run.Do("press 1000 300 0.6", "wait 1");
			Assert.Equal(new Vector3(0f, 2f, 3f), Hero());

			// Held north-east again: the halves go in turn, so east comes next, into the gap at (1, 3).
			run.Do("press 275 248 0.6", "wait 0.3");
			Assert.Equal(1f, Hero().x);
			Assert.Equal(3f, Hero().z);
		}
	}
}
