// Stand-in for the Google Play games services plug-in: sign-in, leaderboards, achievements and
// cloud data kept in memory. Its events are raised at once.
using System;
using System.Collections.Generic;

public enum GPGLeaderboardTimeScope { AllTime }

public class GPGScore
{
	public string displayName;
	public long value;
	public int rank;
}

public class GPGPlayerInfo
{
	public string name;
}

public static class GPGManager
{
	public static Action<string> authenticationSucceededEvent, authenticationFailedEvent, loadCloudDataForKeyFailedEvent;
	public static Action<List<GPGScore>> loadScoresSucceededEvent;
	public static Action<string, string> loadScoresFailedEvent, submitScoreFailedEvent;
	public static Action<string, object> submitScoreSucceededEvent;
	public static Action<int, string> loadCloudDataForKeySucceededEvent;

	internal static void Reset()
	{
		authenticationSucceededEvent = authenticationFailedEvent = loadCloudDataForKeyFailedEvent = null;
		loadScoresSucceededEvent = null;
		loadScoresFailedEvent = submitScoreFailedEvent = null;
		submitScoreSucceededEvent = null;
		loadCloudDataForKeySucceededEvent = null;
	}
}

public static class PlayGameServices
{
	// The local player's name: a setting the host may change.
	public static string localPlayerName = "Player";
	static bool signedIn;
	// Each board's scores: the lowest time of each player (these boards hold times).
	public static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
	public static readonly HashSet<string> unlocked = new HashSet<string>();
	public static readonly Dictionary<string, int> steps = new Dictionary<string, int>();
	public static readonly Dictionary<int, string> cloud = new Dictionary<int, string>();
	// The last overlay opened: "achievements" or "leaderboards".
	public static string overlay;

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		signedIn = true;
		GPGManager.authenticationSucceededEvent?.Invoke(localPlayerName);
	}

	public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { name = localPlayerName }; }

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { unlocked.Add(achievementId); }

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		// Steps add up without limit and never unlock the achievement here, whereas Google Play
		// unlocks an incremental achievement once its total steps are reached.
		steps.TryGetValue(achievementId, out int done);
		steps[achievementId] = done + numSteps;
	}

	public static void showAchievements() { overlay = "achievements"; }

	public static void showLeaderboards() { overlay = "leaderboards"; }

	public static void submitScore(string leaderboardId, long score)
	{
		if (!boards.TryGetValue(leaderboardId, out Dictionary<string, long> board))
			boards[leaderboardId] = board = new Dictionary<string, long>();
		if (!board.TryGetValue(localPlayerName, out long best) || score < best)
			board[localPlayerName] = score;
		GPGManager.submitScoreSucceededEvent?.Invoke(leaderboardId, score);
	}

	// Raises the loaded event with the board's scores, lowest first, ranked from 1.
	public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
	{
		if (!signedIn)
		{
			GPGManager.loadScoresFailedEvent?.Invoke(leaderboardId, "not signed in");
			return;
		}
		List<GPGScore> scores = new List<GPGScore>();
		if (boards.TryGetValue(leaderboardId, out Dictionary<string, long> board))
			foreach (KeyValuePair<string, long> entry in board)
				scores.Add(new GPGScore { displayName = entry.Key, value = entry.Value });
		// Always sorts lowest first and ignores the time scope, social and personal-window
		// arguments, whereas Google Play orders each board by its configured sort order and uses
		// those arguments to choose the scores.
		scores.Sort((a, b) => a.value.CompareTo(b.value));
		for (int i = 0; i < scores.Count; i++)
			scores[i].rank = i + 1;
		GPGManager.loadScoresSucceededEvent?.Invoke(scores);
	}

	public static string stateDataForKey(int key)
	{
		cloud.TryGetValue(key, out string data);
		return data;
	}

	public static void setStateData(string data, int key) { cloud[key] = data; }

	public static void loadCloudDataForKey(int key, bool useRemoteDataForConflictResolution)
	{
		if (signedIn)
			GPGManager.loadCloudDataForKeySucceededEvent?.Invoke(key, stateDataForKey(key));
		else
			GPGManager.loadCloudDataForKeyFailedEvent?.Invoke("not signed in");
	}

	internal static void Reset()
	{
		GPGManager.Reset();
		localPlayerName = "Player";
		signedIn = false;
		boards.Clear();
		unlocked.Clear();
		steps.Clear();
		cloud.Clear();
		overlay = null;
	}
}
