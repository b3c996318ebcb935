using UnityEngine;

public class LoadingLoadNext : MonoBehaviour {

    private bool done = false;

	
	// Update is called once per frame
	void Update () {
        if (!done)
            Application.LoadLevel(RunTimeData.Instance.NextScene);

	}
}
