/*
 * Arrow button that cycles NationManager.Nation through the nation enum, wrapping at both ends.
 */
using UnityEngine;

public class NationChangeButton : MonoBehaviour {

    public NationManager _nmanager;
    public bool _back = false;

	// Use this for initialization
	void Start () {
        // Only the back instance copies the saved nation into the manager at start.
        if (_back)
        {
            _nmanager.Nation = RunTimeData.Instance.Profil.Nation;
        }
	}

    void OnClick()
    {
        if (_back)
        {
            // The enum is changed and then range-checked: going below zero jumps to US, and going
            // past US jumps to ALLEMAGNE.
            if ((_nmanager.Nation -= 1) < 0)
                _nmanager.Nation = PlayerProfil.eNation.US;
        }
        else
        {
            if ((_nmanager.Nation += 1) > PlayerProfil.eNation.US)
                _nmanager.Nation = PlayerProfil.eNation.ALLEMAGNE;
        }
    }
}
