/*
 * On-screen gyro indicator, reached through the static Instance that Start sets. The bar starts
 * hidden. setEnable shows or hides it and recentres the button, but will not show it when there is
 * no skier. CurrentGyro places the button at value × 240 on local X, so 0.5 gives 120.
 */
using UnityEngine;

public class Slider : MonoBehaviour {

	static Slider _instance;

	GameObject _bar;
	GameObject _button;

	public Camera _NGUICamera;

	void Start() {

		Instance = this;

		_bar = transform.FindChild ("Bar").gameObject;
		_button = _bar.transform.FindChild ("Button").gameObject;

		_bar.SetActive (false);
	}

	public void setEnable(bool val) {
		
		if (val && SkierController.Instance == null)
			return;

		_bar.SetActive (val);
		_button.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
	}

	public float CurrentGyro {
		set { 
			_button.transform.localPosition = new Vector3((value * 240.0f), 0.0f, 0.0f);
		}
	}

	public static Slider Instance {get { return _instance; } set { _instance = value;}}
}
