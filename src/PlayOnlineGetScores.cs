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

                    long minutes = score / 100;
                    long seconds = minutes / 60;
                    long ms = score - minutes * 100;
                    PlayOnlineTrackButton pot = transform.FindChild("Button" + (_currentTrackNb + 1).ToString()).FindChild("Go").GetComponent<PlayOnlineTrackButton>();
                    pot.BestTime = score;

                    minutes = minutes - seconds * 60;
                    pot.FormattedString = seconds.ToString() + ":" + (minutes < 10 ? "0" : string.Empty) + minutes.ToString() + ":" + (ms < 10 ? "0" : string.Empty) + ms.ToString();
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

            long score = scoreList[0].score / 100;
            long seconds = score / 60;
            long ms = scoreList[0].score - score * 100;
            PlayOnlineTrackButton pot = transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("Go").GetComponent<PlayOnlineTrackButton>();
            pot.BestTime = scoreList[0].score;

            score = score - seconds * 60;
            pot.FormattedString = seconds.ToString() + ":" + (score < 10 ? "0" : string.Empty) + score.ToString() + ":" + (ms < 10 ? "0" : string.Empty) + ms.ToString();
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

            long score = scoreList[0].score / 100;
            long seconds = score / 60;
            long ms = scoreList[0].score - score * 100;
            score = score - seconds * 60;

            transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("BestPlayer").FindChild("Label").GetComponent<UILabel>().text = scoreList[0].playerID;
            transform.FindChild("Button" + _currentTrackNb.ToString()).FindChild("BestTime").FindChild("Time").GetComponent<UILabel>().text = seconds.ToString() + ":" + (score < 10 ? "0" : string.Empty) + score.ToString() + ":" + (ms < 10 ? "0" : string.Empty) + ms.ToString();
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
