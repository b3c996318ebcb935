/*
 * Holds a position vector; its Awake method does nothing.
 */
using UnityEngine;

public class ResetPositionOnWP8 : MonoBehaviour {
    public Vector3 _position;

    void Awake() {
	
	}
}
