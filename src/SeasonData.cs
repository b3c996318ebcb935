/*
 * Runs a twelve-track season against computer opponents. It holds the opponents' names and random
 * time offsets, the base track times, the level multipliers, and an sSeason with points per player
 * and the current track. Start loads the saved season or creates a new one, and a race left
 * mid-track is scored as a non-finish. GenerateNextRaceTimes fills the shared NextRaceTimes,
 * RaceFinished adds points, advances the track and saves, and ClearTheSeason pays a reward by
 * final position and starts over. The player always has ID 19, and opponents use their index into
 * _IANames.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonData : MonoBehaviour
{
	private const int _totalTrackNumber = 12;
	public string[] _IANames;
	public Vector2[] _IATimeDifference;
	public float[] _trackTimes;
	public float _proTimeFactor;
	public float _championTimeFactor;

	private sSeason _currentSeason;

	public static SeasonData Instance
	{
		get;set;
	}

	public bool SeasonClear
	{
		get;set;
	}

	// Use this for initialization
	void Start ()
	{
		Instance = this;
		_currentSeason = new sSeason ();

		// Both save keys must exist; if either is missing, a fresh season is generated and saved.
		if (ES2.Exists ("ssninfo") && ES2.Exists ("ssnrkg")) {
			loadSeason();
			// If WasinTrack is still set, the last run never reached an end board, so that race is
			// closed out as a non-finish.
			if(RunTimeData.Instance.WasinTrack)
			{
				ForceFinished();
			}
			if (_currentSeason.CurrentTrack >= SeasonData._totalTrackNumber) {
				SeasonClear = true;	
			}
		} else {
			generateSeason ();
		}
	}

	private void loadSeason()
	{
		_currentSeason.load();
	}

	private void saveSeason()
	{
		_currentSeason.save ();
	}

	private void rebuildRanking()
	{
		_currentSeason.rebuildRanking ();
	}

	private void generateSeason()
	{
		_currentSeason.CurrentTrack = 0;
		_currentSeason.Level = RunTimeData.Instance.Profil.Level;
		_currentSeason.initRanking (_IANames);
		saveSeason ();
	}

	public PlayerProfil.eLevel Level
	{
		get{ return _currentSeason.Level;}
	}

	public int CurrentTrack
	{
		get{ return _currentSeason.CurrentTrack; }
		set{_currentSeason.CurrentTrack = value;}
	}

	public List<KeyValuePair<int, int>> Ranking
	{
		get{rebuildRanking (); return _currentSeason.Ranking;}
	}

	public void RaceFinished(List<KeyValuePair<int, int>> results)
	{
		foreach (KeyValuePair<int, int> kvp in results)
		{
			_currentSeason.addPoints(kvp.Key, kvp.Value);
		}

		// The track counter advances before the check; reaching 12 marks the season clear.
		if (++_currentSeason.CurrentTrack >= SeasonData._totalTrackNumber) {
			SeasonClear = true;
		}
		rebuildRanking ();
		saveSeason ();
	}

	/// <summary>
	/// Checks at most the first 20 ranking entries, and each Ranking read re-sorts by points. rank
	/// is written only on a match; 0 points are returned when nothing matches.
	/// </summary>
	public int getPointsForPlayer(int playerID, ref int rank)
	{
		for(int i = 0; i < 20; ++i)
		{
			if(Ranking[i].Key == playerID)
			{
				rank = i + 1;
				return Ranking[i].Value;
			}
		}
		return 0;
	}

	/// <summary>
	/// Generates opponent times and adds the player as ID 19 with float.MaxValue, the slowest
	/// possible time, then updates the ranking through ResultArray.
	/// </summary>
	public void ForceFinished()
	{
		RunTimeData.Instance.WasinTrack = false;

		GenerateNextRaceTimes ();
		
		RunTimeData.Instance.NextRaceTimes.Add (new KeyValuePair<int, float> (19, float.MaxValue));
		ResultArray.incrementRanking (false);
	}

	/// <summary>
	/// Opens the upgrade popup under the Camera object and raises AMATEUR to PRO or PRO to
	/// CHAMPION; CHAMPION gets no popup.
	/// </summary>
	private void UpgradePlayerCategory(){
		if (RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.CHAMPION){
			//do nothing
		}else{
			GameObject game = (GameObject)Instantiate (Resources.Load ("PopupUpgrade"));
			if (RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.AMATEUR) {
				RunTimeData.Instance.Profil.Level = PlayerProfil.eLevel.PRO;
			} else if (RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.PRO) {
				RunTimeData.Instance.Profil.Level = PlayerProfil.eLevel.CHAMPION;
			} 
			game.transform.parent = GameObject.Find ("Camera").transform;
			game.transform.localScale = new Vector3(1,1,1);
		}
	}
	
	/// <summary>
	/// Subtracts each listed player's points, the reverse of the additions in RaceFinished; the
	/// track counter is not rolled back and nothing is saved.
	/// </summary>
	public void RaceRetry(List<KeyValuePair<int, int>> results)
	{
		foreach (KeyValuePair<int, int> kvp in results)
		{
			_currentSeason.removePoints(kvp.Key, kvp.Value);
		}
	}

	/// <summary>
	/// Scales the current track's base time by level, then gives opponent i that time plus a random
	/// offset within _IATimeDifference[i]; e.g. base 60, factor 0.9 and range (1,3) give between 55
	/// and 57. _IATimeDifference needs an entry for every name.
	/// </summary>
	public void GenerateNextRaceTimes()
	{
		float time = _trackTimes[CurrentTrack];  

		if (RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.PRO)  {
			time *= _proTimeFactor;    
		}   else  if (RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.CHAMPION)   {
			time *= _championTimeFactor;    
		}
		// A new list replaces the previous one, so earlier race times are discarded.
		RunTimeData.Instance.NextRaceTimes = new List<KeyValuePair<int, float>> ();
		for (int i = 0; i < _IANames.Length; ++i)
		{
			RunTimeData.Instance.NextRaceTimes.Add(new KeyValuePair<int, float>(i, time + Random.Range(_IATimeDifference[i].x, _IATimeDifference[i].y)));
		}
	}

	/// <summary>
	/// Pays tokens by final position (5, 3, 2, otherwise 1), and first place also upgrades the
	/// level. It then fills the podium labels, showing You for ID 19.
	/// </summary>
	public void ClearTheSeason(UILabel first, UILabel second, UILabel third,UILabel reward)
	{
		rebuildRanking ();
		int position = _currentSeason.getPlayerPosition ();
		switch (position) {
		case 1:
			UpgradePlayerCategory();
			reward.text = "Reward: 5";
			RunTimeData.Instance.Token += 5;
			break;
		case 2:
			reward.text = "Reward: 3";
			RunTimeData.Instance.Token += 3;
			break;
		case 3:
			reward.text = "Reward: 2";
			RunTimeData.Instance.Token += 2;
			break;
		default:
			reward.text = "Reward: 1";
			RunTimeData.Instance.Token += 1;
			break;
		}

		first.text = ((_currentSeason.Ranking [0].Key == 19) ? "You" : _IANames [_currentSeason.Ranking [0].Key]) + "\n" + _currentSeason.Ranking [0].Value.ToString () + " points";
		second.text = ((_currentSeason.Ranking [1].Key == 19) ? "You" : _IANames [_currentSeason.Ranking [1].Key]) + "\n" + _currentSeason.Ranking [1].Value.ToString () + " points";
		third.text = ((_currentSeason.Ranking [2].Key == 19) ? "You" : _IANames [_currentSeason.Ranking [2].Key]) + "\n" + _currentSeason.Ranking [2].Value.ToString () + " points";

		// generateSeason reads the profile level after any upgrade, so the next season starts at
		// the new level.
		generateSeason ();
		saveSeason ();
		SkiAchOverload.seasonFinished ();
	}
	
}
