/*
 * Closes the rating popup by destroying its grandparent object and resets the track counter. The
 * yes button also marks the review done, adds three tokens and opens the store page.
 */
using UnityEngine;

public class RatingPopupButton : MonoBehaviour {
    public GameObject _popup;
    public bool _yes = false;

    void OnClick()
    {
        RunTimeData.Instance.TrackDone = 0;
        Destroy(transform.parent.parent.gameObject);
        if (_yes)
        {
            SkiAchOverload.review();
            RunTimeData.Instance.DidReview = true;
            RunTimeData.Instance.Token += 3;
            Application.OpenURL(string.Format("market://details?id={0}", "com.telritia.skiracing"));
        }
    }
}
