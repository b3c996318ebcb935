/*
 * Shows a gate split and its signed difference from a comparison time for three seconds, then
 * hides the four UI objects again. displayTime is the entry point; it restarts the countdown, so a
 * new split arriving during a display extends it. Update advances the countdown with frame time.
 * Start sets the shared Instance and caches the label components, so displayTime must not run
 * before it.
 */
using UnityEngine;
using System;

public class CheckPointTimeUI : MonoBehaviour
{
	private const float _displayingTime = 3.0f;
	public GameObject _backTime;
	public GameObject _backCompare;
	public GameObject _labelCompare;
	public GameObject _labelTime;


	private UILabel _labelTimeComponent;
	private UILabel _labelCompareComponent;
	private UIWidget _backCompareComponent;
	private static CheckPointTimeUI _instance;
	private bool _displaying;
	private float _elaspedTime;

	public static CheckPointTimeUI Instance
	{
		get{ return _instance;}
	}

	// Use this for initialization
	void Start ()
	{
		_instance = this;
		setActive (false);
		_labelTimeComponent = _labelTime.GetComponent<UILabel> ();
		_labelCompareComponent = _labelCompare.GetComponent<UILabel> ();
		_backCompareComponent = _backCompare.GetComponent<UIWidget> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_displaying) {
			// Adds frame time and hides the display once three seconds have passed.
			if (( _elaspedTime += Time.deltaTime ) >= _displayingTime)  {
				_displaying = false;
				setActive (false); 
			}
		}
	}

	void setActive(bool activeState)
	{
		_backTime.SetActive (activeState);
		_backCompare.SetActive (activeState);
		_labelCompare.SetActive (activeState);
		_labelTime.SetActive (activeState);
	}

	/// <summary>
	/// Formats as minutes:seconds:centiseconds and pads only the centiseconds; e.g. 1 min 5 s 70 ms
	/// gives 1:5:07.
	/// </summary>
	string DateTimeToString(DateTime time)
	{
		int centi = time.Millisecond / 10;
		return time.Minute.ToString () +
				":" +
				time.Second.ToString () +
				":" +
				((centi < 10) ? "0" : string.Empty) + centi.ToString ();
	}

	void launchDisplay()
	{
		setActive (true);
		_displaying = true;
		_elaspedTime = 0f;
	}

	public void displayTime(float currentValue, float compareValue)
	{
		launchDisplay ();

		_labelTimeComponent.text = ResultArray.getTimeInString (currentValue);
		// A slower time shows red with a plus sign, and an equal or faster time shows green with a
		// minus, so the shown difference is never negative; e.g. 12.3 against 11.8 gives plus 0.5.
		if (currentValue > compareValue) {
			float newValue = currentValue - compareValue;
			_backCompareComponent.color = Color.red;
			_labelCompareComponent.text = "+" + ResultArray.getTimeInStringInSeconds(newValue);
		} else {
			float newValue = compareValue - currentValue;
			_backCompareComponent.color = Color.green;
			_labelCompareComponent.text = "-" + ResultArray.getTimeInStringInSeconds(newValue);
		}
	}
}
