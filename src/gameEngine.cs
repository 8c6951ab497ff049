/*
 * Drag-and-throw play with a countdown clock. Each frame the remaining time is written to
 * TimeText. While the button is held, a raycast picks a "ball_" object that touchFollow still
 * allows; the picked ball then follows the pointer as a kinematic body, and its touchFollow flag
 * is cleared. On release, calculateDelta turns the pointer's movement over the last held frame
 * into side power, clamped to ±10, with up power fixed at 10. addNewForce then throws the ball and
 * drops the selection. decideSwipe and addForce hold an alternative power model based on the whole
 * swipe.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameEngine : MonoBehaviour
{

		private GameObject _currentBall;
		private float _minSwipeDistX;
		private float _maxSwipeDistX;
		/// <summary>
		/// Thresholds and caps read by decideSwipe. _minSwipeDistX is never set, so it stays 0 and
		/// any horizontal movement passes.
		/// </summary>
		private float _minSwipeDistY = 10f;
		private float _maxSwipeDistY;

		private float _maxPowerUp = 200f;
		private float _maxPowerSide = 150f;
		private float _maxDistance = 100f;

		private Vector3 _startPos;

		private Vector3 _position;
		private bool _positionReset;

		/// <summary>
		/// Seconds left on the clock.
		/// </summary>
		private float _startTime = 80f;

		private float _powerUp;
		private float _powerSide;

	public static bool _ball_1,_ball_2,_ball_3,_ball_4;
		// Use this for initialization
		void Start ()
		{
				_currentBall = null;
		}

		// Update is called once per frame
		void Update ()
		{

				countdown ();

		
				if (Input.GetMouseButton (0)) {

						// Selection and following are exclusive within a frame, so a ball picked
						// this frame starts following on the next one.
						if(_currentBall == null){
							hitBall();
						}else if(_currentBall != null){
							
							followBall ();
					// Updated every held frame, so on release lastPos is the pointer position of
					// the previous frame.
					lastPos = Input.mousePosition;
						}
						
						


				}

				if (Input.GetMouseButtonDown (0)) {

			lastPos = Input.mousePosition;


						_startPos = Input.mousePosition;
		
				}
		
				// GetMouseButton is already false in the release frame, so the delta covers only
				// the final frame's movement.
				if (Input.GetMouseButtonUp (0)) {

			calculateDelta ();

						addNewForce ();
				}
		}

	private float lastTime;
	private Vector3 lastPos;
		private void countdown ()
		{

				// Clamped at zero, so the clock stops at "00:00". Example: 75.3 rounds up to 76,
				// which gives minutes 1 (integer division) and seconds 16, displayed as "01:16".
				_startTime -= Time.deltaTime; 

				if (_startTime < 0f)
						_startTime = 0.0f;
		
				int _tmp_time = Mathf.CeilToInt (_startTime);
		
				float seconds = (_tmp_time % 60);
				float minutes = _tmp_time / 60;
		
				string time = string.Format ("{0:00}:{1:00}", minutes, seconds);
		
				GameObject _object = GameObject.Find ("TimeText");
				Text textUi = _object.GetComponent<Text> ();
				textUi.text = time;

		}

	private void calculateDelta(){
		
		// lastTime is only logged and is reset to 0 below.
		lastTime += Time.deltaTime;
		
		Vector3 deltaV = (Input.mousePosition - lastPos);
		
		Debug.Log ("delta Y :" + deltaV.y);
		Debug.Log ("delta X :" + deltaV.x);

		int deltaXMax = 10;

	
		// Example: a delta x of 25 gives 10, −30 gives −10, and −3 is kept as −3.
		if (deltaV.x > deltaXMax) {
			_powerSide = deltaXMax;
	} else if(deltaV.x<deltaXMax*-1){
			_powerSide = deltaXMax*-1;
	}else{
			_powerSide =  deltaV.x;
	}

		_powerUp = 10f;
		
		Debug.Log ("delta distance : " + deltaV.magnitude + " delta time :" + lastTime);
		
		lastPos = Input.mousePosition;
		lastTime = 0;

	}



		/// <summary>
		/// Up power is the rise since the press, but only for an upward rise of more than 10
		/// pixels, capped at 200. Side power is the horizontal travel clamped to ±150. A leftover
		/// value stays when a branch does not apply.
		/// </summary>
		private void decideSwipe ()
		{

				Vector3 lastPosition = Input.mousePosition;
		print("last position =>" + lastPosition);
				
				Vector3 firstPositionY = new Vector3 (0, lastPosition.y, 0); 
				Vector3 startPosY = new Vector3 (0, _startPos.y, 0); 
				float vectorSwipeY = (firstPositionY - startPosY).magnitude;

				if (vectorSwipeY > _minSwipeDistY) { // up
						float valueY = lastPosition.y - _startPos.y;

						if (valueY > 0) {
								_powerUp = valueY;
			
				if(_powerUp>_maxPowerUp){
					_powerUp = _maxPowerUp;
				}
			
						}

				}

				/**
	 * side
	 * */

				Vector3 firstPositionX = new Vector3 (lastPosition.x, 0, 0); 
				Vector3 startPosX = new Vector3 (_startPos.x, 0, 0); 
				float vectorSwipeX = (firstPositionX - startPosX).magnitude;

				if (vectorSwipeX > _minSwipeDistX) {
						float valueX = (lastPosition.x - _startPos.x) ;
						if (valueX > 0) { // right
								if (valueX > _maxPowerSide) {
										_powerSide = _maxPowerSide;
								} else {
										_powerSide = valueX;
								}
			
						}
			
						if (valueX < 0) { //left

								if (valueX < (_maxPowerSide * -1)) {
										_powerSide = _maxPowerSide * -1;
								} else {
										_powerSide = valueX;
								}


					
						}
				}

		}

		void hitBall ()
		{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				
				RaycastHit hitInfo ;
				
				if (Physics.Raycast (ray, out hitInfo)) {
								
								if(hitInfo.collider.name.Contains ("ball_")){
					
										// Only names ball_1 to ball_4 can pass; any other "ball_"
										// name is rejected by ballTouchCheckAllow.
										if(ballTouchCheckAllow(hitInfo.collider.name)){
												_currentBall = hitInfo.collider.gameObject;
								
										}
								}
						
				}
				
		}


		void followBall ()
		{

				Vector3 _position = Input.mousePosition;
				
				// With z = 1, the ball is placed one world unit in front of the camera under the
				// pointer.
				_position.z = 1;
				// Kinematic while dragged, so physics does not fight the position set each frame.
				_currentBall.GetComponent<Rigidbody>().isKinematic = true;
				
				_currentBall.transform.position = Camera.main.ScreenToWorldPoint (_position);
				
				
				// Clears this ball's flag, so once released it cannot be picked again until
				// touchFollow sets the flag back.
				ballTouchNotAllow(_currentBall.name);
				
		}


		void unForce ()
		{
				_currentBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
				_currentBall.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				_currentBall.transform.rotation = Quaternion.identity;
				

			
		}

	private void ballTouchNotAllow(string _name){
		
		if (_name.Equals ("ball_1")) {
			touchFollow._ball_1 = false;
		}else if (_name.Equals ("ball_2")) {
			touchFollow._ball_2 = false;
		}else if (_name.Equals ("ball_3")) {
			touchFollow._ball_3 = false;
		}else if (_name.Equals ("ball_4")) {
			touchFollow._ball_4 = false;
		} 
		
	}

	/// <summary>
	/// Unknown names return false.
	/// </summary>
	private bool ballTouchCheckAllow(string _name){
		
		if (_name.Equals ("ball_1")) {
			return touchFollow._ball_1;
		}else if (_name.Equals ("ball_2")) {
			return touchFollow._ball_2;
		}else if (_name.Equals ("ball_3")) {
			return touchFollow._ball_3;
		}else if (_name.Equals ("ball_4")) {
			return touchFollow._ball_4;
		} 
		

		return false;	
	}


		/// <summary>
		/// Unlike addNewForce, this version pushes along negative forward, leaves side power
		/// unscaled and does not reset the powers.
		/// </summary>
		void addForce ()
		{
			
				if (_currentBall != null) {

						Debug.Log ("FORWARD => " + _powerUp);
						Debug.Log ("SIDE => " + _powerSide);

						float _convertUp = 60;
						float _convertForward = 40;
						float _convertDistance = 100;
			
			
						_currentBall.GetComponent<Rigidbody>().isKinematic = false;

						unForce (); // stop ball

						Vector3 _vector = Vector3.zero;

						_vector += Vector3.up * _powerUp  * _convertUp;
						_vector += Vector3.forward * _powerUp  * _convertForward * -1;
						_vector += Vector3.right * _powerSide ;
			
			
						_currentBall.GetComponent<Rigidbody>().AddForce (_vector);
			
						_currentBall = null;

			
				}
		}

	void addNewForce ()
	{
		
		if (_currentBall != null) {
			
			Debug.Log ("FORWARD => " + _powerUp);
			Debug.Log ("SIDE => " + _powerSide);
			
			float _convertUp = 60;
			float _convertForward = 40;
			float _convertSide = 10;
			
			
			// Made non-kinematic before unForce, so the throw starts from zero velocity and spin.
			_currentBall.GetComponent<Rigidbody>().isKinematic = false;
			
			unForce (); // stop ball
			
			Vector3 _vector = Vector3.zero;

			// With the fixed up power of 10 and side power 10, the force is up 600, forward 400
			// and right 100.
			_vector += Vector3.up * _powerUp  * _convertUp;
			_vector += Vector3.forward * _powerUp  * _convertForward ;
			_vector += Vector3.right * _powerSide * _convertSide;
			
			
			_currentBall.GetComponent<Rigidbody>().AddForce (_vector);
			
			_currentBall = null;

			// Cleared so a later release without a new calculateDelta cannot reuse old power.
			_powerUp = 0;
			_powerSide = 0;
			
		}
	}


}
