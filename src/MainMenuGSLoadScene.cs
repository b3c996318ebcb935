/*
 * Button that loads _sceneName when the player is signed in to the leaderboard service. With
 * _canByPass, the first click attempts login and loads the scene in the callback whatever the
 * result; a later click loads the scene directly. Without it, a signed-out click only starts
 * login.
 */
using UnityEngine;
using static TelritiaTool;

public class MainMenuGSLoadScene : MonoBehaviour {

    public string _sceneName;

    public bool _canByPass;

    bool _press = false;

    /// <summary>
    /// The success flag is ignored; the scene loads either way.
    /// </summary>
    void OnLogin(bool success)
    {
        Application.LoadLevel(_sceneName);
    }

    void OnClick()
    {
        if (LeaderBoardManager.IsSignedIn())
        {
            Application.LoadLevel(_sceneName);
        }else if (_canByPass){
            if(!_press)
                LeaderBoardManager.Login(OnLogin);
            else
                Application.LoadLevel(_sceneName);
        }else
        {
            LeaderBoardManager.Login();
        }

        // The flag is set after every click, so any click after the first takes the bypass path.
        _press = true;
    }
}
