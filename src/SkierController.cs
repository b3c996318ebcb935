/*
 * Runs the player skier each frame. It reads steering from device tilt or an on-screen slider,
 * sets forward speed from slope pitch, tuck and brake input, and moves a CharacterController along
 * the current heading. It also leans the body to the ground and drives animation, camera field of
 * view and slide pitch. Start pauses the run for a three-second countdown, and majStart toggles it
 * back. FixedUpdate samples the pose on alternate physics steps for a ghost, which is saved on a
 * new online best. An accepted checkpoint hands control to SkierFinalController; a hit on layer 11
 * replaces the skier with a ragdoll.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkierController : MonoBehaviour
{
    /// <summary>
    /// Countdown length in seconds that majStart waits before unpausing.
    /// </summary>
    private const float _timeBeforeStart = 3f;
    /// <summary>
    /// Acceleration multiplier while tucked, replaced in setSkierStats: Balance 50 gives 1.05 +
    /// 0.002 × 50 = 1.15.
    /// </summary>
    private float _schussAccelerationFactor = 1.1f;
    /// <summary>
    /// Tucking raises the speed cap by 20%, for example from 20 to 24.
    /// </summary>
    private const float _schussMaxSpeedFactor = 1.2f;
    /// <summary>
    /// Vertical term passed to Move each frame; it is reset to gravity in setSkierStats and grows
    /// while airborne.
    /// </summary>
    public float _vecticalSpeedFactor = Physics.gravity.y;
    /// <summary>
    /// A slope pitch of this many degrees gives a ground factor of 1.
    /// </summary>
    private const float _refAngle = 21f;
    public float _turnFactor;
    public float _maxSpeedFactor;
    public float _acceleration;
    public Transform _camera;
    private SliderController _slider;

    /// <summary>
    /// These are slope-scaled copies of _maxSpeedFactor and _acceleration; majFactor leaves them
    /// unchanged on flat, uphill or airborne frames.
    /// </summary>
    private float _currentMaxSpeedFactor;
    private float _currentAcceleration;


    private bool _3rdCam;

    public Transform _head;

    public GameObject _snowParticle;
    public GameObject _speedDisplay;

    private float _direction = 0f;
    private float _currentBrake = 0f;
    private float _currentSchuss = 0f;
    private float _currentDirection = 0f;
    private float _currentZRotation = 0f;

    /// <summary>
    /// Forward speed in units per second, used by Move, audio pitch, field of view and braking.
    /// </summary>
    public float _currentSpeedFactor;

    /// <summary>
    /// Pitch divided by 21 while grounded and nose-down, otherwise 0; a value above 0 selects the
    /// downhill speed rules.
    /// </summary>
    private float _groundFactor;

    private bool _onStart = true;

    /// <summary>
    /// Steering input from tilt or slider, clamped to [-1, 1] before use.
    /// </summary>
    private float _currentGyroValue;



    #region charcontroller link stuff
    private CharacterController _charCtrl;
    private bool _onschuss = false;
    private bool _isTurning = false;
    private bool _onBrake = false;
    #endregion

    #region ghost stuff
    /// <summary>
    /// This toggles every physics step so that only every second step is recorded.
    /// </summary>
    private bool _take = false;
    /// <summary>
    /// These three lists grow together, so one index gives one sample of position, rotation and
    /// animation values.
    /// </summary>
    private List<Vector3> _posList;
    private List<Vector3> _rotList;
    private List<Vector2> _animDataList;
    #endregion

    private Animator _anim;

    #region property
    public bool OnStart
    {
        get { return _onStart; }
    }

    /// <summary>
    /// Assigned in Awake and cleared at the finish line.
    /// </summary>
    public static SkierController Instance
    {
        get;
        set;
    }
    #endregion

    private float _elapsedTimeOnStart = 0f;

    private bool _onPause = false;
    private float _animSpeedBeforePause;

    private AudioSource _slideAudio;

    private void Awake()
    {
        // Setting this in Awake makes the instance available before Start methods run.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Physics.IgnoreLayerCollision(12, 14);

        _charCtrl = transform.GetComponent<CharacterController>();
        _anim = transform.FindChild("Model").GetComponent<Animator>();
        _posList = new List<Vector3>();
        _rotList = new List<Vector3>();
        _animDataList = new List<Vector2>();

        // The starting pose is the first ghost sample.
        _posList.Add(transform.position);
        _rotList.Add(transform.localEulerAngles);
        _animDataList.Add(new Vector2(_currentSchuss, _currentDirection));

        // The timer is started and then paused, and Pause flips _onPause to true. While _onStart
        // is set, Pause leaves timeScale alone, so Update keeps running majStart.
        TimerManager.Instance.LaunchTimer();
        TimerManager.Instance.Pause();

        Instance.Pause();

        setSkierStats();

        _slider = this.gameObject.AddComponent<SliderController>();

        // The speed display stays hidden until the countdown ends.
        _speedDisplay.SetActive(false);
        //begin to go

        AudioController.Play("Start");
    }



    void Update()
    {


        // During the countdown only majStart runs. In a real pause, timeScale is 0 and the
        // controller does nothing.
        if (_onPause)
        {
            if(_onStart)
                majStart();
            return;
        }

        // Order matters: the ground factor feeds the speed rules in majData, and majPosition moves
        // with the speed updated in the same frame.
        majFactor();
        majDirection();
        majCamera();
        majData();
        majAudioPitch();
        majPosition();
    }
    //maj values
    void FixedUpdate()
    {
        //get position and rotation of skier
        if (_take)
        {
            // With a 0.02 s fixed step, sampling every second step gives 25 samples per second.
            _posList.Add(transform.position);
            _rotList.Add(transform.eulerAngles);
            _animDataList.Add(new Vector2(_currentSchuss, _currentDirection));
        }
        _take = !_take;
    }


    void majStart()
    {
        // After three seconds the second pair of Pause calls mirrors the pair in Start, turning
        // _onPause back to false.
        _elapsedTimeOnStart += Time.deltaTime;
        if (_elapsedTimeOnStart >= _timeBeforeStart)
        {
            TimerManager.Instance.Pause();
            Instance.Pause();
            _speedDisplay.SetActive(true);
            _onStart = false;
            // The slide audio source is captured here, and majAudioPitch uses it on every later
            // frame.
            _slideAudio = AudioController.Play("Slide").GetComponent<AudioSource>();
        }
    }

    void majFactor()
    {
        // eulerAngles.x lies in [0, 360), and values under 90 mean nose-down, so uphill angles
        // near 360 give 0. For example, 10.5° gives 0.5.
        _groundFactor = transform.eulerAngles.x < 90f && _charCtrl.isGrounded ? transform.eulerAngles.x / _refAngle : 0f;
        float f;
        //allow more speed on ground
        if (_groundFactor > 1f)
        {
            // The curve is 1.5g below 0.5, g + (1−g)/2 from 0.5 to 1, and 1 + (g−1)/2 above 1. It
            // is continuous: g = 0.4 gives 0.6, g = 0.5 gives 0.75, and g = 2 (42°) gives 1.5.
            f = 1f + (_groundFactor - 1f) * 0.5f;
        }
        else if (_groundFactor > 0f)
        {
            if (_groundFactor < 0.5f)
            {
                f = _groundFactor * 1.5f;
            }
            else
            {
                f = _groundFactor + ((1f - _groundFactor) / 2f);
            }
        }
        else
            return;

        // Reached only when the ground factor is positive.
        _currentMaxSpeedFactor = _maxSpeedFactor * f;
        _currentAcceleration = _acceleration * f;

    }

    void majDirection()
    {
        // Turning is sharper at low speed and capped at 3.5. With a turn factor of 27, a speed of
        // 27 gives 1 and a speed of 5 gives 5.4, capped to 3.5; a speed of 0 gives infinity, which
        // is also capped.
        float turnSpeedFactor = _turnFactor / _currentSpeedFactor;
        if (turnSpeedFactor > 3.5f)
            turnSpeedFactor = 3.5f;

        
        //in fact for the moment they doing both at time..
        _isTurning = false;
        // The flags are cleared each frame so that only this frame's input sets them.
        _onschuss = false;
        _onBrake = false;

		majDirectionMobile(turnSpeedFactor);


        majAnim();

    }

    void majAnim()
    {
        _anim.SetFloat("Direction", _currentDirection);
        _anim.SetFloat("Schuss", _currentSchuss);
        _anim.SetFloat("Brake", _currentBrake);
    }

    void majDirectionPC(float turnSpeedFactor)
    {
        if (Input.GetKey(KeyCode.S))
        {
            _onBrake = true;
        }
        else if (Input.GetKey(KeyCode.LeftShift))
        {
            _onschuss = true;
        }

        if (Input.GetKey(KeyCode.Q))
        {
            _direction = -1f;
            _isTurning = true;
            transform.Rotate(new Vector3(0f, _turnFactor * Time.deltaTime * turnSpeedFactor * -1f, 0f));
        }
        else if (Input.GetKey(KeyCode.D))
        {
            _direction = 1f;
            _isTurning = true;
            transform.Rotate(new Vector3(0f, _turnFactor * Time.deltaTime * turnSpeedFactor, 0f));
        }
        else if (Input.GetKey(KeyCode.C))
        {
            ChangeView();
        }
        else
        {
            _direction = 0f;
        }
    }

    void majDirectionMobile(float turnSpeedFactor)
    {

        // The Gyro setting chosen by NationGameplayChange picks the steering source.
        if (RunTimeData.Instance.Gyro)
            majGyro();
        else
            majSlider();

        //bouton
        _onBrake = BrakeButton.OnBrake;
        
        //guarde fou
        if (_currentGyroValue > 1f)
            _currentGyroValue = 1f;
        else if (_currentGyroValue < -1f)
            _currentGyroValue = -1f;
        
        // Input within ±0.25 still rotates the skier but does not count as turning for the speed
        // rules.
        if (_currentGyroValue > 0.25f || _currentGyroValue < -0.25f)
        {
            _isTurning = true;
        }
        _direction = _currentGyroValue;
        // While braking, the skier turns twice as fast.
        if (_onBrake)
        {
            transform.Rotate(new Vector3(0f, _turnFactor * 2f * Time.deltaTime * turnSpeedFactor * _currentGyroValue, 0f));
        }
        else
        {
            transform.Rotate(new Vector3(0f, _turnFactor * Time.deltaTime * turnSpeedFactor * _currentGyroValue, 0f));
        }

    }

    void majGyro()
    {
        // Tilt is tripled, so about a third of full sideways tilt reaches the ±1 clamp; x = 0.2
        // gives 0.6.
        _currentGyroValue = Input.acceleration.x;
        _currentGyroValue *= 3f;

        _onschuss = SchussButton.OnSchuss;
    }

    void majSlider()
    {
        _currentGyroValue = _slider.getEmulatedGyro();
        _onschuss = _slider.Schuss;
    }

    void majAudioPitch()
    {
        // A speed of 28 gives pitch 1, and deviations are cut to 20%: speed 14 gives 0.5 and then
        // 0.9; speed 38 gives about 1.357 and then about 1.071.
        float pitch = _currentSpeedFactor / 28f;
        if (pitch > 1f)
            pitch = 1f + (pitch - 1f) * 0.2f;
        else
            pitch = 1f - (1f - pitch) * 0.2f;
        
        _slideAudio.pitch = pitch;



    }

    void majPosition()
    {
        //create local movement
        Quaternion rot = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
        // Only yaw rotates the move, so the ground-aligned pitch and roll do not tilt it. The
        // vector is scaled by deltaTime, making both terms per-second speeds.
        _charCtrl.Move(rot * new Vector3(0, _vecticalSpeedFactor, (_currentSpeedFactor)) * Time.deltaTime);
    }

    void majData()
    {
        // Speed changes only while grounded; in the air it is kept as it is.
        if (_charCtrl.isGrounded)
        {
            if (_onBrake)
            {
                // Braking removes half the current speed per second; at 20 that is 10 per second.
                // At or below 2, braking stops for this frame.
                if (_currentSpeedFactor > 2f)
                    _currentSpeedFactor -= ((_currentSpeedFactor / 2f) * Time.deltaTime);
                else
                    _onBrake = false;
            }
            else if (_groundFactor > 0f)
            {
                majDataOnWayDown();
            }
            else
            {
                majDataOnWayUp();
            }
        }

        // These run every frame, grounded or not.
        majDirectionAnimationData();
        majFOV();
        majGravity();
    }

    void majDataOnWayUp()
    {
        Vector3 rot = transform.eulerAngles;
        // With yaw within 20° of 0, speed falls by _acceleration per second down to 0. At other
        // headings it falls by 0.075 per second, and any result under 5 is set to 4, so 4 works as
        // a floor.
        if (rot.y > 340f || rot.y < 20f)
        {
            if ((_currentSpeedFactor -= (_acceleration * Time.deltaTime)) < 0f)
                _currentSpeedFactor = 0f;
        }
        else if ((_currentSpeedFactor -= (0.075f * Time.deltaTime)) < 5f)
        {
            _currentSpeedFactor = 4f;
        }

    }

    void majDataOnWayDown()
    {
        // On a downhill, below speed 5 turning accelerates. Above 5, turning decays by speed/20
        // per second when tucked and speed/5 per second when not. Going straight accelerates up to
        // the cap (×1.2 when tucked) and then decays by 5% (tucked) or 2.5% of base acceleration
        // per second.
        if (_onschuss)
        {
            if (_isTurning)
            {
                if(_currentSpeedFactor<5f)
                _currentSpeedFactor += (_currentAcceleration * Time.deltaTime);
                else
                    _currentSpeedFactor -= ((_currentSpeedFactor/20f) * Time.deltaTime);
            }
            else if (_currentSpeedFactor < (_currentMaxSpeedFactor * _schussMaxSpeedFactor))
            {
                _currentSpeedFactor += (_currentAcceleration * _schussAccelerationFactor * Time.deltaTime);
            }
            else
            {
                _currentSpeedFactor -= (_acceleration * 0.05f * Time.deltaTime);
            }

        }
        else if (_isTurning)
        {
            if(_currentSpeedFactor<5f)
                _currentSpeedFactor += (_currentAcceleration * Time.deltaTime);
            else
                _currentSpeedFactor -= ((_currentSpeedFactor/5f) * Time.deltaTime);
        }
        else if (_currentSpeedFactor < _currentMaxSpeedFactor)
        {
            _currentSpeedFactor += (_currentAcceleration * Time.deltaTime);
        }
        else
        {
            _currentSpeedFactor -= (_acceleration * 0.025f * Time.deltaTime);
        }
    }

    /**
     * change direction variable to be more smooth for the animator, and just more pretty too
     **/
    void majDirectionAnimationData()
    {
        // The blend values move 3 per second, so each goes from 0 to 1 in about a third of a
        // second. Braking leaves _currentSchuss unchanged.
        if (_onBrake)
        {
            if ((_currentBrake += (Time.deltaTime * 3f)) > 1f)
                _currentBrake = 1f;
        }
        else if (_onschuss)
        {
            if ((_currentBrake -= (Time.deltaTime * 3f)) < 0f)
                _currentBrake = 0f;
            if ((_currentSchuss += (Time.deltaTime * 3f)) > 1f)
                _currentSchuss = 1f;
        }
        else
        {
            if ((_currentBrake -= (Time.deltaTime * 3f)) < 0f)
                _currentBrake = 0f;
            if ((_currentSchuss -= (Time.deltaTime * 3f)) < 0f)
                _currentSchuss = 0f;
        }
        // The smoothed direction moves 6 per second without overshooting the target, so a full
        // swing from −1 to 1 takes a third of a second.
        if (_currentDirection < _direction)
        {
            if ((_currentDirection += (Time.deltaTime * 6f)) > _direction)
                _currentDirection = _direction;
        }
        else
        {
            if ((_currentDirection -= (Time.deltaTime * 6f)) < _direction)
                _currentDirection = _direction;
        }
    }

    /**
     * change fieldOfView (at 60 is normal) if speed goes beond 17
     **/
    void majFOV()
    {
        // Resetting each frame keeps the widening from adding up; speed 25 gives 60 + 8 = 68
        // degrees.
        Camera.main.fieldOfView = 60f;
        if (_currentSpeedFactor > 17f)
        {
            Camera.main.fieldOfView += _currentSpeedFactor - 17f;
        }
    }

    void majGravity()
    {
        if (!_charCtrl.isGrounded)
        {
            // In the air the negative value is multiplied by 1 + 1.5·dt each frame, which
            // compounds to roughly 4.5 times per second of airtime.
            _vecticalSpeedFactor += (_vecticalSpeedFactor * Time.deltaTime) * 1.5f;
        }
        else
        {
            // Once landed, a value stronger than gravity moves back by 6·|g| per second and is
            // clamped at g; with g = −9.81, a value of −30 recovers in about 0.35 s.
            if (_vecticalSpeedFactor < Physics.gravity.y - 0.01f)
            {
                if (((_vecticalSpeedFactor -= (Physics.gravity.y * Time.deltaTime) * 6)) > Physics.gravity.y)
                    _vecticalSpeedFactor = Physics.gravity.y;
            }

        }
    }

    void majCamera()
    {
        RaycastHit hit;
        // Only layer 9 is tested by the downward sphere cast, within 5 units.
        int mask = 1 << 9;

        if (Physics.SphereCast(transform.position, 0.5f, -transform.up, out hit, 5f, mask))
        {
            // The target rotation has its up matched to the surface normal and its forward set to
            // right × normal, keeping the heading. The resulting pitch feeds majFactor on the next
            // frame.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(Vector3.Cross(transform.right, hit.normal), hit.normal), Time.deltaTime * 5f);
        }
    }

    void OnTriggerCheckpoint(Collider other)
    {
        // The run ends here whenever checkThePoint returns true.
        if (CheckPointManager.Instance.checkThePoint(other.gameObject.GetComponent<CheckPoint>()))
        {
            // This holds the stored best times when a previous save exists, otherwise null.
            List<float> _times = CheckPointManager.Instance.PreviousSave ? CheckPointManager.Instance.BestScore : null;
				
				if(RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PLAYONLINE)
				{
         	   		// A record needs the timing count to equal this checkpoint's number + 1, and
         	   		// either no stored best or a stored final time greater than the new one.
         	   		if (CheckPointManager.Instance.TimingList.Count == other.gameObject.GetComponent<CheckPoint>()._number + 1 && (_times == null || _times[_times.Count - 1] > CheckPointManager.Instance.TimingList[CheckPointManager.Instance.TimingList.Count - 1]))//new high score
          	      {
                		// Keys carry the track number as a suffix, so track 3 saves "BestTime3",
                		// "GhostPos3", "GhostRot3" and "GhostAnim3".
                		ES2.Save(CheckPointManager.Instance.TimingList, "BestTime" + RunTimeData.Instance.CurrentTrackNumber.ToString());
                		ES2.Save(_posList, "GhostPos" + RunTimeData.Instance.CurrentTrackNumber.ToString());
                		ES2.Save(_rotList, "GhostRot" + RunTimeData.Instance.CurrentTrackNumber.ToString());
                		ES2.Save(_animDataList, "GhostAnim" + RunTimeData.Instance.CurrentTrackNumber.ToString());
            		}
            	}
            _anim.SetBool("Finish", true);
            // Success is 1 when ResultArray.LastPosition is under 4, otherwise −1.
            _anim.SetFloat("Success", ResultArray.LastPosition < 4 ? 1f : -1f);

            // Movement after the finish passes to SkierFinalController with the current speed;
            // this component disables itself below.
            SkierFinalController sfc = this.gameObject.AddComponent<SkierFinalController>();
            sfc.SnowParticle = _snowParticle;
            sfc.Speed = _currentSpeedFactor;
            if (!_3rdCam)
            {
                // The finish is always shown in third person.
                _3rdCam = true;
                MajView();
            }

            // Clearing Instance stops other scripts from addressing this skier.
            Instance = null;
            AudioController.Stop("Slide");
            AudioController.Play("Cheer");
            this.enabled = false;
        }
    }

    void OnTriggerMissedDoor(Collider other)
    {
        missedDoor();
    }

    public void missedDoor()
    {
        // In practice mode a missed door does nothing. Otherwise disabling this script stops its
        // Update, so the skier no longer moves.
        if (RunTimeData.Instance.GameMod != RunTimeData.eGameMod.PRACTICE)
        {
            CheckPointManager.Instance.crashDelayed();
            AudioController.Stop("Slide");
            this.enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Contacts on other layers are ignored.
        if (other.gameObject.layer == LayerMask.NameToLayer("checkpoint"))
        {
            OnTriggerCheckpoint(other);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("door"))
        {
            OnTriggerMissedDoor(other);
        }


    }

    private void setSkierStats()
    {
        _3rdCam = RunTimeData.Instance.ThirdPerson;
        MajView();
		
        _vecticalSpeedFactor = Physics.gravity.y;
        
		// The division by 20f is floating-point. For example, MaxSpeed 25 gives 21, Power 25 gives
		// 6, Technical 50 gives 27, and StartSpeed 30 gives 4.
		_maxSpeedFactor = 20f + ((RunTimeData.Instance.Profil.Stats.MaxSpeed - 5) / 20f);
        _acceleration = 5f + ((RunTimeData.Instance.Profil.Stats.Power - 5) / 20f);
        _turnFactor = 22f + (RunTimeData.Instance.Profil.Stats.Technical/10f);
        _schussAccelerationFactor = 1.05f + (0.2f/100f * RunTimeData.Instance.Profil.Stats.Balance);
        _currentSpeedFactor = 1f + (RunTimeData.Instance.Profil.Stats.StartSpeed / 10f);
    }

    bool _aragdoll = false;

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        
        // The flag blocks a second ragdoll from further contacts before the object is destroyed.
        if (_aragdoll)
            return;

        if (hit.collider.gameObject.layer == 11)
        {
            GameObject ragdoll = (GameObject)GameObject.Instantiate(Resources.Load("ragdoll"));
            ragdoll.transform.position = transform.position;
            ragdoll.transform.rotation = transform.rotation;
            // The velocity is in world axes, pointing down and along −z in proportion to speed.
            ragdoll.transform.FindChild("Bip001").rigidbody.velocity = new Vector3(0f, _currentSpeedFactor * -1f, _currentSpeedFactor * -2f);
            _aragdoll = true;
            AudioController.Stop("Slide");
            AudioController.Play("Falling");
            // Practice mode reloads through invokeLoadScene; other modes report a crash.
            if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PRACTICE)
            {
                CheckPointManager.Instance.invokeLoadScene();
            }
            else
            {
                CheckPointManager.Instance.crash();
            }
            Destroy(this.gameObject);

        }

    }

    private void MajView()
    {
        // Third person parents the camera to the skier behind and above it and renders the player
        // layer. First person sits at head height, tilts down 9.3°, hides the player layer and
        // turns off the snow particles.
        if (_3rdCam)
        {
            _camera.parent = transform;
            _camera.localPosition = new Vector3(0f, 0.75f, -3.53f);
            _camera.localEulerAngles = new Vector3(0f, 0f, 0f);
            _camera.GetComponent<Camera>().nearClipPlane = 0.3f;
            // The "player" layer bit is added to or removed from the camera's culling mask.
            _camera.GetComponent<Camera>().cullingMask |= (1 << LayerMask.NameToLayer("player"));
            _snowParticle.SetActive(true);
        }
        else
        {
            _camera.localPosition = new Vector3(0f, 0.75f, 0f);
            _camera.localEulerAngles = new Vector3(9.3f, 0f, 0f);
            _camera.GetComponent<Camera>().nearClipPlane = 0.18f;
            _camera.GetComponent<Camera>().cullingMask &= ~(1 << LayerMask.NameToLayer("player"));
            _snowParticle.SetActive(false);
        }
    }

    /// <summary>
    /// change view
    /// </summary>
    public void ChangeView()
    {
        _3rdCam = !_3rdCam;
        MajView();
    }



    public void Pause()
    {
        // Pause is a toggle. Pausing during the countdown only freezes animation, while a later
        // pause also stops time and sound. Unpausing always restores timeScale 1 and volume 100.
        _onPause = !_onPause;
        if (_onPause)
        {
            _animSpeedBeforePause = _anim.speed;
            _anim.speed = 0f;
            if (!_onStart)
            {
                Time.timeScale = 0f;
                AudioController.SetGlobalVolume(0f);
            }
        }
        else
        {
            _anim.speed = _animSpeedBeforePause;
            Time.timeScale = 1f;
            AudioController.SetGlobalVolume(100f);
        }
    }

    public void Resume()
    {
        // This restores what Pause froze without changing _onPause.
        if (_onPause)
        {
            _anim.speed = _animSpeedBeforePause;
            Time.timeScale = 1f;
            AudioController.SetGlobalVolume(100f);
        }
    }
}
