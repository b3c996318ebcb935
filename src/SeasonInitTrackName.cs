/*
 * Shows the current season track name in upper case in this label.
 */
using UnityEngine;

public class SeasonInitTrackName : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.GetComponent<UILabel>().text = RunTimeData.Instance.TrackNames[SeasonData.Instance.CurrentTrack].ToUpper();
	}
}
