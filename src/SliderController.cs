/*
 * Turns a touch in the lower half of the screen into a value from -1 to 1 for Slider.CurrentGyro,
 * following one finger by its ID. Schuss becomes true when the value stays near center for a
 * quarter second, or at once when the finger lifts. Braking while touching the upper half resets
 * it. With gyro steering enabled, the touch slider is disabled and nothing else runs.
 */
using UnityEngine;

public class SliderController : MonoBehaviour
{
	private const float _timeToSchuss = 0.25f;
	private bool _onTouch;
	private float _gyro;
	private int _fingerID;
	private float _elaspedTime;

	private int _screenZone;

	public bool Schuss
	{
		get;set;
	}

	// Use this for initialization
	void Start ()
	{
		Schuss = false;
		_elaspedTime = 0.0f;

		// Touches below this half-height line of the device resolution start a slide.
		_screenZone = Screen.currentResolution.height / 2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (RunTimeData.Instance.Gyro) {
			Slider.Instance.setEnable(false);
			return;
		}
		foreach (Touch t in Input.touches)
		{
			if (_onTouch)
			{
				if (IsOnTouch(t))
					break;
			}
			else
			{
				if(t.position.y < _screenZone)
				{
					if(t.phase == TouchPhase.Began)
					{
						OnTouch(t);
						break;
					}
				}
				else if(BrakeButton.OnBrake)
				{
					_elaspedTime = 0.0f;
					Schuss = false;
				}
			}
		}
		
		// Near center means |_gyro / 50| is under 0.5, that is |_gyro| under 25.
		if (!Schuss && Mathf.Abs(_gyro / 50.0f) < 0.5f)
		{
			if ((_elaspedTime += Time.deltaTime) >= _timeToSchuss)
			{
				Schuss = true;
			}
		}
	}

	/************************
     * IsOnTouch            *
     * -------------------- *
     * return true si le    *
     * touch actuel        *
     * correpond au touch  *
     * sur la barre de    *
     * direction.        *
     * *********************/

	private bool IsOnTouch(Touch t)
	{
		if (t.fingerId == _fingerID)
		{
			if (t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)
			{
				OnUnTouch();
				return true;
			}
			else if (t.phase == TouchPhase.Moved)
			{
				OnMove(t);
				return true;
			}
		}
		return false;
	}

	private void OnMove(Touch t)
	{
		// _gyro holds the output times 50; horizontal movement adds deltaX/1.25, then the result
		// is clamped to ±50. E.g. _gyro 40 plus a 20-pixel move gives 56, which is clamped to 50
		// for an output of 1.
		_gyro += t.deltaPosition.x / 1.25f;
		float newGyro = _gyro / 50.0f;
		
		if(newGyro > 1.0f)
			newGyro = 1.0f;
		else if(newGyro < -1.0f)
			newGyro = -1.0f;
		_gyro = newGyro * 50.0f;
		
		Slider.Instance.CurrentGyro = newGyro;
	}

	private void OnTouch(Touch t)
	{
		if (SkierController.Instance != null)
		{
			_fingerID = t.fingerId;
			_onTouch = true;
			Slider.Instance.setEnable(true);
		}
	}

	private void OnUnTouch()
	{
		_onTouch = false;
		// Releasing sets Schuss at once and recentres the value.
		Schuss = true;
		_elaspedTime = 0.0f;
		_gyro = 0.0f;
		Slider.Instance.setEnable(false);
	}

	public float getEmulatedGyro()
	{
		return _gyro / 50.0f;
	}
}
