/*
 * Shows the season standings in up to twenty rows named 00 to 19, each with its position, name and
 * points. After filling the rows, it goes to the Result scene if the season is cleared. Otherwise,
 * once two or more tracks are done, it resets that counter and shows the rating popup unless a
 * review was already made.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonRankingDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
        List<KeyValuePair<int, int>> l_rk = SeasonData.Instance.Ranking;

        // Stops at the list size, so a shorter ranking leaves the later rows untouched.
        for (int i = 0; i < 20 && i < l_rk.Count; ++i)
        {
            Transform grid = transform.FindChild((i < 10 ? "0" : string.Empty) + i.ToString());
            // Positions are one-based: row 00 shows #1.
            grid.FindChild("Position").GetComponent<UILabel>().text = "#" + (i + 1).ToString();
            // Key 19 is the player; every other key indexes _IANames.
            if (l_rk[i].Key == 19)
            {
                grid.FindChild("Name").GetComponent<UILabel>().text = "You";
            }
            else
            {
                grid.FindChild("Name").GetComponent<UILabel>().text = SeasonData.Instance._IANames[l_rk[i].Key];
            }
            grid.FindChild("Points").GetComponent<UILabel>().text = l_rk[i].Value.ToString();
        }

        if (SeasonData.Instance.SeasonClear)
        {
            Application.LoadLevel("Result");
        }
        else if (RunTimeData.Instance.TrackDone >= 2)
        {
            RunTimeData.Instance.TrackDone = 0;
			if (!RunTimeData.Instance.DidReview) {
				GameObject popup = (GameObject)Instantiate(Resources.Load("Popup"));
            	// The popup is parented under the root's first child and its scale is reset to
            	// one.
            	popup.transform.parent = transform.root.GetChild(0);
            	popup.transform.localScale = new Vector3(1f, 1f, 1f);
			}
        }
	}
}
