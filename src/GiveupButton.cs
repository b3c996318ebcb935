/*
 * Abandons the race and resumes the skier first. Season mode forces the race finished and returns
 * to the season scene, practice also returns there, and other modes go to the online scene.
 */
using UnityEngine;

public class GiveupButton : MonoBehaviour {

	void OnClick () {
		SkierController.Instance.Resume ();
		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON) {
			SeasonData.Instance.ForceFinished ();
			Application.LoadLevel ("Season");
		} else if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PRACTICE) {
			Application.LoadLevel ("Season");
		} else {
			Application.LoadLevel ("PlayOnline");
		}
	}
}
