/*
 * Gives every listed layer the same cull distance on this camera. Other layers stay at 0, which
 * Unity treats as the far clip plane.
 */
using UnityEngine;

public class CameraFarClipAdjust : MonoBehaviour {

	public System.Collections.Generic.List<int> _layerNumbers;
	public float _distance;

	void Start () {
	
		float[] distances = new float[32]; 

		foreach (int num in _layerNumbers)
			distances[num] = _distance;

		GetComponent<Camera>().layerCullDistances = distances;
	}
}
