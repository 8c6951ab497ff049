/*
 * A swipe-to-kick game. A press while the ball waits records the start point and time and enters
 * KICKING. During KICKING, FixedUpdate samples the first pointer position more than _distance
 * pixels from the start as the curve point. On release, a swipe longer than _curveDistance becomes
 * an impulse on the ball that bends toward the curve point, and the game enters END; a shorter
 * swipe returns the ball to WAIT. In END a click restarts the round, and key A or a multi-touch
 * restarts it in any state. Each restart clears the ball's motion and replaces the pin.
 */
using UnityEngine;

public class flick : MonoBehaviour {

	/// <summary>
	/// _power scales the forward part of the impulse and _direction the sideways part.
	/// </summary>
	private const float _power = 8;
	private const float _curve = 10.0f;
	private const float _curveMax = 150.0f;
	private const float _curveDistance = 100.0f;

	private const float _direction = 4;
	private const float _up = 0.02f;
	private const float _haveToThrowBallInSeconds = 3.0f;
	private const float _distance = 10.0f;
	private const float _distanceMax = 100.0f;
	private const float _stopDistanceToCurveForce = 20.0f;
	private const float _curveStopTime = 1.0f;
	
	/**
	 * ball
	 * */
	public GameObject _ball,_ballPosition;
	private bool bKicked;
	private float kickedTime;
	
	/**
	 * firstPoint
	 * */
	private Vector3 _firstPoint;
	
	/**
	 * _lastPoint
	 * */
	private Vector3 _lastPoint;
	
	private Vector3 _curvePoint;
	private float _curveValue;

	
	/**
	 * firstTime
	 * */
	private float _firstTime;
	
	/**
	 * MouseUpTime
	 * */
	private float _lastTime;
	
	/**
	 * Calculate Time when user swipe
	 * */
	private float _kickingTime;
	
	
	
	
	
	/**
	 * GAME STATE
	 * */
	private GAME_STATE _gameState;
	private enum GAME_STATE{
		PLAYING,
		STOP,
		END,
	}
	
	/**
	 * BALL STATE
	 * */
	
	private BALL_STATE _ballState;
	private enum BALL_STATE{
		WAIT,
		KICKING,
		KICKED,
	}
	
	/**
	 * CAMERA STATE
	 * */
	private CAMERA_STATE _cameraState;
	
	private enum CAMERA_STATE{
		WAIT,
		SET,
	}
	
	
	/**
	 * Level
	 * */
	public GameObject _pin,_pinPosition;
	private GameObject _rPin;

	


	// Use this for initialization ////////////
	void Start () {

		_curveValue = 0.1f;
		StartGameAgain();
	}
	
	void FixedUpdate(){

		/*
		 * curve
		 */
		if (_ballState == BALL_STATE.KICKING) {
			// Screen-space pixel distance of the pointer from the press point.
			float _currentDistance = Vector3.Distance(Input.mousePosition,_firstPoint);
			
			// Vector3.zero doubles as "not yet recorded", so only the first qualifying sample is
			// kept until the ball is reset.
			if(_currentDistance > _distance && Vector3.zero == _curvePoint){
				_curvePoint = Input.mousePosition;
			}
		} else if (_ballState == BALL_STATE.KICKED) {
			print("_curve");
		}
	
	}

	// Update is called once per frame ////////////
	void Update () {

		/**
		 * Mouse input
		 * */

		if (_gameState == GAME_STATE.PLAYING) {
			if (Input.GetMouseButtonDown (0)) {
			
				// The WAIT guard in OnMouseDown makes further calls during the same press do
				// nothing.
				OnMouseDown ();

			} else if (Input.GetMouseButtonUp (0)) {// if play
			
				OnMouseUp2 ();

			}

		}else if(_gameState == GAME_STATE.END){
			if (Input.GetMouseButtonUp (0)) {

				StartGameAgain();
			
			}
		}


		// This check runs after the state checks, so it can restart in the same frame that a
		// release was handled.
		if (Input.GetKeyDown (KeyCode.A) || Input.touchCount > 1) {


			StartGameAgain();

		}



		

	}


