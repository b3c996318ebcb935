/*
 * Fills twenty ranking rows, children named 00 to 19, with each entry's name and points from the
 * season ranking.
 */
using UnityEngine;

public class SeasonDisplayRanking : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Assumes Ranking holds at least twenty entries, since there is no count check.
        for (int i = 0; i < 20; ++i)
        {
            Transform grid = transform.FindChild((i < 10 ? "0" : string.Empty) + i.ToString());
            // Key 19 marks the player, shown as You; every other key indexes _IANames.
            if (SeasonData.Instance.Ranking[i].Key == 19)
            {
                grid.FindChild("Name").GetComponent<UILabel>().text = "You";
            }
            else
            {
                grid.FindChild("Name").GetComponent<UILabel>().text = SeasonData.Instance._IANames[SeasonData.Instance.Ranking[i].Key];
            }
            grid.FindChild("Points").GetComponent<UILabel>().text = SeasonData.Instance.Ranking[i].Value.ToString();
        }
	}
}
