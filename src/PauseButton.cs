/*
 * Pauses the timer and the skier and flips the pause panel. It does nothing with no skier or
 * before the start.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public GameObject _pausePanel;

	void OnClick () {
		if(SkierController.Instance == null || SkierController.Instance.OnStart)
			return;
		
		TimerManager.Instance.Pause ();
		SkierController.Instance.Pause ();
		_pausePanel.SetActive(!_pausePanel.activeInHierarchy);
	}
}
