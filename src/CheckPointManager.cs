/*
 * Tracks the skier through numbered gates and records the timer's elapsed time at each gate passed
 * in order. Gates register from their own Start, which relies on Instance being set here in Awake.
 * checkThePoint decides, per game mode, whether a gate is accepted, skipped or ends the run. To
 * end a run it schedules arrivalDelayed or crashDelayed two seconds later, and these show the
 * matching end board. Awake also loads any saved split list for the current track, so online runs
 * can show a difference at each gate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CheckPointManager : MonoBehaviour
{
	public string _iOSLeaderboard;
	public string _androidLeaderboard;
	public string _amazonLeaderboard;
	public GameObject _endGameBoard;
	public GameObject _endGamePO;

	private string _leaderboardID;

	/// <summary>
	/// Number of the next expected gate; it starts at 0 and equals the count of gates accepted so
	/// far.
	/// </summary>
	private int _nextCP;
	private List<CheckPoint> _cpList;
	private List<float> _timingList;
	/// <summary>
	/// True only when saved splits exist for the current track; _bestScore stays unset otherwise.
	/// </summary>
	private bool _previousSave;
	private List<float> _bestScore;

	private static CheckPointManager _instance;


	public bool PreviousSave
	{
		get
		{
			return _previousSave;
		}
	}

	public List<float> BestScore
	{
		get
		{
			return _bestScore;
		}
		set
		{
			_bestScore = value;
		}
	}

	public static CheckPointManager Instance
	{
		get{ return _instance;}
	}

	public List<float> TimingList
	{
		get{ return _timingList;}
	}


	// Use this for initialization
	void Awake ()
	{
		_instance = this;
		_timingList = new List<float> ();

		if (ES2.Exists ("BestTime" + RunTimeData.Instance.CurrentTrackNumber.ToString ())) {
			_previousSave = true;
			_bestScore = ES2.LoadList<float> ("BestTime" + RunTimeData.Instance.CurrentTrackNumber.ToString());
		}

		_endGameBoard.SetActive (false);
		_endGamePO.SetActive (false);
	}

	/// <summary>
	/// Truncates seconds to whole milliseconds, then scales by 10000; e.g. 1.2345f gives 1234 ms
	/// and 12340000.
	/// </summary>
	long convertToMillisecond(float time)
	{
		int millisecond = (int)(time * 1000.0f);
		return millisecond * 10000L;
	}

	/// <summary>
	/// Linear scan for the smallest value in NextRaceTimes; the list needs at least one entry,
	/// since index 0 is read first.
	/// </summary>
	float getBestTime()
	{
		float bestTime = RunTimeData.Instance.NextRaceTimes [0].Value;
		for (int i = 1; i < RunTimeData.Instance.NextRaceTimes.Count; ++i)
		{
			if(RunTimeData.Instance.NextRaceTimes[i].Value < bestTime)
			{
				bestTime = RunTimeData.Instance.NextRaceTimes[i].Value;
			}
		}
		return bestTime;
	}

	public void addCheckPoint(CheckPoint cp)
	{
		if (_cpList == null) {
						_cpList = new List<CheckPoint> ();
				}
		_cpList.Add (cp);
	}

	public bool checkThePoint(CheckPoint cp)
	{
		// A gate matching the expected number is accepted, and its elapsed time is appended, so
		// _timingList[k] is the split at gate k.
		if (cp._number == _nextCP) {
						_nextCP++;
						_timingList.Add (TimerManager.Instance.ElaspedTime);
						
						// In season mode the comparison is the gate's base time plus a random
						// offset in _timeInterval, times the level factor; e.g. _time 10 rolling
						// offset 1 with factor 0.9 gives 9.9. Online with a save, it compares
						// against the saved split at the same index.
						if(RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON && cp._timeDisplay) CheckPointTimeUI.Instance.displayTime(_timingList[_timingList.Count - 1],(cp._time + UnityEngine.Random.Range(cp._timeInterval.x, cp._timeInterval.y))*getLevelFactor());
						else if(_previousSave && RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PLAYONLINE) CheckPointTimeUI.Instance.displayTime(_timingList[_timingList.Count - 1],_bestScore[_timingList.Count - 1]);

						// Passing the last registered gate in order finishes the run.
						if(_nextCP == _cpList.Count)
						{
							RunTimeData.Instance.TrackDone++;
							base.Invoke("arrivalDelayed", 2.0f);
							return true;
						}
				}
		else
		{
			// Out of order, hitting the last gate still ends the run: as an arrival in practice
			// and as a crash in every other mode.
			if(cp._number == (_cpList.Count-1))
			{
				if(RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PRACTICE)
				{
					base.Invoke("arrivalDelayed",2.0f);
				}
				else{
					base.Invoke ("crashDelayed", 2.0f);

				}
				return true;
			}
			else if(RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON)
			{
				// Season mode resynchronizes on the gate just hit, skipping the missed ones, and
				// re-enters to accept it; the recursion runs once because the numbers now match.
				_nextCP = cp._number;
				return checkThePoint(cp);
			}
			else
			{
				// Other modes report a missed gate and leave _nextCP unchanged, so the skipped
				// gate is still expected.
				SkierController.Instance.missedDoor();
				return false;
			}
		}
		// Reached after an accepted gate that is not the last.
		return false;
	}

	/// <summary>
	/// Multiplier for reference times; levels other than PRO and CHAMPION use 1.
	/// </summary>
	float getLevelFactor()
	{
		switch (RunTimeData.Instance.Profil.Level) {
		case PlayerProfil.eLevel.PRO:
			return SeasonData.Instance._proTimeFactor;
		case PlayerProfil.eLevel.CHAMPION:
			return SeasonData.Instance._championTimeFactor;
		default:
			return 1;
		}
	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the scheduled call; the last split
	/// serves as the run time.
	/// </summary>
	private void arrivalDelayed()
	{
		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON) {
			RunTimeData.Instance.WasinTrack = false;
			CheckPointTimeUI.Instance.displayTime(_timingList[_timingList.Count - 1],getBestTime());
			_endGameBoard.SetActive(true);
			_endGameBoard.GetComponent<ResultArray>().init(_timingList[_timingList.Count - 1]);
			ResultArray.incrementRanking(false);
		} 
		else if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PRACTICE) {
			Application.LoadLevel("Season");
		}   else {
			LeaderboardManagerOverload.submitTime(_timingList[_timingList.Count - 1], RunTimeData.Instance.CurrentLeaderboard);
			_endGamePO.SetActive(true);
			_endGamePO.GetComponent<TimeTrialArray>().init(_timingList[_timingList.Count - 1]);
		}
	}
	
	public void crash()
	{
		base.Invoke ("crashDelayed", 1.0f);
	}
	
	/// <summary>
	/// Posts float.MaxValue, the largest float, as the run time of a crashed run.
	/// </summary>
	public void crashDelayed()
	{
		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON) {
						RunTimeData.Instance.WasinTrack = false;
						_endGameBoard.SetActive (true);
						_endGameBoard.GetComponent<ResultArray>().init(float.MaxValue);
						ResultArray.incrementRanking(false);
				} else {
						_endGamePO.SetActive (true);
						_endGamePO.GetComponent<TimeTrialArray>().init(float.MaxValue);
				}
	}
	
	/// <summary>
	/// Loads the Season scene 1.5 seconds later through a name-based Invoke.
	/// </summary>
	public void invokeLoadScene()
	{
		Invoke ("invokedScene", 1.5f);
	}
	
	private void invokedScene()
	{
		Application.LoadLevel ("Season");
	}
}
