/*
 * Checks the rules the boot scenes rest on. The tokenizer test needs no game; the others each run
 * a scene in its own GameRun, which is disposed at the end. They cover tab tokenizing that skips
 * runs of delimiters, a fade-and-load that saves prefs and loads the next scene only once the
 * overlay is black, field of view by screen shape, and a backdrop that spans the screen.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules the boot scenes rest on: the tokenizer, the fade-and-load, the screen fitting.</summary>
public class BootRulesTests
{
	[Fact]
	public void TokenizerSkipsRunsOfDelimitersAndThrowsWhenUsedUp()
	{
		StringTokenizer tokenizer = new StringTokenizer("\t\t2.5\t\tlabel one\t", "\t");

		Assert.Equal(2, tokenizer.countTokens());
		Assert.Equal("2.5", tokenizer.nextToken());
		Assert.True(tokenizer.hasMoreTokens());
		Assert.Equal("label one", tokenizer.nextToken());
		Assert.False(tokenizer.hasMoreTokens());
		// Past the last token, nextToken throws rather than returning null or an empty string.
		Assert.Throws<IndexOutOfRangeException>(() => tokenizer.nextToken());
	}

	[Fact]
	public void FadeLoadSavesThePrefsAndLoadsOnlyOnceTheScreenIsBlack()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("PublisherLogo");
			PlayerPrefs.SetInt("Marker", 7);

			Transition.Instance.FadeLoad("DeveloperLogo", 1f, 0.5f);
			// The 0.95 and 0.1 second waits straddle the 1-second mark given to FadeLoad, so the
			// scene and prefs appear only after it.
			run.Do("wait 0.95");
			Assert.DoesNotContain("DeveloperLogo", run.Scenes());
			Assert.Null(run.Prefs());

			run.Do("wait 0.1");
			Assert.Contains("DeveloperLogo", run.Scenes());
			Assert.Contains("Marker", run.Prefs());
			GUITexture layer = Engine.Find<GUITexture>()[0];
			Assert.Equal(1f, layer.color.a);

			run.Do("wait 1.1");
			Assert.Equal(0f, layer.color.a);
		}
	}

	[Fact]
	public void FieldOfViewNarrowsOnWideScreens()
	{
		using (GameRun run = new GameRun())
		{
			run.Play("PublisherLogo");
			Assert.Equal(56f, Camera.main.fieldOfView);
		}
		using (GameRun run = new GameRun(screen: "1024x768"))
		{
			run.Play("PublisherLogo");
			Assert.Equal(64f, Camera.main.fieldOfView);
		}
	}

	[Fact]
	public void DeveloperLogoBackdropFillsTheScreen()
	{
		using (GameRun run = new GameRun(screen: "1920x1080"))
		{
			run.Play("DeveloperLogo");
			Transform backdrop = run.Active<MeshRenderer>("BackdropTalsazoLogo").transform;

			// The local points at plus and minus 0.5 on x and y are taken as opposite corners of
			// the backdrop. Their distance on screen must match 1920 by 1080 to two decimal
			// places.
			Vector3 corner = Camera.main.WorldToScreenPoint(backdrop.TransformPoint(new Vector3(0.5f, 0.5f, 0f)));
			Vector3 opposite = Camera.main.WorldToScreenPoint(backdrop.TransformPoint(new Vector3(-0.5f, -0.5f, 0f)));

			Assert.Equal(1920f, Math.Abs(corner.x - opposite.x), 2);
			Assert.Equal(1080f, Math.Abs(corner.y - opposite.y), 2);
		}
	}
}
