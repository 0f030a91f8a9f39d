/*
 * Drives the example's Scene by its text commands and checks the screen line it returns, plus
 * console output captured through Console.SetOut. PlayerPrefs and start's static fields outlive
 * each Scene, so tests that read high scores set them first, and tests run one at a time because
 * the console and engine are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of start and gesturedetection2, run through the example's scene; the game keeps static state.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance per test, so each test reads only the output written during it.
	/// </summary>
	public GameTests() => Console.SetOut(output);

	/// <summary>
	/// Occurrences of part: "sound j sound j" splits into three pieces, so 2.
	/// </summary>
	static int Count(string text, string part) => text.Split(part).Length - 1;

	[Fact]
	public void HomeShowsTheSavedHighScores()
	{
		PlayerPrefs.SetInt("Ghs1", 7);
		PlayerPrefs.SetInt("Ghs2", 8);
		PlayerPrefs.SetInt("Ghs3", 9);
		var screen = new Scene().Screen();
		Assert.StartsWith("board ", screen);
		Assert.Contains("scorev=\"Score : 0\" highscore1=\"7\" highscore2=\"8\" highscore3=\"9\"", screen);
		Assert.DoesNotContain("scoreb", screen);
	}

	[Fact]
	public void ALevelTapStartsARunOnlyFromHome()
	{
		var scene = new Scene();
		var screen = scene.Command("master");
		Assert.Contains("scoreb", screen);
		Assert.Contains("tapper", screen);
		Assert.DoesNotContain("board", screen);
		scene.Command("beginner");
		Assert.Equal(2, start.level);
		// Counting from the master tap, 0.2 + 0.2 + 2.2 = 2.6 s have passed and tapper is still
		// shown; one more wait makes 3.8 s and it is gone.
		Assert.Contains("tapper", scene.Command("wait 2"));
		Assert.DoesNotContain("tapper", scene.Command("wait 1"));
	}

	[Fact]
	public void TheRunGainsOneSpeedEach100UnitsUpTo20()
	{
		var scene = new Scene();
		scene.Command("beginner");
		// 9.9 s after the tap the speed is 10, 11.1 s after it is 11, and 80 s later it is 20.
		Assert.Contains("speed=10", scene.Command("wait 9.5"));
		Assert.Contains("speed=11", scene.Command("wait 1"));
		Assert.Contains("speed=20", scene.Command("wait 80"));
		Assert.True(scene.boat.transform.position.z > 1100);
	}

	[Fact]
	public void SwipesJumpSlideAndMoveBetweenThreeLanes()
	{
		var scene = new Scene();
		scene.Command("beginner");
		Assert.Contains("clip=Allosaurus_Jump", scene.Command("up"));
		// An up during the jump plays no sound; after the jump ends a new one does.
		scene.Command("up");
		Assert.Equal(1, Count(output.ToString(), "sound j"));
		Assert.Contains("clip=Allosaurus_Run", scene.Command("wait 1"));
		scene.Command("up");
		Assert.Equal(2, Count(output.ToString(), "sound j"));
		Assert.Contains("clip=Allosaurus_Hit02", scene.Command("down"));
		Assert.Contains("sound s", output.ToString());
		// Lanes lie at -3.5, 0 and 3.5; a second right from 3.5 leaves x at 3.5.
		Assert.Contains("x=3.5 ", scene.Command("right"));
		Assert.Contains("x=3.5 ", scene.Command("right"));
		Assert.Contains("x=0 ", scene.Command("left"));
		Assert.Contains("x=-3.5 ", scene.Command("left"));
	}

	[Fact]
	public void ShortSwipesAndSwipesAtHomeDoNothing()
	{
		var scene = new Scene();
		Assert.Contains("x=0 ", scene.Command("right"));
		scene.Command("up");
		scene.Command("beginner");
		// 40 pixels is too short to count; Swipe adds no frames of its own, hence the wait.
		scene.Swipe(40, 0);
		scene.Swipe(0, 40);
		Assert.Contains("x=0 ", scene.Command("wait 0.2"));
		Assert.DoesNotContain("sound", output.ToString());
	}

	[Fact]
	public void PauseStopsTheRunAndPlayResumesIt()
	{
		var scene = new Scene();
		scene.Command("beginner");
		var paused = scene.Command("pause");
		var z = scene.boat.transform.position.z;
		Assert.Contains(" play ", paused);
		Assert.DoesNotContain("pause", paused);
		// Equal screens, x and z included, show that nothing moved during five paused seconds.
		Assert.Equal(paused, scene.Command("wait 5"));
		Assert.Contains(" pause ", scene.Command("play"));
		Assert.True(scene.boat.transform.position.z > z);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		new Scene().Command("rate");
		Assert.Contains("open market://details?id=com.example.runnergame", output.ToString());
	}

	[Fact]
	public void ACrashShowsGameOverAndSavesOnlyABeatenHighScoreOfTheLevelPlayed()
	{
		PlayerPrefs.SetInt("Ghs1", 50);
		PlayerPrefs.SetInt("Ghs2", 10);
		PlayerPrefs.SetInt("Ghs3", 10);
		var scene = new Scene();
		// A crash on the home screen changes nothing.
		Assert.Equal(scene.Screen(), scene.Command("crash"));
		scene.Command("beginner");
		scene.Command("wait 5");
		var screen = scene.Command("crash");
		// The expected score is the boat's z cut to an integer.
		var score = (int)scene.boat.transform.position.z;
		Assert.StartsWith($"board share home pause nhs scorev=\"Score : {score}\" scorem=\"  Score  : {score}\"", screen);
		Assert.Equal((score, 10, 10), (PlayerPrefs.GetInt("Ghs1", 0), PlayerPrefs.GetInt("Ghs2", 0), PlayerPrefs.GetInt("Ghs3", 0)));
		scene.Command("home");
		scene.Command("beginner");
		// The second run lasts 0.4 s, too short to beat the saved score, so nhs is not shown.
		Assert.DoesNotContain("nhs", scene.Command("crash"));
		Assert.Equal(score, PlayerPrefs.GetInt("Ghs1", 0));
	}

	[Fact]
	public void HomeAfterGameOverShowsTheNewHighScore()
	{
		// Zero, so any master run beats the saved score.
		PlayerPrefs.SetInt("Ghs3", 0);
		var scene = new Scene();
		scene.Command("master");
		Assert.Contains("scoreb", scene.Command("home"));
		scene.Command("crash");
		var score = (int)scene.boat.transform.position.z;
		var screen = scene.Command("home");
		Assert.StartsWith("board ", screen);
		Assert.Contains($"highscore3=\"{score}\"", screen);
	}
}
