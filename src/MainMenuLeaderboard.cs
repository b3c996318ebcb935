/*
 * Opens the leaderboard overlay when signed in. Otherwise a click only starts sign-in, so a second
 * click is needed.
 */
using UnityEngine;
using static TelritiaTool;

public class MainMenuLeaderboard : MonoBehaviour
{

    void OnClick()
    {
        if (!LeaderBoardManager.IsSignedIn())
        {
            LeaderBoardManager.Login();
        }
        else
        {
            UIDebug.Log("GO", 10f);
            LeaderBoardManager.ShowOverlay();
        }
    }
}
