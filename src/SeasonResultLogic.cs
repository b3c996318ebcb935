/*
 * Lets the season data fill the four result labels, then clears the season-clear flag that sends
 * the ranking screen to this scene.
 */
using UnityEngine;

public class SeasonResultLogic : MonoBehaviour {
    public UILabel _first;
    public UILabel _second;
    public UILabel _third;
    public UILabel _reward;

	// Use this for initialization
	void Start () {
        SeasonData.Instance.ClearTheSeason(_first, _second, _third, _reward);
        SeasonData.Instance.SeasonClear = false;
	}
}
