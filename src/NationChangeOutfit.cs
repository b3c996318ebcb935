/*
 * Arrow button that steps NationManager.Outfit back or forward by one; no range check is done
 * here. Only the back instance loads the profile's saved outfit at start.
 */
using UnityEngine;

public class NationChangeOutfit : MonoBehaviour {

    public NationManager _nmanager;
    public bool _back = false;

    // Use this for initialization
    void Start()
    {
        if (_back)
        {
            _nmanager.Outfit = RunTimeData.Instance.Profil.Outfit;
        }
    }

    void OnClick()
    {
        if (_back)
        {
            --_nmanager.Outfit;
        }
        else
        {
            ++_nmanager.Outfit;
        }
    }
}
