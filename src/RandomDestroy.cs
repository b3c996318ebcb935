/*
 * Destroys its object on Awake with even odds, because Random.Range(0, 2) returns 0 or 1.
 */
using UnityEngine;

public class RandomDestroy : MonoBehaviour {

	void Awake () {
		if (Random.Range (0, 2) == 0)
			Destroy (gameObject);
	}
}
