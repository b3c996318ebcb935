/*
 * Writes the profile level as upper-case text into this object's label at Start.
 */
using UnityEngine;

public class SeasonDisplayLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        string lvl; 
        
        switch (RunTimeData.Instance.Profil.Level)
        {
            case PlayerProfil.eLevel.PRO:
                lvl = "PRO";
                break;
            case PlayerProfil.eLevel.CHAMPION:
                lvl = "CHAMPION";
                break;
            // Every level other than PRO and CHAMPION is shown as ROOKIE.
            default:
                lvl = "ROOKIE";
                break;
        }

        transform.GetComponent<UILabel>().text = lvl;
	}
}
