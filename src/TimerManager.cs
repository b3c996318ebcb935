using UnityEngine;

public class TimerManager : MonoBehaviour
{
	private bool _isStarted;

	public static TimerManager Instance
	{
		get;set;
	}

	public float ElaspedTime
	{
		get;set;
	}

	// Use this for initialization
	void Awake ()
	{
		Instance = this;
	}

	public void LaunchTimer()
	{
		_isStarted = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_isStarted) {
						ElaspedTime += Time.deltaTime;
				}
	}

	public void Pause()
	{
		_isStarted = !_isStarted;
	}
}
