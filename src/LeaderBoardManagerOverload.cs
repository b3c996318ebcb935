/*
 * Static wrapper around the leaderboard service. loadScores registers scoresLoaded as the callback
 * and starts a load. The callback sets LOADED with the list, or FAIL on null, and callers poll
 * LoadState. Reading Scores resets the state to NOT_LOADED, so a poll sees LOADED once per load.
 */
using UnityEngine;

public static class LeaderboardManagerOverload {

	public enum eScoreStates {NOT_LOADED = 0, LOADED = 1, FAIL = 2};

	static System.Collections.Generic.List<TelritiaScore> _scores;
	static eScoreStates _loadState = eScoreStates.NOT_LOADED;

	public static eScoreStates LoadState { get { return _loadState; } }
	public static System.Collections.Generic.List<TelritiaScore> Scores { get { _loadState = eScoreStates.NOT_LOADED; return _scores; } }

	public static void loadScores(string leaderboardID) {

		TelritiaTool.LeaderBoardManager.retrieveScoresCallBack = scoresLoaded;
		TelritiaTool.LeaderBoardManager.LoadScores (leaderboardID);
	}

	public static void submitTime(float score, string leaderboardID) {
		// Times are kept in hundredths: 83.456 s becomes 8345.6, and the long cast submits it as
		// 8345.
		score = score*100.0f;

		if (TelritiaTool.LeaderBoardManager.IsSignedIn ()) {
			TelritiaTool.LeaderBoardManager.SubmitScore (leaderboardID, (long)score);
		} else {
			// When signed out, the time is stored locally per scene, but only if it beats the
			// current best or no local time exists yet.
			if(RunTimeData.Instance.CurrentBestScore > score || !ES2.Exists("time" + Application.loadedLevelName))
				ES2.Save((long)score, "time" + Application.loadedLevelName);
				
		}
	}

	static void scoresLoaded(System.Collections.Generic.List<TelritiaScore> scores) {
		
		if (scores == null) {
			_loadState = eScoreStates.FAIL;
		} else {
			_loadState = eScoreStates.LOADED;
			_scores = scores;
			foreach (TelritiaScore score in scores)
				UIDebug.Log (score.rank.ToString (), 10f);
		}
	}
}
