/*
 * Shows skier speed in km/h as three times the speed factor, truncated, so 12.9 reads 38. The
 * label destroys itself once no skier exists.
 */
using UnityEngine;

public class SpeedDisplay : MonoBehaviour {

	UILabel _label;

	void Start () {
		_label = transform.GetComponent<UILabel> ();

		_label.text = "0 km/h";
	}
	
	void Update () {

		if(SkierController.Instance == null) {
			Destroy(gameObject);
		} else {
			_label.text = ((int)(SkierController.Instance._currentSpeedFactor * 3f)).ToString() + " km/h";
		}

	}
}
