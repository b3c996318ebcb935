/*
 * Sets this sprite to the flag of the current season track's nation when the scene starts.
 */
using UnityEngine;

public class SeasonInitTrackFlag : MonoBehaviour {

	// Use this for initialization
	void Start () {

        transform.GetComponent<UISprite>().spriteName = NationManager.getSpriteNameForNation(RunTimeData.Instance.TrackNations[SeasonData.Instance.CurrentTrack]);
	}
}
