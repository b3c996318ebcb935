/*
 * Fills the time-trial result panel for a finished or disqualified run. The best time is kept in
 * hundredths. A faster earlier best is shown and the record markers are hidden; otherwise this run
 * becomes the best. A disqualified run also hides the records and removes the Facebook post
 * button. The run time then goes to the achievement hook.
 */
using UnityEngine;

public class TimeTrialArray : MonoBehaviour {

	public UILabel _time, _bestTime;

	public GameObject[] _record;

	public string PlayerTimeInString{ get; set; }

	public void init (float playerTime) {
		string timeInString = (playerTime < float.MaxValue) ? ResultArray.getTimeInString (playerTime) : "disqualified";
		_time.text = timeInString;
		PlayerTimeInString = timeInString;

		// The 0.1 check treats a best of 0 as unset. A run of 62.5 s compares as 6250 against the
		// stored best.
		if (RunTimeData.Instance.CurrentBestScore > 0.1f && RunTimeData.Instance.CurrentBestScore < playerTime*100f) {
			_bestTime.text = ResultArray.getTimeInString (RunTimeData.Instance.CurrentBestScore / 100f);
			foreach (GameObject go in _record)
				go.SetActive(false);
		} else {
			_bestTime.text = timeInString;
			RunTimeData.Instance.CurrentBestScore = playerTime*100f;
		}

		if (playerTime < float.MaxValue)
			TelritiaTool.AdManager.showAd(RunTimeData.Instance.TrackDone == 1 ? "race1" : "race2");

		if (timeInString == "disqualified") {
			foreach (GameObject go in _record)
				go.SetActive(false);
			Destroy(transform.FindChild("FBPost").gameObject);
		}

		SkiAchOverload.timeTrialFinish(playerTime);
	}
}
