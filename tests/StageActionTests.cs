/*
 * Checks plantsportation, its cancel and undo on Stage4, using StageTests' helpers for a playing
 * run, single steps and the hero's position. A move takes two actions in order: a target on the
 * block faced, then a source on the free cell faced. GameplayState.isPlantsportationSourceTurn[0]
 * tells which of the two is due. Positions are compared exactly once each step or move has been
 * given time to finish.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Plantsportation and undo on the stand-in stage: at (0, 1, 6) a wood block west of the hero, under
/// a metal one, shuts a branch; the cell east of him is free.
/// </summary>
public class StageActionTests
{
	/// <summary>
	/// This is the local position of the object tagged WoodBlock, compared in whole cells.
	/// </summary>
	static Vector3 Wood()
	{
		return GameObject.FindGameObjectWithTag("WoodBlock").transform.localPosition;
	}

	/// <summary>On Stage4, walked to (0, 1, 6) and turned to face the wood block.</summary>
	static GameRun AtTheWoodBlock()
	{
		// Playing(3) sets indexStage 3, which is Stage4, with help already counted as shown.
		GameRun run = StageTests.Playing(3);
		run.Play("Stage4", "wait 1");
		run.Do(StageTests.Steps("UpArrow", 6));
		// A 0.05 s press turns the hero to face west without taking a step, as the position check
		// below confirms.
		run.Do("hold LeftArrow 0.05", "wait 0.3");
		Assert.Equal(new Vector3(0f, 1f, 6f), StageTests.Hero());
		return run;
	}

	[Fact]
	public void TargetThenSourceMovesTheWoodBlockAndTheWayItOpensCanBeWalked()
	{
		using (GameRun run = AtTheWoodBlock())
		{
			// Tapping the target swaps in the source and cancel buttons.
			run.Do("tap ActionTargetButton", "wait 0.3");
			Assert.True(run.Printed("sound PlantsportationTarget"));
			Assert.NotNull(run.Active<Transform>("ActionSourceButton"));
			Assert.NotNull(run.Active<Transform>("CancelButton"));

			// Turning east faces the free cell. The source action moves the block from x -1 to x 1
			// and counts one plantsportation for hero 0.
			run.Do("hold RightArrow 0.05", "wait 0.3", "tap ActionSourceButton", "wait 0.5");
			Assert.True(run.Printed("sound PlantsportationSource"));
			Assert.Equal(new Vector3(1f, 1f, 6f), Wood());
			Assert.NotNull(run.Active<Transform>("ActionTargetButton"));
			Assert.Null(run.Active<Transform>("CancelButton"));
			Assert.Equal(1, GameplayState.Instance.heroStatus[0].GetChallengeCurrentValue(ChallengeType.PLANTSPORTATION));

			// Two steps west now reach x -2, through the cell the block left.
			run.Do(StageTests.Steps("LeftArrow", 2));
			Assert.Equal(new Vector3(-2f, 1f, 6f), StageTests.Hero());
		}
	}

	[Fact]
	public void ActionFacingMetalNothingOrAFilledCellIsRefusedWithAShake()
	{
		using (GameRun run = StageTests.Playing(3))
		{
			// The button is still below its full size (15% of the screen width) when this tap
			// lands. This tap and the Space press below are the two refused actions counted
			// afterwards.
			run.Play("Stage4", "wait 1", "tap ActionTargetButton");
			Assert.True(run.Active<Transform>("ActionTargetButton").localScale.x < Screen.width * 0.15f * 0.99f);
			run.Do("wait 0.5");
			run.Do(StageTests.Steps("UpArrow", 2));
			// At z 2, turning east faces the wall, and Space sends the action.
			run.Do("hold RightArrow 0.05", "wait 0.3", "key Space", "wait 0.3");
			Assert.Equal(2, run.Count("sound PlantsportationUnable"));
			Assert.False(GameplayState.Instance.isPlantsportationSourceTurn[0]);
		}
	}

	[Fact]
	public void CancelAfterTheTargetHasShownDropsIt()
	{
		using (GameRun run = AtTheWoodBlock())
		{
			// Backspace comes right after Space, with no wait, before the target has shown, so
			// nothing is cancelled and the cancel button stays.
			run.Do("key Space", "key Backspace", "wait 1");
			Assert.False(run.Printed("sound PlantsportationCancel"));
			Assert.NotNull(run.Active<Transform>("CancelButton"));

			run.Do("tap CancelButton", "wait 0.5");
			Assert.Equal(1, run.Count("sound PlantsportationCancel"));
			Assert.False(GameplayState.Instance.isPlantsportationSourceTurn[0]);
			Assert.NotNull(run.Active<Transform>("ActionTargetButton"));
			Assert.Null(run.Active<Transform>("CancelButton"));
			// After the cancel the block stays at x -1.
			Assert.Equal(new Vector3(-1f, 1f, 6f), Wood());
		}
	}

	[Fact]
	public void UndoPutsTheBlockAndTheHeroBackAtMostThreeStepsAndIsOffWhenEmpty()
	{
		using (GameRun run = StageTests.Playing(3))
		{
			// With nothing to undo, the button is dimmed to alpha 0.3 and a tap plays no sound.
			run.Play("Stage4", "wait 1", "tap UndoButton", "wait 1.5");
			Assert.False(run.Printed("sound InterfaceTap"));
			Assert.Equal(0.3f, run.Active<Transform>("UndoButton").GetComponent<Renderer>().material.color.a);

			run.Do(StageTests.Steps("UpArrow", 6));
			run.Do("hold LeftArrow 0.05", "wait 0.3", "tap ActionTargetButton", "wait 0.3", "hold RightArrow 0.05", "wait 0.3", "tap ActionSourceButton", "wait 0.5");
			Assert.Equal(new Vector3(1f, 1f, 6f), Wood());

			// One undo puts back both the block and the hero's position at the time of the move.
			run.Do("tap UndoButton", "wait 1.5");
			Assert.Equal(new Vector3(-1f, 1f, 6f), Wood());
			Assert.Equal(new Vector3(0f, 1f, 6f), StageTests.Hero());
			// The U key undoes like the button. Three undos take back the move and two steps, to
			// (0, 2, 4), and the dimmed button shows nothing is left to undo.
			run.Do("key U", "wait 1.5", "tap UndoButton", "wait 1.5");
			Assert.Equal(new Vector3(0f, 2f, 4f), StageTests.Hero());
			Assert.Equal(0.3f, run.Active<Transform>("UndoButton").GetComponent<Renderer>().material.color.a);

			// A fourth undo changes nothing and plays no sound, which leaves three tap sounds in
			// all.
			run.Do("key U", "wait 1.5");
			Assert.Equal(new Vector3(0f, 2f, 4f), StageTests.Hero());
			Assert.Equal(3, run.Count("sound InterfaceTap"));
		}
	}
}
