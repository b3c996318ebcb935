/*
 * Fills a label with a league promotion message based on the profile level, and destroys the popup
 * when clicked.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour {
    public GameObject _popup;
    public UILabel _label;

	// Use this for initialization
	void Start () {
        string lab;
        // Any level other than PRO is shown as champion.
        if(RunTimeData.Instance.Profil.Level == PlayerProfil.eLevel.PRO){
            lab = "pro";
        }else{
            lab = "champion";
        }
        _label.text = "Congratulations!" + "\n" + "You are now in the " + lab + " league";
	}
	
	void OnClick() {
        Destroy(_popup);
    }
}
