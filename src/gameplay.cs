/*
 * Throws a ball by swipe. A press picks a ball by raycast, and dragging moves the ball under the
 * pointer 100 units deep. On release, the swipe is measured from the last point where the pointer
 * stopped rising. Vertical distance becomes up and backward force, and horizontal distance becomes
 * sideways force.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class gameplay : MonoBehaviour {
	
	//burdan
	private float _minSwipeDistY = 10f;
	//buraya kadar gerek yok....

	private GameObject _currentBall;

	//gerekli olanlar
	private float _minSwipeDistX;
	private float _maxSwipeDistX;
	private float _maxSwipeDistY;

	private float _maxPowerUp = 200f;
	private float _maxPowerSide = 150f;
	private float _maxDistance = 100f;
		
	private Vector3 _startPos;
	private Vector3 _position;
	private bool _positionReset;

	private float _powerUp;
	private float _powerSide;
	
	public static bool _ball_1;
	public static bool _ball_2;
	public static bool _ball_3;
	public static bool _ball_4;
	
	private float lastTime;
	private Vector3 lastPos;
	
	
	// Use this for initialization
	void Start () {
		_currentBall = null;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0)) {
			if (_currentBall==null){
				hitBall();
			}
			else if (_currentBall!=null) {
				followBall();
				isSwipeUp();
			}
		}
		
		if (Input.GetMouseButtonDown(0)) {
			lastPos = Input.mousePosition;
			_startPos = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0)) {
			decideSwipe();
			addForce();
		}
	}

	/// <summary>
	/// Whenever the pointer does not rise between frames, the swipe restarts at the current
	/// position, so only the final unbroken upward stroke counts. For example, 50 px down then 120
	/// px up gives a 120 px swipe.
	/// </summary>
	void isSwipeUp(){
		float _y = Input.mousePosition.y - lastPos.y;
		if (_y <= 0){
			_startPos = Input.mousePosition;
			print("new position =>"+_startPos);
		}
		lastPos = Input.mousePosition;
	}
	
	void decideSwipe(){
		Vector3 _lastPos = Input.mousePosition;
		print("last position =>"+_lastPos);
		// Zeroed first, so a swipe too short to pass the checks below adds no force in that
		// direction.
		_powerUp = 0;
		_powerSide = 0;
		
		//up power
		Vector3 _up = new Vector3(0,_lastPos.y,0) - new Vector3(0,_startPos.y,0);
		if (_up.magnitude > _minSwipeDistY){
			float _y = (_lastPos.y-_startPos.y);
			if (_y>0){
				_powerUp = _y;
				if (_powerUp>_maxPowerUp){
					_powerUp = _maxPowerUp;
				}
			}
		}
		
		//side power
		Vector3 _side = new Vector3(_lastPos.x,0,0) - new Vector3(_startPos.x,0,0);
		// _minSwipeDistX is never assigned and stays 0, so any horizontal movement counts, clamped
		// to ±150.
		if (_side.magnitude > _minSwipeDistX){
			float _x = (_lastPos.x-_startPos.x);
			if (_x>0){
				if (_x>_maxPowerSide){
					_powerSide = _maxPowerSide;
				}
				else {
					_powerSide = _x;
				}
			}
			if (_x<0){
				if (_x<(_maxPowerSide*-1)){
					_powerSide = _maxPowerSide*-1;
				}
				else {
					_powerSide = _x;
				}
			}
		}
		
	}
	
	void hitBall() {
		Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit _hit;
		if (Physics.Raycast(_ray, out _hit)) {
			
			if (_hit.collider.name.Contains("ball_") && ballTouchCheckAllow(_hit.collider.name)) {
				_currentBall = _hit.collider.gameObject;
			}
		}
	}
	
	void followBall() {
		Vector3 _pos = Input.mousePosition;
		// Screen position at depth 100 from the camera.
		_pos.z = 100;
		_currentBall.GetComponent<Rigidbody>().isKinematic = true;
		_currentBall.transform.position = Camera.main.ScreenToWorldPoint(
		    _pos);
		ballTouchNotAllow(_currentBall.name);
	}
	
	void unForce(){
		_currentBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
		_currentBall.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		_currentBall.transform.rotation = Quaternion.identity;
	}
	
	void ballTouchNotAllow(string _name){
		if (_name.Equals("ball_1")){
			touchFollow._ball_1 = false;
		}
		else if (_name.Equals("ball_2")){
			touchFollow._ball_2 = false;
		}
		else if (_name.Equals("ball_3")){
			touchFollow._ball_3 = false;
		}
		else if (_name.Equals("ball_4")){
			touchFollow._ball_4 = false;
		}
	}
	
	bool ballTouchCheckAllow(string _name){
		if (_name.Equals("ball_1")){
			return touchFollow._ball_1;
		}
		else if (_name.Equals("ball_2")){
			return touchFollow._ball_2;
		}
		else if (_name.Equals("ball_3")){
			return touchFollow._ball_3;
		}
		else if (_name.Equals("ball_4")){
			return touchFollow._ball_4;
		}
		return false;
	}
	
	void addForce() {
		if (_currentBall!=null){
			print("FORWARD => "+_powerUp);
			print("SIDE => "+_powerSide);

			float _convertUp = 60f;
			float _convertForward = 40f;
			float _convertDistance = 100f;	//powerUpAndForward
			
			_currentBall.GetComponent<Rigidbody>().isKinematic = false;
			unForce();
			Vector3 _dir = Vector3.zero;
			// Up force is _powerUp × 60 and forward is _powerUp × 40 along -z; side force is the
			// raw pixel value. A 200 px swipe up and 50 px right gives (50, 12000, -8000).
			_dir += Vector3.up * _powerUp * _convertUp;
			_dir += Vector3.forward * _powerUp * _convertForward  * -1;
			_dir += Vector3.right * _powerSide;

			_currentBall.GetComponent<Rigidbody>().AddForce(_dir);
			_currentBall = null;
		}
	}
}
