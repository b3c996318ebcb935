/*
 * Spins its object about local Z at 1000 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateRotor : MonoBehaviour {

	void Update () {
		transform.Rotate (0, 0, 1000.0f*Time.deltaTime);
	}
}
