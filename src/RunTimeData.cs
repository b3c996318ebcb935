/*
 * Scene-surviving singleton holding session state and settings for the game. Awake publishes
 * Instance, builds the PlayerProfil and reads the saved flags and token count straight into
 * backing fields; each setter of a persisted value writes it to ES2 at once. The profile is
 * written back when this object is destroyed, when the application pauses and when it quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class RunTimeData : MonoBehaviour 
{
	public enum eGameMod
	{
		SEASON,
		PRACTICE,
		PLAYONLINE
	}

	public static RunTimeData Instance{get; set;}
	public PlayerProfil Profil
	{get;set;}
	public eGameMod GameMod{get;set;}
	private bool _gyro;
	private int _aht = 6;
	public bool Gyro
	{
		get{return _gyro;}
		set{
			_gyro = value;
			ES2.Save(_gyro, "gyro");
		}
	}
	public List<KeyValuePair<int, float>> NextRaceTimes
	{
		get;
		set;
	}
	private int _tokens = 3;
	public int Token
	{
		get{
			// If _tokens changed without going through the setter, the pair disagree and _tokens
			// is reset to half of _aht: with _aht 10 and _tokens 9, the getter returns 5.
			if(_tokens * 2 != _aht)
			{
				_tokens = _aht / 2;
			}
			return _tokens;}
		set{
			_tokens = value;
			_aht = _tokens * 2;
			ES2.Save(_tokens, "tks");
		}
	}
	private bool _didFbConnect;
	public bool DidFBConnect
	{
		get{return _didFbConnect;}
		set{
			_didFbConnect = value;
			ES2.Save(_didFbConnect, "fbc");
		}
	}
	public int CurrentTrackNumber{get; set;}
	public string CurrentLeaderboard{get; set;}
	public float CurrentBestScore{get; set;}
	public string NextScene{get; set;}
	private bool _wasInTrack;
	public bool WasinTrack
	{
		get{return _wasInTrack;}
		set{_wasInTrack = value;
			ES2.Save(_wasInTrack, "wit");
		}
	}
	private bool _thirdPerson;
	public bool ThirdPerson{
		get{return _thirdPerson;}
		set{_thirdPerson = value;
			ES2.Save(_thirdPerson, "TPS");
		}
	}
	private bool _didReview;
	public bool DidReview
	{
		get{return _didReview;}
		set{
			_didReview = value;
			ES2.Save(_didReview, "review");
		}
	}
	public int TrackDone{get; set;}
	public string[] TrackNames;
	public PlayerProfil.eNation[] TrackNations;

	void Awake()
	{
		DontDestroyOnLoad(this);
		Instance = this;
		Profil = new PlayerProfil();
		loadSaves();
	}

	private void loadSaves()
	{
		if(ES2.Exists("fbc"))
		{
			_didFbConnect = ES2.Load<bool>("fbc");
		}
		if(ES2.Exists("tks"))
		{
			_tokens = ES2.Load<int>("tks");
			_aht = _tokens * 2;
		}
		// Defaults when nothing is saved: gyro and third person on, the in-track and review flags
		// off; tokens stay at 3.
		_wasInTrack = ES2.Exists("wit") ? ES2.Load<bool>("wit") : false;
		_gyro = ES2.Exists("gyro") ? ES2.Load<bool>("gyro") : true;
		_thirdPerson = ES2.Exists("TPS") ? ES2.Load<bool>("TPS") : true;
		_didReview = ES2.Exists("review") ? ES2.Load<bool>("review") : false;
	}
	
	void Update () 
	{
		// On Android the Escape key, which Unity maps to the back button, quits the app.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) 
		{
			Application.Quit();
			return;
		}
	}

	void OnDestroy()
	{
		Profil.Destroy();
	}

	void OnApplicationPause()
	{
		Profil.Destroy();
	}

	void OnApplicationQuit()
	{
		Profil.Destroy();
	}
}
