/*
 * Toggle button for a Facebook session. Start subscribes to FBManager.infoRdy and sets the label
 * from the current state. OnClick only requests login or logout, and Update polls the connection
 * to react to the result. On the first connect while no "fbpub" key is saved, it stores the key
 * and asks for publish permission once; logout deletes the key, so the next connect asks again.
 * When user info is ready and an email is present, the email is posted to a fixed web endpoint by
 * a coroutine.
 */
using UnityEngine;
using System.Collections;
using static TelritiaTool;

public class MainMenuFacebookConnect : MonoBehaviour {

    /// <summary>
    /// The flag is static and shared by every instance and across scene loads; Update compares it
    /// with the live connection to detect changes.
    /// </summary>
    private static  bool _connect = false;
 
        
    // Use this for initialization
    void Start () {
        FBManager.infoRdy += rdyToUpload;
        if (FBManager.IsConnected())
        {
            _connect = true;
            transform.FindChild("Label").GetComponent<UILabel>().text = "Logout";
        }
	}

    void OnDestroy()
    {
        // Unsubscribing stops the static event from calling this method on a destroyed object.
        FBManager.infoRdy -= rdyToUpload;
    }

    void OnClick()
    {
        if (_connect){
            FBManager.Logout();
            if (ES2.Exists("fbpub"))
            {
                ES2.Delete("fbpub");
            }
        }
        else
            FBManager.Login(new string[] { "basic_info","email"});
    }

    void Update()
    {
        // When polling first sees a connection it runs the connect path; when it sees a lost
        // connection it restores the login label.
        if (!_connect && FBManager.IsConnected())
            connected();
        else if (_connect && !FBManager.IsConnected()){
            _connect = false;
            transform.FindChild("Label").GetComponent<UILabel>().text = "Facebook Connect";
        }
    }

    private void connected()
    {
        SkiAchOverload.facebook();
        RunTimeData.Instance.DidFBConnect = true;
        transform.FindChild("Label").GetComponent<UILabel>().text = "Logout";
        _connect = true;
        // The saved key makes the publish request happen once until logout removes the key.
        if (!ES2.Exists("fbpub"))
        {
            ES2.Save(true, "fbpub");
            FacebookCombo.reauthorizeWithPublishPermissions(new string[]{"publish_actions"}, 
            	FacebookSessionDefaultAudience.EVERYONE);
        }

    }

    private void rdyToUpload()
    {
        if (FBManager.UserEmail != string.Empty)
        {
            // The coroutine is started by its string name, so the name must match uploadEmail
            // exactly.
            StartCoroutine("uploadEmail", FBManager.UserEmail);
        }
    }
    

    /// <summary>
    /// Posts one "email" form field and waits for the request to finish; the response is not read.
    /// </summary>
    IEnumerator uploadEmail(string email)
    {
        WWWForm myform = new WWWForm();
        myform.AddField("email", email);
        WWW netPage = new WWW("https://203.0.113.10/main/fbmail", myform);
        yield return netPage;
    }

}
