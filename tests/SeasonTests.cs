/*
 * Covers the season: standings, points per place, track progress, review prompt, race launch,
 * result board and end-of-season podium. Tests set RunTimeData.NextRaceTimes directly and call
 * ResultArray.incrementRanking to score a race without running it. Game.Restart then checks what
 * was saved, and Game.Season reloads the screen that shows it. Player 19 is the one shown as
 * "You".
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SeasonTests
{
	/// <summary>
	/// Builds finish times in the given order, with each id getting 10 plus its index. Times(19, 0)
	/// gives 19 = 10 and 0 = 11, so the order passed is the finishing order.
	/// </summary>
	static List<KeyValuePair<int, float>> Times(params int[] order)
	{
		List<KeyValuePair<int, float>> times = new List<KeyValuePair<int, float>>();
		foreach (int id in order)
			times.Add(new KeyValuePair<int, float>(id, 10 + times.Count));
		return times;
	}

	/// <summary>
	/// Finishing order with the player first, followed by rivals 0 to 18.
	/// </summary>
	static int[] PlayerFirst()
	{
		return new[] { 19, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
	}

	[Fact]
	public void SeasonIsMadeThenLoadedAndShown()
	{
		Game.Fresh();
		Game.Start();
		Transform season = Game.Season();
		Assert.Equal("ROOKIE", Game.Text(season, "Level"));
		Assert.Equal("0", Game.Text(season, "Ranking/19/Points"));
		Assert.Equal("KITZBUEHEL", Game.Text(season, "TrackName"));
		Assert.Equal("flag_austria", season.FindChild("TrackFlag").GetComponent<UISprite>().spriteName);
		RunTimeData.Instance.NextRaceTimes = Times(PlayerFirst());
		ResultArray.incrementRanking();

		Game.Restart();
		season = Game.Season();
		// Row 00 is the top of the standings. After one win, the player leads with 100 points and
		// rival 0 (Anton) is next.
		Assert.Equal("#1", Game.Text(season, "Ranking/00/Position"));
		Assert.Equal("You", Game.Text(season, "Ranking/00/Name"));
		Assert.Equal("100", Game.Text(season, "Ranking/00/Points"));
		Assert.Equal("Anton", Game.Text(season, "Ranking/01/Name"));
		Assert.Equal("WENGEN", Game.Text(season, "TrackName"));
		Assert.Equal("flag_switzerland", season.FindChild("TrackFlag").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void PointsGoToTheStandingsByPlace()
	{
		Game.Fresh();
		Game.Start();
		Game.Season();
		RunTimeData.Instance.NextRaceTimes = Times(PlayerFirst());
		ResultArray.incrementRanking();
		// In the second race, the player is 11th and rivals 0 to 9 take the first ten places. That
		// gives rival 0 80 + 100 = 180, rival 9 0 + 26 = 26, and the player 100 + 0.
		RunTimeData.Instance.NextRaceTimes = Times(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 19, 10, 11, 12, 13, 14, 15, 16, 17, 18);
		ResultArray.incrementRanking();
		int[] points = new int[20];
		foreach (KeyValuePair<int, int> p in SeasonData.Instance.Ranking)
			points[p.Key] = p.Value;
		Assert.Equal(new[] { 180, 140, 110, 95, 85, 76, 68, 61, 55, 26, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100 }, points);
		Assert.Equal(2, SeasonData.Instance.CurrentTrack);
		Assert.Equal(0, SeasonData.Instance.Ranking[0].Key);
	}

	[Fact]
	public void ClearedSeasonGoesToResult()
	{
		Game.Fresh();
		Game.Start();
		Game.Season();
		// Scoring the race at track index 11 marks the season as cleared. Both Next and a fresh
		// season load then go to the Result level.
		SeasonData.Instance.CurrentTrack = 11;
		RunTimeData.Instance.NextRaceTimes = Times(PlayerFirst());
		ResultArray.incrementRanking();
		Assert.True(SeasonData.Instance.SeasonClear);
		Game.Click(Levels.Obj("Next").AddComponent<NextButton>());
		Host.Frame();
		Assert.Equal("Result", Application.loadedLevelName);

		Game.Restart();
		Game.Season();
		Host.Frame();
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void ReviewPromptAfterTwoTracksGivesTokensAndCloses()
	{
		Game.Fresh();
		Game.Start();
		PlayGameServices.authenticate();
		// Two finished tracks open the review popup when the season screen loads, and TrackDone is
		// reset to 0.
		RunTimeData.Instance.TrackDone = 2;
		Transform popup = Game.Season().FindChild("Ranking/Popup(Clone)");
		Assert.Equal(0, RunTimeData.Instance.TrackDone);
		Game.Click(popup.FindChild("Panel/Yes"));
		Host.Frame();
		Assert.True(popup == null);
		// Answering Yes adds 3 tokens (3 to 6), opens the store page and unlocks the reviewer
		// achievement. After that the prompt no longer appears.
		Assert.Equal(6, RunTimeData.Instance.Token);
		Assert.Equal("market://details?id=com.telritia.skiracing", Application.openedURL);
		Assert.Contains("ach_gamereviewer", PlayGameServices.unlocked);

		RunTimeData.Instance.TrackDone = 2;
		Assert.Null(Game.Season().FindChild("Ranking/Popup(Clone)"));
	}

	[Fact]
	public void AnsweringNoClosesTheReviewPromptAndAsksAgainLater()
	{
		Game.Fresh();
		Game.Start();
		RunTimeData.Instance.TrackDone = 3;
		Transform popup = Game.Season().FindChild("Ranking/Popup(Clone)");
		Game.Click(popup.FindChild("Panel/No"));
		Host.Frame();
		Assert.True(popup == null);
		// Answering No adds no tokens, and the prompt appears again the next time two tracks are
		// done.
		Assert.Equal(3, RunTimeData.Instance.Token);
		RunTimeData.Instance.TrackDone = 2;
		Assert.NotNull(Game.Season().FindChild("Ranking/Popup(Clone)"));
	}

	[Fact]
	public void RaceLaunchMakesTheTimesAndPracticeReturnsToSeason()
	{
		Levels.Track t = Game.Race();
		Assert.Equal("Track0", Application.loadedLevelName);
		Assert.True(RunTimeData.Instance.WasinTrack);
		Assert.Equal(19, RunTimeData.Instance.NextRaceTimes.Count);
		// Launching a race draws 19 rival times, each between 14 and 24.
		Assert.All(RunTimeData.Instance.NextRaceTimes, p => Assert.InRange(p.Value, 14f, 24f));

		t = Game.Race(RunTimeData.eGameMod.PRACTICE);
		Assert.Equal("Track0", Application.loadedLevelName);
		// A practice run ends back on the Season screen with the track index still at 0.
		Levels.Race(t, 1500);
		Assert.Equal("Season", Application.loadedLevelName);
		Assert.Equal(0, SeasonData.Instance.CurrentTrack);
	}

	[Fact]
	public void SeasonRaceResultListsTheTimesGivesPointsAndOneToken()
	{
		Levels.Track t = Game.Race();
		Levels.Race(t);
		Transform board = t.board.transform;
		List<string> names = new List<string>();
		for (int i = 0; i < 20; i++)
			names.Add(Game.Text(board, i + "/Name"));
		int place = names.IndexOf("You");
		// TimingList[2] is the player's finish time. It sits in the sorted times at the player's
		// place, and the list is ordered from fastest.
		Assert.Equal(ResultArray.getTimeInString(t.manager.TimingList[2]), Game.Text(board, place + "/Time"));
		Assert.Equal(RunTimeData.Instance.NextRaceTimes[place].Value, t.manager.TimingList[2]);
		RunTimeData.Instance.NextRaceTimes.ForEach(p => Assert.True(p.Value >= RunTimeData.Instance.NextRaceTimes[0].Value));
		int rank = 0;
		// Points by place are 100, 80, 60, 50, 45, 40, 36, 32, 29, 26 for the top ten, and 0 below
		// that.
		Assert.Equal(place < 10 ? new[] { 100, 80, 60, 50, 45, 40, 36, 32, 29, 26 }[place] : 0, SeasonData.Instance.getPointsForPlayer(19, ref rank));
		Assert.Equal(1, SeasonData.Instance.CurrentTrack);
		Assert.False(RunTimeData.Instance.WasinTrack);
		Assert.Equal(new[] { "race1" }, Chartboost.shown);

		// Two clicks on the Token button give only one token (3 to 4).
		Game.Click(board.FindChild("Token"));
		Game.Click(board.FindChild("Token"));
		Assert.Equal(4, RunTimeData.Instance.Token);
		// OnFinished switches the board from times to season points, and row 0 shows the leader's
		// total.
		board.GetComponent<ResultArray>().OnFinished();
		Assert.Equal("Points", Game.Text(board, "ResultLine/Time"));
		Assert.Equal(SeasonData.Instance.Ranking[0].Value.ToString(), Game.Text(board, "0/Time"));
		Game.Click(board.FindChild("Next"));
		Host.Frame();
		Assert.Equal("Season", Application.loadedLevelName);
	}

	// The Result level: its camera and the podium.
	static SeasonResultLogic Result()
	{
		// Two frames let the podium fill its labels and give the season reward.
		Game.Load("Result");
		Levels.Obj("Camera");
		SeasonResultLogic podium = Levels.Make<SeasonResultLogic>("Podium", null, r =>
		{
			r._first = Levels.Label("First", r.transform);
			r._second = Levels.Label("Second", r.transform);
			r._third = Levels.Label("Third", r.transform);
			r._reward = Levels.Label("Reward", r.transform);
		});
		Host.Frame(2);
		return podium;
	}

	[Fact]
	public void SecondPlaceGetsTheRewardShownAndStaysInItsLeague()
	{
		Game.Fresh();
		Game.Start();
		Game.Season();
		// The player finishes second, which is worth 80 points and a 3-token reward (3 to 6), with
		// no upgrade popup.
		RunTimeData.Instance.NextRaceTimes = Times(0, 19, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18);
		ResultArray.incrementRanking();
		SeasonResultLogic podium = Result();
		Assert.Equal("You\n80 points", podium._second.text);
		Assert.Equal("Reward: 3", podium._reward.text);
		Assert.Equal(6, RunTimeData.Instance.Token);
		Assert.Equal(PlayerProfil.eLevel.AMATEUR, RunTimeData.Instance.Profil.Level);
		Assert.Null(GameObject.Find("PopupUpgrade(Clone)"));
	}

	[Fact]
	public void SeasonEndGivesTheRewardAndMovesTheWinnerUpALeague()
	{
		Game.Fresh();
		Game.Start();
		PlayGameServices.authenticate();
		Game.Season();
		RunTimeData.Instance.NextRaceTimes = Times(PlayerFirst());
		ResultArray.incrementRanking();
		SeasonResultLogic podium = Result();
		Transform camera = GameObject.Find("Camera").transform;
		Assert.Equal("You\n100 points", podium._first.text);
		Assert.Equal("Anton\n80 points", podium._second.text);
		// The winner gets 5 tokens (3 to 8), moves to the PRO level, steps the champion
		// achievement and sees the upgrade popup under the camera.
		Assert.Equal("Reward: 5", podium._reward.text);
		Assert.Equal(8, RunTimeData.Instance.Token);
		Assert.Equal(PlayerProfil.eLevel.PRO, RunTimeData.Instance.Profil.Level);
		Assert.Equal(1, PlayGameServices.steps["ach_champion"]);
		Transform popup = camera.FindChild("PopupUpgrade(Clone)");
		Assert.Equal("Congratulations!\nYou are now in the pro league", Game.Text(popup, "Label"));
		Game.Click(popup.FindChild("Button"));
		Host.Frame();
		Assert.True(popup == null);

		Game.Restart();
		Transform season = Game.Season();
		Assert.Equal("PRO", Game.Text(season, "Level"));
		// After a restart, the PRO season starts over with 0 points on the first track.
		Assert.Equal("0", Game.Text(season, "Ranking/00/Points"));
		Assert.Equal("KITZBUEHEL", Game.Text(season, "TrackName"));
	}
}
