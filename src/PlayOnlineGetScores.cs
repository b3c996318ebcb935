using UnityEngine;
using System.Collections.Generic;

public class PlayOnlineGetScores : MonoBehaviour {
    public List<string> _trackLBListAndroid;
    public List<string> _trackLBListIOS;
    public List<string> _trackLBListAmazon;

    private int _currentTrackNb = 0;

	// Use this for initialization
	void Start () {
        int trackNb = 1;
        TelritiaTool.LeaderBoardManager.retrieveScoresCallBack = scoreHandleCallBack;
        if (getLeaderBoardByPlateform().Count > 0)
        {
            foreach (string lb in getLeaderBoardByPlateform())
            {
                transform.FindChild("Button" + trackNb.ToString()).FindChild("Go").GetComponent<PlayOnlineTrackButton>().LeaderboardID = lb;
                ++trackNb;
            }
            loadScores();
        }

        if (RunTimeData.Instance.TrackDone >= 2)
        {
            RunTimeData.Instance.TrackDone = 0;
			if (!RunTimeData.Instance.DidReview) {
				GameObject popup = (GameObject)Instantiate(Resources.Load("Popup"));
            	popup.transform.parent = transform.root.GetChild(0);
            	popup.transform.localScale = new Vector3(1f, 1f, 1f);
			}
        }
	}

    private void loadScores()
    {
        if (TelritiaTool.LeaderBoardManager.IsSignedIn())
        {
            TelritiaTool.LeaderBoardManager.LoadMyScores(getLeaderBoardByPlateform()[_currentTrackNb]);
        }
        else
        {
            while (_currentTrackNb < getLeaderBoardByPlateform().Count)
            {

                if (ES2.Exists("timeTrack" + _currentTrackNb.ToString()))
                {
                    long score = ES2.Load<long>("timeTrack" + _currentTrackNb.ToString());

                    long seconds = score / 100;
                    long minutes = seconds / 60;
                    long centi = score - seconds * 100;
                    PlayOnlineTrackButton pot = transform.FindChild("Button" + (_currentTrackNb + 1).ToString()).FindChild("Go").GetComponent<PlayOnlineTrackButton>();
                    pot.BestTime = score;

                    seconds = seconds - minutes * 60;
                    pot.FormattedString = minutes.ToString() + ":" + (seconds < 10 ? "0" : string.Empty) + seconds.ToString() + ":" + (centi < 10 ? "0" : string.Empty) + centi.ToString();
                }
                ++_currentTrackNb;
            }
        }
    }

    private void scoreHandleCallBack(List<TelritiaScore> scoreList)
    {
        ++_currentTrackNb;
        if (scoreList != null && scoreList.Count > 0)
        {

            long seconds = scoreList[0].score / 100;
            long minutes = seconds / 60;
            long centi = scoreList[0].score - seconds * 100;
            PlayOnlineTrackButton pot = transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("Go").GetComponent<PlayOnlineTrackButton>();
            pot.BestTime = scoreList[0].score;

            seconds = seconds - minutes * 60;
            pot.FormattedString = minutes.ToString() + ":" + (seconds < 10 ? "0" : string.Empty) + seconds.ToString() + ":" + (centi < 10 ? "0" : string.Empty) + centi.ToString();
            pot.FormattedRank = "#" + scoreList[0].rank.ToString();
        }
        if (_currentTrackNb < getLeaderBoardByPlateform().Count)
        {
            TelritiaTool.LeaderBoardManager.LoadMyScores(getLeaderBoardByPlateform()[_currentTrackNb]);
        }
        else
        {
            _currentTrackNb = 0;
            TelritiaTool.LeaderBoardManager.retrieveScoresCallBack = worldScoreHandleCallBack;
            TelritiaTool.LeaderBoardManager.LoadScores(getLeaderBoardByPlateform()[_currentTrackNb]);
        }
    }

    private void worldScoreHandleCallBack(List<TelritiaScore> scoreList)
    {
        ++_currentTrackNb;
        if (scoreList != null && scoreList.Count > 0)
        {

            long seconds = scoreList[0].score / 100;
            long minutes = seconds / 60;
            long centi = scoreList[0].score - seconds * 100;
            seconds = seconds - minutes * 60;

            transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("BestPlayer").FindChild("Label").GetComponent<UILabel>().text = scoreList[0].playerID;
            transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("BestTime").FindChild("Time").GetComponent<UILabel>().text = minutes.ToString() + ":" + (seconds < 10 ? "0" : string.Empty) + seconds.ToString() + ":" + (centi < 10 ? "0" : string.Empty) + centi.ToString();
        }
        if (_currentTrackNb < getLeaderBoardByPlateform().Count)
        {
            TelritiaTool.LeaderBoardManager.LoadScores(getLeaderBoardByPlateform()[_currentTrackNb]);
        }
    }

    private List<string> getLeaderBoardByPlateform()
    {
#if UNITY_ANDROID
        return _trackLBListAndroid;
#elif UNITY_IPHONE
        return _trackLBListIOS;
#else
        return _trackLBListAmazon;
#endif
    }
}
