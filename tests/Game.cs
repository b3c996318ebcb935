using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts runs of the game for the tests: each with its own save folder.
public static class Game
{
	public static void Fresh()
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "skiracing-tests", Guid.NewGuid().ToString());
	}

	// Quits and starts the game again on the same save folder.
	public static void Restart()
	{
		string folder = Application.persistentDataPath;
		Host.Reset();
		Application.persistentDataPath = folder;
		Start();
	}

	// The first level's services, started.
	public static void Start()
	{
		Levels.Services();
		Host.Frame();
	}

	public static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Frame();
	}

	// Writes a prefab into this test's own Resources folder.
	public static void Prefab(string path, params string[] lines)
	{
		Resources.folder = Path.Combine(Application.persistentDataPath, "Resources");
		Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Resources.folder, path)));
		File.WriteAllLines(Path.Combine(Resources.folder, path + ".prefab"), lines);
	}

	public static void Click(Component c) { c.gameObject.SendMessage("OnClick"); }

	public static string Text(Transform t, string path) { return t.FindChild(path).GetComponent<UILabel>().text; }

	// The Season screen, its objects started.
	public static Transform Season()
	{
		Load("Season");
		Transform season = Levels.Season().transform;
		Host.Frame();
		return season;
	}

	// A new game's race on the season's first track, launched from the Season screen (or, for a
	// time trial, as its menu would), past the countdown.
	public static Levels.Track Race(RunTimeData.eGameMod mode = RunTimeData.eGameMod.SEASON, int gates = 3)
	{
		Fresh();
		Start();
		PlayGameServices.authenticate();
		Transform season = Season();
		RunTimeData.Instance.GameMod = mode;
		if (mode == RunTimeData.eGameMod.PLAYONLINE)
			Application.LoadLevel("Track0");
		else
			Click(season.FindChild(mode == RunTimeData.eGameMod.SEASON ? "Race" : "Practice"));
		Host.Frame();
		Levels.Track t = Levels.BuildTrack(gates);
		Host.Frame(200);
		return t;
	}

	public static void Pass(Levels.Track t, int gate) { t.skier.SendMessage("OnTriggerEnter", t.gates[gate]); }
}
