/*
 * On click, starts a season race: it sets the mode, generates race times, marks the track as
 * visited and loads its scene.
 */
using UnityEngine;

public class SeasonLaunchTrack : MonoBehaviour {

	void OnClick () {
        RunTimeData.Instance.GameMod = RunTimeData.eGameMod.SEASON;
        SeasonData.Instance.GenerateNextRaceTimes();
        RunTimeData.Instance.WasinTrack = true;
        Application.LoadLevel("Track" + SeasonData.Instance.CurrentTrack);
	}
}
