/*
 * Replays a recorded run as a ghost skier in online mode. Init loads the position, rotation and
 * animation lists saved for the track, and destroys the ghost outside online mode or when any list
 * is missing. Launch places it at the first sample. Update keeps the animator frozen until the
 * skier leaves the start, and interpolates between samples spaced _timeBetween2Pos seconds apart.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {

	public static float _timeBetween2Pos = 0.05f;
	
	bool _initialized = false, _run = false, _freezed = true;
	System.Collections.Generic.List<Vector3> _positionList, _angleList;
	System.Collections.Generic.List<Vector2> _animDataList;
	int _index = 1;
	float _timeElasped, _animSpeedBeforePause;

	public Animator _anim;

	void Start () {
		Init (RunTimeData.Instance.CurrentTrackNumber.ToString());
		Launch ();
	}

	public void Init(string levelName) {
		
		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PLAYONLINE && ES2.Exists("GhostPos" + levelName) && ES2.Exists("GhostRot" + levelName) && ES2.Exists("GhostAnim" + levelName)) {
			_positionList = ES2.LoadList <Vector3>("GhostPos" + levelName);
			_angleList = ES2.LoadList <Vector3>("GhostRot" + levelName);
			_animDataList = ES2.LoadList <Vector2>("GhostAnim" + levelName);
			_initialized = true;

			// Keeps the animator speed so Update can restore it once the race starts, and stops
			// the animation until then.
			_animSpeedBeforePause = _anim.speed;
			_anim.speed = 0;
		} else {
			Destroy(gameObject);
		}
	}

	public void Launch() {
		if (_initialized) {
			_run = true;
			transform.position = _positionList[0];
			transform.localEulerAngles = _angleList[0];
			_timeElasped = 0;
		}
	}

	void Update () {

		if (_freezed && !SkierController.Instance.OnStart) {
			_freezed = false;
			_anim.speed = _animSpeedBeforePause;
		}

		if (_run) {
			_timeElasped += Time.deltaTime;
			// Moves one sample per full interval. With 0.05 s spacing and a 0.12 s frame, _index
			// grows by 2 and 0.02 s remains, so t = 0.4.
			while (_timeElasped > _timeBetween2Pos) {
				_index++;
				_timeElasped -= _timeBetween2Pos;
			}
			float t = _timeElasped / _timeBetween2Pos;

			// Past the last sample, updates stop and the ghost holds its last pose.
			if (_index < _positionList.Count) {
				transform.position = Vector3.Lerp(_positionList[_index-1], _positionList[_index], t);
				transform.localEulerAngles = Vector3.Lerp(_angleList[_index-1], _angleList[_index], t);
				_anim.SetFloat ("Schuss", _animDataList[_index][0]);
				_anim.SetFloat ("Direction", _animDataList[_index][1]);
			}
		}
	}
}
