/*
 * On click, switches to practice mode and loads the current season track's scene, logging each
 * step.
 */
using UnityEngine;

public class SeasonLaunchPractice : MonoBehaviour {

	void OnClick () {
		UIDebug.Log("CLICK", 10);
        RunTimeData.Instance.GameMod = RunTimeData.eGameMod.PRACTICE;
		UIDebug.Log("LOAD Track" + SeasonData.Instance.CurrentTrack.ToString(), 10);
        Application.LoadLevel("Track" + SeasonData.Instance.CurrentTrack);
	}
}
