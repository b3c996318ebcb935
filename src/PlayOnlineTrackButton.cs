/*
 * Track button that copies its track number, leaderboard ID and best time into the shared runtime
 * data, switches to online mode, then loads the scene named Track followed by the number.
 */
using UnityEngine;

public class PlayOnlineTrackButton : MonoBehaviour {
    public UILabel _timeToBeatLabel;
    public UILabel _rankLabel;
    public int _trackNumber;

    public float BestTime { set { _bestTime = value; } }
    public string LeaderboardID { get; set; }
    public string FormattedString { set { _timeToBeatLabel.text = value; } }
    public string FormattedRank { set { _rankLabel.text = value; } }

    /// <summary>
    /// Stays -1 when no best time is set, and that -1 is what gets passed on.
    /// </summary>
    private float _bestTime = -1;
	
	void OnClick()
    {
        RunTimeData.Instance.CurrentTrackNumber = _trackNumber;
        RunTimeData.Instance.CurrentLeaderboard = LeaderboardID;
        RunTimeData.Instance.GameMod = RunTimeData.eGameMod.PLAYONLINE;
        RunTimeData.Instance.CurrentBestScore = _bestTime;
        Application.LoadLevel("Track" + _trackNumber);
    }
}
