using UnityEngine;

public class PersistantObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(this);
	}
}
