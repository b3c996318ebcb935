/*
 * Posts the player's time-trial result to Facebook when clicked. If already connected, it posts at
 * once. Otherwise it starts a login and sets _wantPost, and Update waits for the connection, asks
 * once for publish permission (remembered under the "fbpub" key), then posts. Each successful path
 * shows _Done and destroys this object.
 */
using UnityEngine;

public class FBPostScore : MonoBehaviour {

	bool _wantPost;

	public GameObject _Done;

	void OnEnable() {
		_Done.SetActive(false);
	}

	void OnClick() {

		if (TelritiaTool.FBManager.IsConnected()) {
			PostScore ();
			_Done.SetActive(true);
			Destroy(gameObject);
		} else {
			TelritiaTool.FBManager.Login(new string[] {"basic_info","email"});
			_wantPost = true;
		}
	}

	void Update() {
		if (_wantPost && TelritiaTool.FBManager.IsConnected ()) {
			if (!ES2.Exists("fbpub")) {
				ES2.Save(true, "fbpub");
				FacebookCombo.reauthorizeWithPublishPermissions(new string[] {"publish_actions"}, FacebookSessionDefaultAudience.FRIENDS);
			}

			PostScore ();
			_Done.SetActive(true);
			Destroy(gameObject);
			_wantPost = false;
		}
	}

	void PostScore() {
		// The formatted time is read from the TimeTrialArray on the parent, so this object must
		// sit under it.
		string score = transform.parent.GetComponent<TimeTrialArray>().PlayerTimeInString;

		TelritiaTool.FBManager.PostMsg ("I just did " + score + " on " + RunTimeData.Instance.TrackNames[RunTimeData.Instance.CurrentTrackNumber] + " in Top Ski Racing 2014! Can you do better?",
		                              "https://play.google.com/store/apps/details?id=com.example.skiracing", "https://play.google.com/store/apps/details?id=com.example.skiracing");
	}
}
