/*
 * Touch button that sets a shared brake flag and moves between two heights to follow the gyro
 * setting. Presses go through the static OnBrake setter, which keeps a press counter so the flag
 * clears only when the count returns to zero. Update checks RunTimeData's gyro flag every frame.
 */
using UnityEngine;

public class BrakeButton : MonoBehaviour {

	static int _count;
	static bool _onBrake;

	bool _onGyro = true;

	public static bool OnBrake {get { return _onBrake; } 
		set { 
			if (value == true) {
				if (++_count > 0)
					_onBrake = true;
			}
			else {
				if (--_count == 0)
					_onBrake = false;
			}
		} 
	}

	bool OnGyro { get { return _onGyro; } 
		set { _onGyro = value;
			if (_onGyro)
				transform.localPosition = new Vector3(transform.localPosition.x, -384f, 0);
			else
				transform.localPosition = new Vector3(transform.localPosition.x, 300f, 0);
		} 
	}

	/// <summary>
	/// Statics keep their values across scene loads, so the counter and the flag are reset here.
	/// </summary>
	void Start() {
		_count = 0;
		_onBrake = false;
	}

	void Update() {
		if(OnGyro != RunTimeData.Instance.Gyro) {
			OnGyro = RunTimeData.Instance.Gyro;
		}
	}

	void OnPress (bool isPressed) {
		OnBrake = isPressed;

		// The turn sound plays only if it is not already playing, so repeated presses do not stack
		// it.
		if (isPressed && !AudioController.IsPlaying("Turn")) {
			AudioController.Play ("Turn");
		}
	}
}
