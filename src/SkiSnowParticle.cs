/*
 * Drives the snow particle emission rate from the skier's speed factor, easing back toward zero
 * when the skier is slow.
 */
using UnityEngine;

public class SkiSnowParticle : MonoBehaviour
{
	private GameObject _skier;
	private float _emissionMin = 0f;
	private float _emissionMax = 4f;
	private float _adjustToCurrentSpeed = 3;

	private SkierController _sc;

	// Use this for initialization
	void Start ()
	{

		_sc = SkierController.Instance;
	}

	
	// Update is called once per frame
	void Update ()
	{ 
		// At a speed factor of 10 or more, and while the rate is at most 4, the rate lerps from
		// speed/3 toward 4 by frame time; e.g. speed 12 gives 4. Otherwise it decays toward 0.
		if (_sc._currentSpeedFactor >= 10.0f && particleSystem.emissionRate<=_emissionMax) {
			particleSystem.emissionRate = Mathf.Lerp(_sc._currentSpeedFactor/_adjustToCurrentSpeed,_emissionMax,Time.deltaTime);
		} else {
			particleSystem.emissionRate = Mathf.Lerp(particleSystem.emissionRate,_emissionMin,Time.deltaTime);
		}
	}
}
