/*
 * On-screen debug log: Log stores a message with a lifetime in seconds, Update counts every
 * lifetime down and drops expired ones, and OnGUI draws the remaining messages as stacked text
 * boxes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDebug : MonoBehaviour {

	static Dictionary<string, float> _debug;

	void Awake () {
		DontDestroyOnLoad(this);
		if(_debug == null)
			_debug = new Dictionary<string,float>();
	}
	
	void Update () 
	{
		Dictionary<string, float> temp =new  Dictionary<string, float>();
		foreach(KeyValuePair<string, float> d in _debug)
		{
			if(d.Value - Time.deltaTime > 0)
				temp[d.Key]= d.Value - Time.deltaTime;
		}
		_debug = null;
		_debug = temp;
	}

	public void OnGUI()
	{
		int i = 0;
		foreach(KeyValuePair<string, float> d in _debug)
		{
			// Longer messages get a wide box two rows tall, and the extra increment moves the next
			// message down by two rows.
			if(d.Key.Length > 90)
			{
				GUI.TextArea(new Rect(0, i++ * 32, 900, 64), d.Key);
			}
			else
			{
				GUI.TextArea(new Rect(0, i * 32, 300, 32), d.Key);
			}
			i++;
		}
	}

	public static void Log(string message, float duration = 10f)
	{
		if(_debug == null)
			_debug = new Dictionary<string,float>();
		// Logging the same text again only resets its timer.
		_debug[message] = duration;
	}
}
