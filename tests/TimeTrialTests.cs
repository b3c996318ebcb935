/*
 * Covers the online time trial: the track menu, local and leaderboard bests, disqualification,
 * score submission, the ghost replay and posting a time. Times are saved as whole hundredths, so
 * 6543 is shown as "1:05:43". TimingList[2] is the finish time. Local saves use ES2 keys named by
 * track index, while menu buttons are numbered from 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TimeTrialTests
{
	static Transform Menu()
	{
		Game.Load("PlayOnline");
		Transform grid = Levels.PlayOnline().transform;
		Host.Frame();
		return grid;
	}

	// The first track's time trial from its menu button, raced to the end.
	static Levels.Track TimeTrial(int brakeFrames = 0)
	{
		Game.Click(Menu().FindChild("Button1/Go"));
		Host.Frame();
		Levels.Track t = Levels.BuildTrack();
		Host.Frame(200);
		t.root.transform.FindChild("Brake").gameObject.SendMessage("OnPress", true);
		Host.Frame(brakeFrames);
		t.root.transform.FindChild("Brake").gameObject.SendMessage("OnPress", false);
		Levels.Race(t);
		return t;
	}

	static float Time(Levels.Track t) { return t.manager.TimingList[2]; }

	[Fact]
	public void MenuShowsLocalBestsSignedOutAndScoresSignedIn()
	{
		Game.Fresh();
		Game.Start();
		ES2.Save(6543L, "timeTrack1");
		RunTimeData.Instance.TrackDone = 2;
		Transform grid = Menu();
		// The best time saved for track index 1 shows on Button2. The TrackDone of 2 also opens
		// the popup here.
		Assert.Equal("1:05:43", Game.Text(grid, "Button2/TimeToBeat"));
		Assert.NotNull(grid.FindChild("Popup(Clone)"));
		grid.GetComponent<UICenterOnChild>().CenterOn(grid.FindChild("Button2"));
		Game.Click(grid.FindChild("Button2/Go"));
		Assert.Equal(6543f, RunTimeData.Instance.CurrentBestScore);

		PlayGameServices.localPlayerName = "Ana";
		PlayGameServices.authenticate();
		// Once signed in, the menu shows the leaderboard's best player and time, and the player's
		// rank of #2 from these two scores. The centred button is kept across menu loads.
		PlayGameServices.submitScore("track0", 5012);
		PlayGameServices.localPlayerName = "Player";
		PlayGameServices.submitScore("track0", 6000);
		grid = Menu();
		Assert.Equal("Button2", grid.GetComponent<UICenterOnChild>().centeredObject.name);
		Assert.Equal("1:00:00", Game.Text(grid, "Button1/TimeToBeat"));
		Assert.Equal("#2", Game.Text(grid, "Button1/Rank"));
		Assert.Equal("Ana", Game.Text(grid, "Button1/BestPlayer/Label"));
		Assert.Equal("0:50:12", Game.Text(grid, "Button1/BestTime/Time"));
	}

	[Fact]
	public void SignedOutTheLocalBestIsKeptAndOnlyANewBestIsMarked()
	{
		Game.Fresh();
		Game.Start();
		Levels.Track t = TimeTrial();
		float best = Time(t);
		TimeTrialArray board = t.timeTrialBoard.GetComponent<TimeTrialArray>();
		Assert.Equal(ResultArray.getTimeInString(best), board._time.text);
		Assert.Equal(board._time.text, board._bestTime.text);
		// The first finish is a new best, so the record marker shows and the time is saved as the
		// menu's time to beat.
		Assert.True(board._record[0].activeSelf);
		Assert.Equal(ResultArray.getTimeInString(best), Game.Text(Menu(), "Button1/TimeToBeat"));

		t = TimeTrial(60);
		board = t.timeTrialBoard.GetComponent<TimeTrialArray>();
		Assert.True(Time(t) > best);
		Assert.Equal(ResultArray.getTimeInString(Time(t)), board._time.text);
		Assert.Equal(ResultArray.getTimeInString(best), board._bestTime.text);
		Assert.False(board._record[0].activeSelf);
		// The slower run leaves the saved best unchanged, both in hundredths and as the finish
		// split at index 2. The marker stays off, and the split compares as "+".
		Assert.Equal((long)(best * 100), ES2.Load<long>("timeTrack0"));
		Assert.Equal(best, ES2.LoadList<float>("BestTime0")[2]);
		Assert.StartsWith("+", Game.Text(t.root.transform, "SplitTime/Compare"));
	}

	[Fact]
	public void AFinishOutOfOrderIsDisqualifiedAndKeepsTheBestRun()
	{
		Game.Fresh();
		Game.Start();
		float best = Time(TimeTrial());
		List<float> splits = ES2.LoadList<float>("BestTime0");
		List<Vector3> ghost = ES2.LoadList<Vector3>("GhostPos0");

		Game.Click(Menu().FindChild("Button1/Go"));
		Host.Frame();
		Levels.Track t = Levels.BuildTrack();
		// Removing gate 1 leaves it unpassed, so the finish is out of order. The saved splits and
		// ghost positions stay as they were.
		t.gates.RemoveAt(1);
		Levels.Race(t);
		Assert.Equal("disqualified", t.timeTrialBoard.GetComponent<TimeTrialArray>()._time.text);
		Assert.Equal(splits, ES2.LoadList<float>("BestTime0"));
		Assert.Equal(ghost, ES2.LoadList<Vector3>("GhostPos0"));

		t = TimeTrial(60);
		Assert.Equal(ResultArray.getTimeInString(Time(t)), t.timeTrialBoard.GetComponent<TimeTrialArray>()._time.text);
		Assert.Equal(ResultArray.getTimeInString(best), t.timeTrialBoard.GetComponent<TimeTrialArray>()._bestTime.text);
		Assert.StartsWith("+", Game.Text(t.root.transform, "SplitTime/Compare"));
	}

	[Fact]
	public void SignedInTheTimeIsSubmittedAndTheTracksAchievementUnlocked()
	{
		Game.Fresh();
		Game.Start();
		PlayGameServices.authenticate();
		Levels.Track t = TimeTrial();
		Assert.Equal((long)(Time(t) * 100), PlayGameServices.boards["track0"]["Player"]);
		Assert.Contains("ach_track0", PlayGameServices.unlocked);
		// When signed in, the finish is submitted in hundredths and unlocks the track achievement,
		// and no local best is saved.
		Assert.False(ES2.Exists("timeTrack0"));
	}

	[Fact]
	public void GhostReplaysTheBestRunBesideTheSkier()
	{
		Game.Fresh();
		Game.Start();
		TimeTrial();
		Game.Click(Menu().FindChild("Button1/Go"));
		Host.Frame();
		Levels.Track t = Levels.BuildTrack();
		Transform ghost = t.root.transform.FindChild("Ghost");
		Host.Frame(100);
		// The ghost's animator is held at speed 0 during the countdown. It then stays within 1.5
		// units of the skier for 14 seconds of frames before running at speed 1.
		Assert.Equal(0f, ghost.FindChild("Model").GetComponent<Animator>().speed);
		for (int second = 0; second < 14; second++)
		{
			Host.Frame(60);
			Assert.InRange(ghost.position.z - t.skier.transform.position.z, -1.5f, 1.5f);
		}
		Assert.Equal(1f, ghost.FindChild("Model").GetComponent<Animator>().speed);
		Assert.True(ghost.position.z > 200);

		Game.Race();
		// A season race has no ghost.
		Assert.Null(GameObject.Find("Ghost"));
	}

	[Fact]
	public void PostingATimeLogsInAsksPublishingOnceAndPosts()
	{
		Game.Fresh();
		Game.Start();
		Levels.Track t = TimeTrial();
		Transform post = t.timeTrialBoard.transform.FindChild("FBPost");
		Game.Click(post);
		Host.Frame();
		Assert.Equal(new[] { "basic_info", "email", "publish_actions" }, FacebookCombo.permissionsAsked);
		// Posting asks for these three permissions and makes exactly one post starting with the
		// finish time. It then shows Done and removes the post button.
		Assert.StartsWith("I just did " + ResultArray.getTimeInString(Time(t)) + " on Kitzbuehel", Assert.Single(Facebook.instance.posts));
		Assert.True(t.timeTrialBoard.transform.FindChild("Done").gameObject.activeSelf);
		Assert.True(post == null);
	}
}
