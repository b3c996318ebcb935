/*
 * After the finish, glides the skier forward for 1.9 seconds while slowing it, then turns off the
 * snow particles and disables itself. The Speed setter stores 80% of the finish speed and a
 * slowdown rate that reaches zero after 1.8 s: 25 becomes 20, losing about 11.1 per second.
 */
using UnityEngine;

public class SkierFinalController : MonoBehaviour {

    private float _elapsedTime = 0f;

    private CharacterController _charCtrl;


    public GameObject SnowParticle
    {
        get;
        set;
    }

    private float _sub;
    private float _speed;
    public float Speed
    {
        get 
        {
            return _speed; 
        }
        set
        {
            _speed = value * 0.8f;
            _sub = _speed / 1.8f;
        }
    }
	// Use this for initialization
	void Start () {
        _charCtrl = transform.GetComponent<CharacterController>();
	}

    // Update is called once per frame
    void Update()
    {
        // The timer is advanced and checked in one step; past 1.9 s the glide ends.
        if ((_elapsedTime += Time.deltaTime) > 1.9f)
        {
            SnowParticle.SetActive(false);
            this.enabled = false;
        }
        else
        {
            //create local movement
            Quaternion rot = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
            // The −20 vertical term presses the controller onto the ground every frame.
            _charCtrl.Move(rot * new Vector3(0, -20f, (_speed * Time.deltaTime)));
            _speed -= _sub * Time.deltaTime;
        }
    }

}
