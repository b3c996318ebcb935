/*
 * After a race, goes to the result scene once the season is cleared and back to the season scene
 * before that. Outside season mode it goes to the online scene.
 */
using UnityEngine;

public class NextButton : MonoBehaviour {

	void OnClick () {
		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.SEASON) {
			if (SeasonData.Instance.SeasonClear) {
				Application.LoadLevel ("Result");
			} else {
				Application.LoadLevel ("Season");
			}
		} else {
			Application.LoadLevel ("PlayOnline");
		}
	}
}
