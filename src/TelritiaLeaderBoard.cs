/*
 * Leaderboard service over Play Game Services. Start subscribes to score load and submit events
 * and marks the manager available; LoadScores and LoadMyScores clear isAvailable until a reply
 * arrives, which converts the results to TelritiaScore entries and passes them to
 * retrieveScoresCallBack, narrowed to the local player when requested. Login with a handler
 * reports the outcome of one authentication attempt.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TelritiaScore
{
	public string playerID;
	public long score;
	public int rank;
}

public class TelritiaLeaderBoardManager
{
	/// <summary>
	/// Must be assigned before a score load replies; it gets null on failure and an empty list when
	/// the player's own score is not found.
	/// </summary>
	public Action<List<TelritiaScore>> retrieveScoresCallBack;
	private Action<bool> loginHandle;
	private bool _myscore;
	
	public TelritiaLeaderBoardManager()
	{
	}

	public bool isAvailable
	{
		get;
		set;
	}
	
	public void Start()
	{
		GPGManager.loadScoresSucceededEvent += retrieveScores;
		GPGManager.loadScoresFailedEvent += failRetrieveScores;

		GPGManager.submitScoreFailedEvent += failSubmit;
		GPGManager.submitScoreSucceededEvent += succeedSubmit;

		isAvailable = true;
	}

	private void failSubmit (string obj, string msg)
	{
	}

	private void succeedSubmit (string msg, object obj)
	{
	}

	private void OnLoginSuccess(string msg)
	{
		// Calls the handle first, then unsubscribes both events so that only this attempt is
		// reported.
		loginHandle(true);
		GPGManager.authenticationFailedEvent -= OnLoginFailed;
		GPGManager.authenticationSucceededEvent -= OnLoginSuccess;
		loginHandle = null;
	}
	
	private void OnLoginFailed(string msg)
	{
		loginHandle(false);
		GPGManager.authenticationFailedEvent -= OnLoginFailed;
		GPGManager.authenticationSucceededEvent -= OnLoginSuccess;
		loginHandle = null;
	}

	public bool IsSignedIn()
	{
		return PlayGameServices.isSignedIn();
	}

	public void Login(Action<bool> handle)
	{	
		loginHandle = handle;
		// Removing before adding keeps a repeated Login from subscribing the handlers twice; the
		// new handle replaces any pending one.
		GPGManager.authenticationSucceededEvent -= OnLoginSuccess;
		GPGManager.authenticationFailedEvent -= OnLoginFailed;
		GPGManager.authenticationSucceededEvent += OnLoginSuccess;
		GPGManager.authenticationFailedEvent += OnLoginFailed;
		Login();
	}

	public void Login()
	{
		PlayGameServices.authenticate();
	}

	public void SubmitScore(string leaderboardID, long score)
	{
		// Scores submitted while signed out are dropped.
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.submitScore(leaderboardID, score);
		}
	}

	public void LoadScores(string leaderboardID)
	{
		_myscore = false;
		isAvailable = false;
		PlayGameServices.loadScoresForLeaderboard(leaderboardID, GPGLeaderboardTimeScope.AllTime, false, false);
	}

	public void LoadMyScores(string leaderboardID)
	{
		_myscore = true;
		isAvailable = false;
		PlayGameServices.loadScoresForLeaderboard(leaderboardID, GPGLeaderboardTimeScope.AllTime, false, true);
	}
	
	private void retrieveScores(List<GPGScore> scores)
	{
		List<TelritiaScore> res = new List<TelritiaScore>();
		foreach(GPGScore score in scores)
		{
			TelritiaScore s = new TelritiaScore();
			s.playerID = score.displayName;
			s.score = (long) score.value;
			s.rank = (int) score.rank;
			res.Add(s);
		}
		isAvailable = true;

		// For LoadMyScores, the list shrinks to the local player's entry, or is empty if no
		// display name matches.
		if(_myscore)
		{
			List<TelritiaScore> result = new List<TelritiaScore>();
			TelritiaScore a = extractPlayerScore(res);
			if(a != null)
			{
				result.Add(a);
			}
			retrieveScoresCallBack(result);
		}
		else
		{
			retrieveScoresCallBack(res);
		}
	}

	private void failRetrieveScores(string obj, string msg)
	{
		isAvailable = true;
		retrieveScoresCallBack(null);
	}

	public void ShowOverlay()
	{
		PlayGameServices.showLeaderboards();
	}

	private TelritiaScore extractPlayerScore(List<TelritiaScore> scoreList)
	{
		if(scoreList != null)
		{
			foreach(TelritiaScore s in scoreList)
			{
				// Matches by display name, so the first entry with the local player's name is
				// taken.
				if(s.playerID == PlayGameServices.getLocalPlayerInfo().name)
				{
					return s;	
				}
			}
		}
		return null;
	}
}
