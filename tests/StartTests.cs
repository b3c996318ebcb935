/*
 * Checks the first launch and the race start: the start object sends a new player to nation choice
 * and a returning one to the main menu. A built track then holds the skier through a countdown
 * before the timer and speed start.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchGoesToNationChooseThenToMainMenu()
	{
		Game.Fresh();
		Levels.Services();
		Levels.Obj("Start").AddComponent<GoToMainMenu>();
		Host.Frame();
		Assert.Equal("NationChoose", Application.loadedLevelName);
		Levels.NationChoose();
		Host.Frame();

		Game.Restart();
		Levels.Obj("Start").AddComponent<GoToMainMenu>();
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SkierWaitsForTheCountdownThenSpeedsUpDownhill()
	{
		Game.Fresh();
		Game.Start();
		Levels.Track t = Levels.BuildTrack();
		SkierController skier = t.skier.GetComponent<SkierController>();
		// For 170 frames the timer stays at 0, the skier stays at z 0 and OnStart is set.
		Host.Frame(170);
		Assert.Equal(0f, TimerManager.Instance.ElaspedTime);
		Assert.Equal(0f, t.skier.transform.position.z);
		Assert.True(skier.OnStart);

		Host.Frame(60);
		float speed = skier._currentSpeedFactor;
		Host.Frame(60);
		Assert.False(skier.OnStart);
		Assert.InRange(TimerManager.Instance.ElaspedTime, 1.7f, 1.9f);
		Assert.True(skier._currentSpeedFactor > speed);
		Assert.True(t.skier.transform.position.z > 5f);
		// The speed label shows the speed factor times 3, cut to a whole number, followed by "
		// km/h".
		Assert.Equal((int)(skier._currentSpeedFactor * 3f) + " km/h", Game.Text(t.root.transform, "Speed"));
	}
}
