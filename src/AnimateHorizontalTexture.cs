/*
 * Scrolls the shared material's main texture sideways, sweeping its horizontal offset from 0 to 1
 * every two seconds and keeping its vertical offset.
 */
using UnityEngine;

public class AnimateHorizontalTexture : MonoBehaviour {

	const float _cycleTime = 2f;

	float _elapsedTime;

	void Update () {
		if ((_elapsedTime += Time.deltaTime) > _cycleTime) {
			// Subtracting the cycle keeps any overshoot, so the scroll does not drift when frames
			// are uneven.
			_elapsedTime -= _cycleTime;
		}
		
		Vector2 newUV = new Vector2 (Mathf.Lerp(0f, 1f, _elapsedTime / _cycleTime), renderer.sharedMaterial.GetTextureOffset("_MainTex").y);
		
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", newUV);
	}
}
