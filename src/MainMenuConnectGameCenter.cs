/*
 * Tries a leaderboard sign-in when this object starts, if the player is not signed in yet.
 */
using UnityEngine;
using static TelritiaTool;

public class MainMenuConnectGameCenter : MonoBehaviour
{
    /// <summary>
    /// The flag is static, so it outlives scene reloads and the login is attempted at most once per
    /// run.
    /// </summary>
    private static bool _done;
	// Use this for initialization
	void Start () {
        if (!_done && !LeaderBoardManager.IsSignedIn())
        {
            LeaderBoardManager.Login();
            _done = true;
        }
	}
	

}