	/**
	  * Mouse input
	  */
	void OnMouseDown()
	{

		if (_ballState == BALL_STATE.WAIT) {
		
			_firstPoint = Input.mousePosition;
			 
			
			_firstTime = Time.time;
			_ballState = BALL_STATE.KICKING;
		}

		

	}

	void OnMouseUp2(){
		
		Vector3 _vector = Vector3.zero;

		
		_lastPoint = Input.mousePosition;
		
		
		_lastTime = Time.time;
		
		float _vectorSwipe = Vector3.Distance(_lastPoint, _firstPoint);
		

		// Worked example: first point (0,0), last point (100,200), curve point (70,100). xm is the
		// x of the straight swipe at the curve point's height: 0 − (−100·−100)/(−200) = 50, so
		// _curveValue = 20.
		if (_vectorSwipe > _curveDistance) {
		
			float xm = (_firstPoint.x)-(((_firstPoint.x) - (_lastPoint.x)) * ((_firstPoint.y) - _curvePoint.y )/((_firstPoint.y) - (_lastPoint.y)));
		
			_curveValue = _curvePoint.x - xm;
			

			// Continuing the example: xForce = −100 − 20 = −120 and yForce = −200. The impulse is
			// therefore forward 1600 (−200·8·−1) plus left −480, which points right.
			float xForce = _firstPoint.x - _lastPoint.x;

			xForce -= _curveValue;

			float yForce = _firstPoint.y - _lastPoint.y;

			_vector += Vector3.forward * yForce * _power*-1;
			_vector += Vector3.left * xForce * _direction;
			_ball.GetComponent<Rigidbody>().AddRelativeForce(_vector,ForceMode.Impulse);

			_ballState = BALL_STATE.KICKED;
			_gameState = GAME_STATE.END;

		}else{
			// A swipe too short to kick restores WAIT and clears the curve sample so the next
			// press starts fresh.
			_ballState = BALL_STATE.WAIT;
			_curvePoint = Vector3.zero;
		}
		
	}
	
	void UnForce(){
		_ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		_ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		_ball.transform.position = Vector3.zero;
		_ball.transform.rotation = Quaternion.identity;
		
		Destroy(_rPin);

	}
	
	void StartGameAgain(){

		// UnForce also destroys the previous pin; the new one is placed at _pinPosition with this
		// object's rotation.
		UnForce();
		_ball.transform.position = _ballPosition.transform.position;
		
		_rPin = (GameObject)Instantiate(_pin,_pinPosition.transform.position,transform.rotation);
		
		_gameState = GAME_STATE.PLAYING;
		_ballState = BALL_STATE.WAIT;
		_cameraState = CAMERA_STATE.WAIT;

		_curvePoint = Vector3.zero;
	}
	
	
	/// <summary>
	/// Returns 5.4 − 5·|rotation|, because _additionalPart matches the sign of the input. Example:
	/// −0.2 gives 5.4 − 1 = 4.4.
	/// </summary>
	float MakeTheBallCloserToCamera(float _cameraRotation){
		float closerAmount = 5;
		int _additionalPart = 1;
		
		if(_cameraRotation < 0) _additionalPart = -1;
		
		float currentPosition = 5.4f;
		currentPosition -= (_cameraRotation * closerAmount) * _additionalPart;
		
		return currentPosition;
	}
	
	/// <summary>
	/// Gives the x at depth _distance on the line through _start and _end in the x–z plane, using
	/// the same interpolation as the curve calculation.
	/// </summary>
	float CalculateAxis(Vector3 _start,Vector3 _end,float _distance){
		
		float _returnValue = (_start.x)-(((_start.x)-(_end.x))*((_start.z)-_distance)/((_start.z)-(_end.z)));
		
		return _returnValue;
	}
	Quaternion Rotation(Vector3 _start, Vector3 _end)
	{
		
		Vector3 _vector = _end - _start;
		
		Quaternion _rotation = Quaternion.LookRotation(_vector);
		
		
		return _rotation;
		
	}
	
			
}
