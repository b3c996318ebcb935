/*
 * Builds the race and season result tables. init adds the player's time under key 19, sorts all
 * times ascending, fills numbered child rows, and enables a token win for a completed run.
 * incrementRanking turns the sorted order into season points. OnFinished replaces times with
 * season standings. Disqualified times are float.MaxValue and sort last.
 */
using UnityEngine;

public class ResultArray : MonoBehaviour {

	public static int LastPosition {get; set;}
	public static bool TokenWin {get; set;}

	public void init(float playerTime) {
		//Add player score
		RunTimeData.Instance.NextRaceTimes.Add(new System.Collections.Generic.KeyValuePair<int, float>(19, playerTime));

		//Sort
		RunTimeData.Instance.NextRaceTimes.Sort(sortTimes);

		displayTimes ();

		// A finite time means the run was completed; only then is an ad shown and WinToken allowed
		// to pay out.
		if(playerTime < float.MaxValue) {
			TelritiaTool.AdManager.showAd(RunTimeData.Instance.TrackDone == 1 ? "race1" : "race2");
			TokenWin = true;
		}
	}

	int sortTimes(System.Collections.Generic.KeyValuePair<int, float> a, System.Collections.Generic.KeyValuePair<int, float> b) {
		return a.Value.CompareTo(b.Value);
	}

	void displayTimes () {
		for (int i = 0; i < RunTimeData.Instance.NextRaceTimes.Count; i++) {
			// Rows are children named "0", "1" and so on, matching the sorted order, so the table
			// needs one child per entry.
			Transform cRow = transform.FindChild(i.ToString());

			if (RunTimeData.Instance.NextRaceTimes[i].Key == 19) {
				cRow.FindChild("Name").GetComponent<UILabel>().text = "You";
			} else {
				cRow.FindChild("Name").GetComponent<UILabel>().text = SeasonData.Instance._IANames[RunTimeData.Instance.NextRaceTimes[i].Key];
			}

			// Tags the row with the racer key it shows, which is read back through SavePlayerID.
			cRow.gameObject.AddComponent<SavePlayerID>().PlayerID = RunTimeData.Instance.NextRaceTimes[i].Key;
			
			if(RunTimeData.Instance.NextRaceTimes[i].Key == 19) {
				// LastPosition is 1-based: a player in the third sorted entry gets 3.
				LastPosition = i+1;
			}
			
			if(RunTimeData.Instance.NextRaceTimes[i].Value >= float.MaxValue) {
				cRow.FindChild("Time").GetComponent<UILabel>().text = "disqualified";
			} else {
				cRow.FindChild("Time").GetComponent<UILabel>().text = getTimeInString(RunTimeData.Instance.NextRaceTimes[i].Value);
			}
		}
	}

	public static void incrementRanking (bool decrement = false) {
		System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> temp = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>();

		for (int i=0; i<RunTimeData.Instance.NextRaceTimes.Count; i++) {
			// Points follow list position, so NextRaceTimes must already be sorted. Entry 0 earns
			// 100, entry 9 earns 26, and entry 10 onward earns 0.
			temp.Add (new System.Collections.Generic.KeyValuePair<int, int>(RunTimeData.Instance.NextRaceTimes[i].Key, getPointNumberByRanking(i)));
		}

		// RetryButton passes true to undo a result before a retry; both paths get the same points
		// table.
		if (decrement)
			SeasonData.Instance.RaceRetry (temp);
		else
			SeasonData.Instance.RaceFinished (temp);
	}

	static int getPointNumberByRanking(int index) {
		switch (index) {
		case 0:
			return 100;
		case 1:
			return 80;
		case 2:
			return 60;
		case 3:
			return 50;
		case 4:
			return 45;
		case 5:
			return 40;
		case 6:
			return 36;
		case 7:
			return 32;
		case 8:
			return 29;
		case 9:
			return 26;
		default:
			return 0;
		}
	}
	
	/// <summary>
	/// Formats seconds as minutes:seconds:hundredths, padding seconds and hundredths to two digits.
	/// 83.456 gives 1:23:45, because hundredths are truncated, not rounded.
	/// </summary>
	public static string getTimeInString(float time) {
		int iTime = (int)time;
		int min = iTime / 60;
		int centi = (int)((time - iTime) * 100f);
		return min + ":" + (iTime - min*60 < 10 ? "0" : string.Empty) + (iTime - min*60) + ":" + (centi < 10 ? "0" : string.Empty) + centi;
	}

	/// <summary>
	/// Same format without minutes: 83.456 gives 83:45.
	/// </summary>
	public static string getTimeInStringInSeconds(float time) {
		int iTime = (int)time;
		int centi = (int)((time - iTime) * 100f);
		return iTime + ":" + (centi < 10 ? "0" : string.Empty) + centi;
	}

	public void OnFinished () {
		transform.FindChild("ResultLine").FindChild("Time").GetComponent<UILabel>().text = "Points";
		// Expects Ranking to hold at least 20 entries. Keys above 18 are shown as the player.
		System.Collections.Generic.KeyValuePair<int, int>[] kvp = SeasonData.Instance.Ranking.ToArray();
		for(int i=0; i<20; i++) {
			Transform cRow = transform.FindChild(i.ToString());
			
			if (kvp[i].Key > 18) {
				cRow.FindChild("Name").GetComponent<UILabel>().text = "You";
			} else {
				cRow.FindChild("Name").GetComponent<UILabel>().text = SeasonData.Instance._IANames[kvp[i].Key];
			}
			
			cRow.FindChild("Time").GetComponent<UILabel>().text = kvp[i].Value.ToString();
		}
	}
}
