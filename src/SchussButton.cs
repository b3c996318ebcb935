/*
 * Hold button whose press state is shared through the static OnSchuss. It is enabled only while
 * the gyro setting is on, which is checked in Start and every frame after. Start also clears
 * OnSchuss, since statics survive scene loads.
 */
using UnityEngine;

public class SchussButton : MonoBehaviour {

	bool _wasenable = true;
	public static bool OnSchuss {get; set;}

	bool WasEnable { get { return _wasenable; } 
		set { _wasenable = value;
				if (!_wasenable)
					transform.GetComponent<UIButton>().isEnabled = false;
				else
					transform.GetComponent<UIButton>().isEnabled = true;
		} 
	}

	void Start() {
		OnSchuss = false;

		if (!RunTimeData.Instance.Gyro) {
			WasEnable = false;
		}
	}

	void Update() {
		if (WasEnable != RunTimeData.Instance.Gyro) {
			WasEnable = RunTimeData.Instance.Gyro;
		}
	}

	void OnPress (bool isPressed) {
		OnSchuss = isPressed;
	}
}
