/*
 * Plays Story1 and Story2 through GameRun and checks the objects shown at set times, the scene
 * loaded at the end, the gallery count in PlayerState and in the prefs file, and the Skip and
 * Escape paths. Two tests switch CurrentCulture to German, so the story timing is exercised under
 * a decimal comma, and GameRun's Dispose puts the culture back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The Story1 and Story2 cutscenes, through the player's scene loading and input.</summary>
public class StoryTests
{
	[Fact]
	public void Story1UnlocksTheFirstGalleryItemThenAsksForTheDifficultyOrGoesToTheMenu()
	{
		using (GameRun run = new GameRun())
		{
			// By 22 s the plantsported block has landed at (76, 1, 50) and the target is playing
			// its Break clip.
			run.Play("Story1", "wait 22");
			Assert.Equal(new Vector3(76f, 1f, 50f), run.Active<Transform>("PlantsportedWoodBlock").localPosition);
			Assert.Equal("Break", run.Active<Animation>("PlantsportationTarget").currentClip);

			run.Do("wait 13");
			// At 35 s the first GUITexture is more than half opaque, and by 37 s the dream layer
			// is active.
			Assert.True(Engine.Find<GUITexture>()[0].color.a > 0.5f);
			run.Do("wait 2");
			Assert.NotNull(run.Active<Renderer>("DreamLayer"));

			run.Do("wait 20");
			// With no difficulty chosen yet, Story1 ends at DifficultySetting and saves the first
			// gallery item.
			Assert.Equal(new[] { "Story1", "DifficultySetting" }, run.Scenes());
			Assert.Equal(1, PlayerState.Instance.galleryCompleted);
			Assert.Equal(Difficulty.NONE, PlayerState.Instance.difficulty);
			Assert.Contains("GalleryCompleted\tint\t1", run.Prefs());

			// Once a difficulty is saved, the same story ends at the Menu after 61 s, and the
			// count stays at 1 instead of rising.
			PlayerState.Instance.difficulty = Difficulty.EASY;
			PlayerState.Instance.SaveDifficultyData();
			run.Reopen();
			run.Play("Story1", "wait 61");
			Assert.Equal(new[] { "Story1", "Menu" }, run.Scenes());
			Assert.Equal(1, PlayerState.Instance.galleryCompleted);
		}
	}

	[Fact]
	public void Story1EventsFireOnceEachInOrderAtTheirConfigTimes()
	{
		// The event time is read from config line event + 1, so the first line is not an event,
		// and it is the first tab-separated field, in seconds.
		string[] config = File.ReadAllLines(Path.Combine(Engine.folder, "Resources", "Config", "Story1EventConfig.txt"));
		// These are the events that change the face, paired by position with the expressions
		// below, 19 of each.
		int[] expressionEvent = { 1, 3, 4, 6, 7, 9, 10, 11, 15, 16, 17, 18, 19, 21, 27, 35, 36, 37, 38 };
		string[] expression = { "LOOK_BEHIND", "ACTION", "LOW_PAIN_RIGHT", "LOOK_BEHIND", "RUN", "CONFUSED", "ACTION", "RUN", "LOW_PAIN_LEFT", "NORMAL", "SLEEP", "MEDIUM_PAIN", "LOW_PAIN_RIGHT", "SERIOUS", "BAD_DREAM", "ACTION", "LOOK_RIGHT", "LOOK_LEFT", "SERIOUS" };
		using (GameRun run = new GameRun())
		{
			CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE"); // a device that writes numbers with a decimal comma
			run.Play("Story1");
			Renderer face = run.Active<Renderer>("Face");
			List<string> changes = new List<string>();
			List<float> changeTime = new List<float>();
			// Steps 0.0167 s at a time while the engine runs and only Story1 has loaded, and
			// records the face material's name and the time at each change.
			for (Material shown = face.sharedMaterial; Engine.isRunning && run.Scenes().Count == 1; run.Do("wait 0.0167"))
			{
				if (face.sharedMaterial == shown) continue;
				shown = face.sharedMaterial;
				changes.Add(shown.name);
				changeTime.Add(Time.time);
			}

			Assert.Equal(expression, changes);
			for (int i = 0; i < expressionEvent.Length; i++)
			{
				// Parsing with InvariantCulture reads the config's decimal point the same way
				// under German. Each change may come up to one frame after its event, with 0.001 s
				// of slack.
				float eventTime = float.Parse(config[expressionEvent[i] + 1].Split('\t')[0], System.Globalization.CultureInfo.InvariantCulture);
				Assert.InRange(changeTime[i] - eventTime, -0.001f, Engine.FRAME_DURATION + 0.001f);
			}
		}
	}

	[Fact]
	public void Story2EndsAtTheMenuAndUnlocksTheLastGalleryItemOnlyWhenItIsDue()
	{
		using (GameRun run = new GameRun())
		{
			// With ten items seen, Story2's unlock is due and raises the count to 11.
			PlayerState.Instance.galleryCompleted = 10;
			CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE"); // a device that writes numbers with a decimal comma
			run.Play("Story2", "wait 5");
			Assert.Equal("A bell rang out over the broken world.", run.Active<TextMesh>("Subtitle").text);

			run.Do("wait 24");
			// At 29 s the face shows RUN and the block and decoration are gone, one second before
			// Menu loads.
			Assert.Equal("RUN", run.Active<Renderer>("Face").sharedMaterial.name);
			Assert.Null(run.Active<Transform>("WoodBlock"));
			Assert.Null(run.Active<Transform>("StageDecoration"));

			run.Do("wait 1");
			Assert.Equal(new[] { "Story2", "Menu" }, run.Scenes());
			Assert.Equal(11, PlayerState.Instance.galleryCompleted);
			Assert.Contains("GalleryCompleted\tint\t11", run.Prefs());

			// On a replay after Restart, the count stays at 11.
			run.Restart();
			run.Play("Story2", "wait 34");
			Assert.Equal("Menu", run.Scenes()[1]);
			Assert.Equal(11, PlayerState.Instance.galleryCompleted);
		}
	}

	[Fact]
	public void SkipOnceShownTapsFadesTheMusicAndLoadsTheNextSceneOnce()
	{
		using (GameRun run = new GameRun())
		{
			// At 0.2 s Skip is not shown yet, so its tap plays no sound.
			run.Play("Story1", "wait 0.2", "tap Skip", "wait 0.5");
			Assert.False(run.Printed("sound InterfaceTap"));

			// The accepted tap fades the story music to silence within 0.75 s, and 60 s later only
			// one more scene has loaded.
			run.Do("tap Skip", "wait 0.75");
			Assert.True(run.Printed("sound InterfaceTap"));
			AudioSource music = run.Active<AudioSource>("StoryMusic");
			Assert.Equal(0f, music.volume);

			run.Do("wait 60");
			Assert.Equal(new[] { "Story1", "DifficultySetting" }, run.Scenes());
			Assert.Equal(1, PlayerState.Instance.galleryCompleted);

			run.Restart();
			// Escape just before Story2's own end still loads Menu only once.
			run.Play("Story2", "wait 28.9", "key Escape", "wait 3");
			Assert.Equal(new[] { "Story2", "Menu" }, run.Scenes());
		}
	}
}
