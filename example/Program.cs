// The start: the host's part for the first level, the Season screen and one season race.
// Usage: example [save folder]
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Must be set before anything saves or loads, as ES2 reads and writes under this path.
		if (args.Length > 0)
			Application.persistentDataPath = args[0];
		Console.WriteLine("Save folder: " + Application.persistentDataPath);

		// The services object is built before Start, so it exists when GoToMainMenu runs.
		Levels.Services();
		Levels.Obj("Start").AddComponent<GoToMainMenu>();
		// One frame lets GoToMainMenu run and ask for a level, and loadedLevelName then shows
		// which one.
		Host.Frame();
		Console.WriteLine("Start-up routes to " + Application.loadedLevelName);
		// The nation screen is built only when start-up routes to it.
		if (Application.loadedLevelName == "NationChoose")
		{
			NationManager nations = Levels.NationChoose();
			Host.Frame();
			Console.WriteLine("Nation: " + RunTimeData.Instance.Profil.Nation + " (" + nations._flag.spriteName + "), outfit " + nations._outfitNumber.text);
		}
		Console.WriteLine("Tokens: " + RunTimeData.Instance.Token);

		// Make sets levelName before the button wakes; the OnClick only asks for the level, and
		// the next frame switches to it.
		Levels.Make<LoadLevelOnClick>("SeasonButton", null, b => b.levelName = "Season").gameObject.SendMessage("OnClick");
		Host.Frame();
		GameObject season = Levels.Season();
		Host.Frame();
		// CurrentTrack counts from 0, so 0 prints as "track 1 of 12".
		Console.WriteLine(Application.loadedLevelName + ": " + season.transform.FindChild("Level").GetComponent<UILabel>().text + " league, track "
			+ (SeasonData.Instance.CurrentTrack + 1) + " of 12, " + season.transform.FindChild("TrackName").GetComponent<UILabel>().text);
		season.transform.FindChild("Race").gameObject.SendMessage("OnClick");
		Host.Frame();
		Console.WriteLine("Race loads " + Application.loadedLevelName);

		Levels.Track track = Levels.BuildTrack();
		// 60 frames to sample the countdown, then 240 more before the race loop takes over.
		Host.Frame(60);
		Console.WriteLine("Countdown: timer " + TimerManager.Instance.ElaspedTime.ToString("0.00") + " s, " + track.root.transform.FindChild("Speed").GetComponent<UILabel>().text);
		Host.Frame(240);
		Console.WriteLine("After the start: timer " + TimerManager.Instance.ElaspedTime.ToString("0.00") + " s, " + track.root.transform.FindChild("Speed").GetComponent<UILabel>().text);
		Levels.Race(track);
		Console.WriteLine("Result board:");
		for (int i = 0; i < 20; i++)
		{
			Transform row = track.board.transform.FindChild(i.ToString());
			Console.WriteLine("  " + (i + 1).ToString().PadLeft(2) + ". " + row.FindChild("Name").GetComponent<UILabel>().text.PadRight(8) + " " + row.FindChild("Time").GetComponent<UILabel>().text);
		}
		// Prints the Ranking entry with key 19 as the points.
		Console.WriteLine("Points: " + SeasonData.Instance.Ranking.Find(p => p.Key == 19).Value + ", next track " + (SeasonData.Instance.CurrentTrack + 1) + " of 12");
		// Clears the host's state at the end of the run.
		Host.Reset();
	}
}
