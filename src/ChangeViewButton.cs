/*
 * Button for one camera view, where _tps marks the third-person button. It is enabled only while
 * the other view is active, and this is rechecked every frame and after the click that switches
 * the view.
 */
using UnityEngine;

public class ChangeViewButton : MonoBehaviour {

	UIButton _button;
	public bool _tps;

	void Start () {
		_button = transform.GetComponent<UIButton>();
		MajButton();
	}

	void Update () {
		MajButton();
	}

	void OnClick () {
		RunTimeData.Instance.ThirdPerson = _tps;
		SkierController.Instance.ChangeView();
		MajButton();
	}

	void MajButton () {
		if (_tps)
			_button.isEnabled = !RunTimeData.Instance.ThirdPerson;
		else
			_button.isEnabled = RunTimeData.Instance.ThirdPerson;
	}
}
