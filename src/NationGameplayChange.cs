/*
 * One of a pair of buttons that choose tilt (gyro) or slider steering. The button for the active
 * mode is disabled, and Update re-checks every frame so the other button of the pair refreshes
 * after a click.
 */
using UnityEngine;

public class NationGameplayChange : MonoBehaviour
{

    private UIButton _button;

    /// <summary>
    /// Set to true on the tilt button and false on the slider button; clicking writes this value to
    /// RunTimeData.Gyro.
    /// </summary>
    public bool _gyro = false;

    
    // Use this for initialization
    void Start () {
        _button = transform.GetComponent<UIButton>();
        MajButton();
    }
	
	// Update is called once per frame
	void Update () {
        MajButton();
	}


    void OnClick()
    {
        RunTimeData.Instance.Gyro = _gyro;
        MajButton();
    }

    private void MajButton()
    {
        if (_gyro)
        {
            _button.isEnabled = !RunTimeData.Instance.Gyro;
        }
        else
        {
            _button.isEnabled = RunTimeData.Instance.Gyro;
        }
    }
}
