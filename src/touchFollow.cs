/*
 * Lets the player drag one of four named balls with the pointer and fling it on release. While the
 * button is held, Update either picks a ball by raycast or drags the held one. On release, the
 * pointer travel since the press becomes clamped powers that launch the ball. Static per-ball
 * flags shared with touchGround decide which balls may be grabbed.
 */
using UnityEngine;

public class touchFollow : MonoBehaviour {

    private GameObject _currentBall;
    private float _minSwipeDistY = 10f;
    private float _minSwipeDistX;
    private float _maxSwipeDistX;
    private float _maxSwipeDistY;
    private Vector3 _startPos;
    private Vector3 _position;
    private bool _positionReset;
    private float _powerUp;
    private float _powerSide;

    private float _maxPowerUp = 120f;
    private float _maxPowerSide = 50f;
    private float _maxDistance = 100f;

    /// <summary>
    /// Grab permission per ball, matched by the exact names ball_1 to ball_4; they start false, and
    /// touchGround sets them true when that ball enters its trigger.
    /// </summary>
    public static bool _ball_1;
    public static bool _ball_2;
    public static bool _ball_3;
    public static bool _ball_4;

    private float _powerY_0;
    private float _powerX_0;

    private float _powerY_1;
    private float _powerX_1;
    private bool _powerBool;

    // Use this for initialization
    void Start () {
        _currentBall = null;
	}
	
	// Update is called once per frame
	void Update () {

        // On the press frame GetMouseButton is also true, so hitBall runs before _startPos is
        // recorded; the swipe is measured from press to release.
        if (Input.GetMouseButton(0)) {
            if (_currentBall == null) {
                hitBall();
            }
            else if (_currentBall != null) {
                followBall();
                Debug.Log("POSITION =>" + _position);
            }
        }

        if (Input.GetMouseButtonDown(0)) {
            _startPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0)) {
            decideSwipe();
            addForce();
        }
    }

    /// <summary>
    /// Upward travel over 10 pixels counts: for example, y from 100 to 300 gives 200, clamped to
    /// 120, while a downward swipe leaves 0. Horizontal travel is signed: for example, x from 50 to
    /// 20 gives -30, and it is clamped to ±50.
    /// </summary>
    void decideSwipe() {

        Vector3 _touch = Input.mousePosition;
        // Reset so a short release gives zero power instead of the previous throw's values.
        _powerUp = 0;
        _powerSide = 0;
        float swipeDistY = (new Vector3(0, _touch.y, 0) - new Vector3(0, _startPos.y, 0)).magnitude;

        // swipe up detection
        if (swipeDistY > _minSwipeDistY) {
            float swipeValue = _touch.y - _startPos.y;
            if (swipeValue > 0) {
                _powerUp = swipeValue;
                if (_powerUp > _maxPowerUp) {
                    _powerUp = _maxPowerUp;
                }
            }
        }

        float swipeDistX = (new Vector3(_touch.x, 0, 0) - new Vector3(_startPos.x, 0, 0)).magnitude;
        if (swipeDistX > _minSwipeDistX) {
            float swipeValue = _touch.x - _startPos.x;

            // right
            if (swipeValue > 0) {

                if (swipeValue > _maxPowerSide) {
                    _powerSide = _maxPowerSide;
                }

                else {
                    _powerSide = swipeValue;
                }
            }

            // left
            if (swipeValue < 0) {

                if (swipeValue < _maxPowerSide * -1f) {
                    _powerSide = _maxPowerSide * -1;
                }

                else {
                    _powerSide = swipeValue;
                }
            }
        }
    }

    void limitSwipe(Vector3 _touch) {
        float _swipeValue = _touch.y - _position.y;
        Debug.Log("[SWIPE VALUE] => " + _swipeValue);
        if (_swipeValue > 0) {
            Debug.Log("[P]=> UP");
        }
        if (_swipeValue < 0) {
            Debug.Log("[P]=> down");
        }
    }

    /// <summary>
    /// Grabs only a collider whose name contains ball_ and whose grab flag is set; any other name
    /// returns false from ballTouchCheckAllow.
    /// </summary>
    void hitBall() {
        Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit _hit;

        if (Physics.Raycast(_ray, out _hit)) {
            if (_hit.collider.name.Contains("ball_") && ballTouchCheckAllow(_hit.collider.name)) {
                _currentBall = _hit.collider.gameObject;
            }
        }
    }

    /// <summary>
    /// Kinematic so physics stops moving the dragged ball, placed 100 world units in front of the
    /// camera; its flag is cleared each held frame, so it cannot be regrabbed before touchGround
    /// resets it.
    /// </summary>
    void followBall() {
        Vector3 _followPos = Input.mousePosition;
        _followPos.z = 100f;

        _currentBall.GetComponent<Rigidbody>().isKinematic = true;
        _currentBall.transform.position = Camera.main.ScreenToWorldPoint(_followPos);
        ballTouchNotAllow(_currentBall.name);
    }

    /// <summary>
    /// Removes leftover velocity, spin and rotation so the throw starts from rest.
    /// </summary>
    void unForce() {
        _currentBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
        _currentBall.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        _currentBall.transform.rotation = Quaternion.identity;
    }

    void ballTouchNotAllow(string _name) {
        if (_name.Equals("ball_1")) {
            _ball_1 = false;
        }
        else if (_name.Equals("ball_2")) {
            _ball_2 = false;
        }
        else if (_name.Equals("ball_3")) {
            _ball_3 = false;
        }
        else if (_name.Equals("ball_4")) {
            _ball_4 = false;
        }
    }

    bool ballTouchCheckAllow(string _name) {
        if (_name.Equals("ball_1")) {
            return _ball_1;
        }
        else if (_name.Equals("ball_2")) {
            return _ball_2;
        }
        else if (_name.Equals("ball_3")) {
            return _ball_3;
        }
        else if (_name.Equals("ball_4")) {
            return _ball_4;
        }
        return false;
    }

    /// <summary>
    /// With powerUp 120 and powerSide -30, the force is (-30, 12000, -8400): up and toward negative
    /// z, with side power unscaled.
    /// </summary>
    void addForce() {

        if (_currentBall != null) {
            Debug.Log("FORWARD => " + _powerUp);
            Debug.Log("SIDE => " + _powerSide);

            // magic number
            float _convertUp = 100f;
            float _convertForward = 70f;
            float _convertDistance = 100f;

            // Physics is re-enabled before resetting motion and adding force; clearing
            // _currentBall lets the next press pick a ball.
            _currentBall.GetComponent<Rigidbody>().isKinematic = false;
            unForce();
            Vector3 _forceVec = Vector3.zero;
            _forceVec += Vector3.up * _powerUp * _convertUp;
            _forceVec += Vector3.forward * _powerUp * _convertForward * -1f;
            _forceVec += Vector3.right * _powerSide;
            
            _currentBall.GetComponent<Rigidbody>().AddForce(_forceVec);
            _currentBall = null;
        }
    }
}
