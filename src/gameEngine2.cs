/*
 * Runs a timed basketball shooting level. A ball set is spawned; a held pointer picks a ball by
 * raycast, drags it sideways and maps the vertical drag to a power bar. On release the ball is
 * thrown with a force set by how far the bar lands from its target. Update drives play only while
 * the status is PLAYING; countdown ends the level and starts the finish panel, which compares
 * basketCount._basketPoint with a away score derived from the level. Panel buttons restart,
 * advance the level (saved in PlayerPrefs) or leave. Start must run initText before initLevel and
 * initGame, because both write to the text fields it looks up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class gameEngine2 : MonoBehaviour {
	private BannerView bannerViewTop;
	InterstitialAd interstitial;
	
	//burdan
	private float _minSwipeDistY = 10f;
	//buraya kadar gerek yok....

	private GameObject _currentBall;
	
	private GameObject _basket;
	private Vector3 _basketFirstPosition;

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

	/// <summary>
	/// _goodBar is the power-bar target that addForce and isGoodBar measure against, with ±0.12
	/// counted as good. _speed is the basket's horizontal speed, and its sign flips at each edge.
	/// </summary>
	private float _goodBar = 0.55f;
	private float _speed = 0.05f;
	
	private Scrollbar _scrollbar;
	private Image _scrollbarImage;
	
	private int _level;
	private int _awayScore;

	private Text _levelText;
	private Text _awayText;
	private Text _timeText;
	private Text _homeScoreText;

	private GameObject _panel;
	
	private enum GAME_STATUS {START = 0, PLAYING = 1,PAUSE  = 2,STOP = 3}
	private GAME_STATUS _gameStatus;

	private float _timeScale;
	private GameObject _pauseButton;
	private GameObject _playButton;
	private Button _nextLevelButton;

	private GameObject _allBall;
	
	/// <summary>
	/// _startTime is the live countdown in seconds. prepareStartTime rebuilds it from _startTimeC
	/// each level, and initGame raises it to at least _minStartTime.
	/// </summary>
	private float _startTime = 90;
	private float _startTimeC = 90;
	private float _minStartTime = 30;
	/// <summary>
	/// _homeLastPoint holds the total the player had when the current level began, so a restart can
	/// roll basketCount._basketPoint back to it.
	/// </summary>
	private int _homeLastScore;
	private int _homeLastPoint;
	
	private Text _gameStatusText;
	private Text _shootText1;
	private Text _shootText2;
	private Text _shootPercent;
	
	private int _shoot1;
	private int _shoot2;
	private int _shootCountLast;
	private int _shootCount;
	private bool _isBlinking = true;
	private int _awayC = 20;
	
	public static bool _isNewGame=false;

	// Sound
	public AudioClip _soundTimeout;
	public AudioClip _soundClick;
	public AudioClip _musicSound;

	private int _tryCount;

	public int KForward = 350;

	public GameObject _prefab;

	private GameObject _scoreBoard;
	
	void Start(){
		RequestBannerTop();
		RequestInterstitial();

		// Saved so menuPlay can restore the original scale after menuPause sets it to 0.
		_timeScale = Time.timeScale;

		_basket = GameObject.Find ("Basket");
		_basketFirstPosition = _basket.transform.position;

		_pauseButton 	= GameObject.Find("PauseButton");
		_playButton 	= GameObject.Find("PlayButton");
		_nextLevelButton = GameObject.Find("ButtonPlay").GetComponent<Button>();
		
		_panel			= GameObject.Find("PanelObject");

		//START INIT
		_currentBall = null;
		initText();
		initLevel();
		initGame(); 
		//initLevel sonrası initGame KULLAN


		StartCoroutine(BlinkText());
		StartCoroutine(BlinkStars());
		// Music plays only when firstGame._music is 0; firstGame._sound gates the click and
		// timeout clips the same way.
		if (firstGame._music==0){
			AudioSource.PlayClipAtPoint(_musicSound, transform.position);
		}
	}
	
	//LEVEL UP SONRASI CALISMAYACAK
	public IEnumerator BlinkText()
	{
		Text _bonusText = GameObject.Find("BonusText").GetComponent<Text>();
		// Toggles the text every half second, a one-second cycle, for as long as _isBlinking stays
		// true.
		while (_isBlinking)
		{
			_bonusText.text = string.Empty;
			yield return new WaitForSeconds(0.5f);
			_bonusText.text = "bonus";
			yield return new WaitForSeconds(0.5f);
		}
	}

	private void initFirstLevel(){
		_homeLastScore = 0;
		_homeLastPoint = 0;
		_shootCount = 0;
		_shootCountLast = 0;
		_level = 1;
		_startTime = _startTimeC;
	}
	
	private void initLevel(){
		_homeLastScore = 0;
		_homeLastPoint = 0;
		_shootCount = 0;
		_shootCountLast = 0;
		// _isNewGame is static and set outside this method. A continued game restores the level
		// and points from PlayerPrefs instead.
		if (_isNewGame)
		{
			_level = 1;
			basketCount._basketPoint=0;
			basketCount._basketCount=0;
		}
		else
		{
			_level = PlayerPrefs.GetInt("LastLevel");
			_homeLastPoint = PlayerPrefs.GetInt("LastPoint");
			// PlayerPrefs.GetInt returns 0 for a missing key, so a run with no saved level starts
			// at level 1.
			if (_level<2){
				_level = 1;
			}
			// Writes to _homeScoreText, so initText must already have run.
			initLevelAgain();
		}

		print("isNewGame => "+_isNewGame);
		print("level4 => "+_level);
	}
	
	private void initLevelAgain(){
		// Rolls the point total back to its value at the level's start and clears the basket
		// count, so a restart drops what the failed attempt scored.
		basketCount._basketPoint=_homeLastPoint;
		basketCount._basketCount=0;
		_shootCount = 0;
		
		_homeScoreText.text = _homeLastPoint.ToString();
	}
	
	private void initLevelUp(){
		_homeLastScore = 0;
		// Points carry over: the next level starts from the current total, and the away score it
		// must beat is cumulative as well (see prepareStartTime).
		_homeLastPoint = basketCount._basketPoint;
		_shootCountLast = 0;
		_level = _level+1;
		
		basketCount._basketCount=0;
		_shootCount = 0;

		// Saved so initLevel can resume at this level when the scene loads with _isNewGame false.
		PlayerPrefs.SetInt("LastLevel", _level);
		PlayerPrefs.SetInt("LastPoint", _homeLastPoint);
	}
	
	void initGame(){
		// Removes the previous ball set so a restart or level up begins with fresh balls at
		// ballPosition.
		Destroy(_allBall);
		
			_allBall = (GameObject)Instantiate(_prefab, Vector3.zero, Quaternion.identity);
		
		_allBall.transform.position = GameObject.Find("ballPosition").transform.position;
		_basket.transform.position = _basketFirstPosition;
		_homeLastScore = 0;
		_shootCount = 0;
		_shootCountLast = 0;
		
		prepareStartTime();
		if (_startTime < _minStartTime){
			_startTime = _minStartTime;
		}
		_awayText.text = _awayScore.ToString();
		_isTimeBlinking = false;
		
		_gameStatus = GAME_STATUS.PLAYING;	//START / PLAYING / PAUSE / STOP
		_levelText.text = _level.ToString();
		// Basket speed grows with the level: level 3 gives 0.03, which is raised to 0.05; level 20
		// gives 0.2; above level 90 it is held at 0.9. moveBasket runs only from level 2.
		_speed = _level/100f;
		if (_speed<0.05f){
			_speed = 0.05f;
		}
		else if (_speed>0.9f){
			_speed = 0.9f;
		}
	}
	
	/// <summary>
	/// Called with _i = 0 to level-1. _i = 0 resets the time to 90; _i of 1–4 cuts 5 s each, 5–10
	/// cuts 2 s each, and above 10 cuts 1 s each. Each step adds two thirds of the resulting time,
	/// rounded up, to the away score. Level 1 gives 90 s and 60; level 2 gives 85 s and 60+57 =
	/// 117; level 3 gives 80 s and 171.
	/// </summary>
	private void decreaseStartTime(int _i){
		if (_i > 10){
			_startTime = _startTime-1f;
		}
		else if (_i > 4){
			_startTime = _startTime - 2f;
		}
		else if (_i > 0){
			_startTime = _startTime - 5f;
		}
		else {
			_startTime = _startTimeC;
		}
		_awayScore = _awayScore + Convert.ToInt32(Math.Ceiling((_startTime/3)*2));
	}
	
	private void prepareStartTime(){
		// Zeroing here and resetting the time at i = 0 make the result depend only on _level, not
		// on earlier calls.
		_awayScore = 0;
		for (int i=0;i<_level;i++){
			decreaseStartTime(i);
		}
	}
	
	void initText(){
		_scrollbar 			= GameObject.Find("PowerBar").GetComponent<Scrollbar>();
		_scrollbar.size = 0f;
		_scrollbarImage 	= GameObject.Find("Handle").GetComponent<Image>();
		_scrollbarImage.color = Color.red;

		_timeText 			= GameObject.Find("TimeText").GetComponent<Text>();
		_awayText 			= GameObject.Find("AwayScoreText").GetComponent<Text>();
		_levelText 			= GameObject.Find("LevelScoreText").GetComponent<Text>();
		_homeScoreText 		= GameObject.Find("HomeScoreText").GetComponent<Text>();
		
		_shootText1 		= GameObject.Find("PSBallShootText1").GetComponent<Text>();
		_shootText2 		= GameObject.Find("PSBallShootText2").GetComponent<Text>();
		_shootPercent 		= GameObject.Find("PSBallPercentText").GetComponent<Text>();
		_gameStatusText 	= GameObject.Find("PStatusText").GetComponent<Text>();
	}
	
	void Update(){
		// While paused, Time.deltaTime is 0, so the countdown and the basket freeze, but input is
		// still read.
		if (_gameStatus == GAME_STATUS.PLAYING) {
			if (_level > 1){
				moveBasket();
			}
			countdown();

			// On the press frame this block runs before the ButtonDown block, so the ball is
			// picked and _startPos is set in the same frame. While the pointer is held with a
			// ball, the ball follows the pointer and the bar tracks the drag.
			if (Input.GetMouseButton(0)) {
				if (_currentBall==null){
					hitBall();
				}
				else if (_currentBall!=null) {
					followBall();
					calculateCurrent();
				}
			}

			if (Input.GetMouseButtonDown(0)) {
				lastTime = 0;
				_startPos = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp(0)) {
				mouseUp();
			}
			
		}
	}

	private void mouseUp(){
		_tryCount = 0;
		_lastP = Vector3.zero;
		lastTime = 0;
		addForce();
	}

	private string _tt;
	private bool _isTimeBlinking;
	void countdown(){
		_startTime -= Time.deltaTime;
		// Rounds up, so the display shows 1 until the time actually passes 0; e.g. 65.2 s gives
		// 66, shown as "01:06" through integer division for the minutes.
		int _sec = Mathf.CeilToInt(_startTime);
		float _s = _sec % 60;
		float _m = _sec / 60;
		
		_tt = string.Format("{0:00}:{1:00}", _m,_s);
		// Under 5 s the display is left to BlinkTimeText, which the flag starts only once. Going
		// back above 5 s clears the flag, which ends that coroutine's loop.
		if (_startTime<5){
			if (!_isTimeBlinking){
				_isTimeBlinking = true;
				StartCoroutine(BlinkTimeText());
			}
		}
		else {
			_isTimeBlinking = false;
			_timeText.text = _tt;
		}
		
		// prepareFinishPanel sets the status to STOP before its first yield, so Update stops
		// calling countdown from the next frame and this runs once per level.
		if (_startTime < 0){
			_startTime = 0;
			StartCoroutine(prepareFinishPanel());
			timeoutSound();
		}
	}

	//FINISH LEVEL UP SONRASI CALISMAYACAK
	public IEnumerator BlinkTimeText()
	{
		while (_isTimeBlinking)
		{
			_timeText.text = string.Empty;
			yield return new WaitForSeconds(0.5f);
			_timeText.text = _tt;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	//FINISH LEVEL UP SONRASI CALISMAYACAK
	public IEnumerator BlinkStars()
	{
		int _i = 1;
		while (true)
		{
			// Cycles stars_1 through stars_8, lighting each one yellow for 0.4 s before turning it
			// black and moving on, without end.
			if (_i>8){
				_i=1;
			}
			GameObject.Find("stars_"+_i).GetComponent<Image>().color = Color.yellow;
			yield return new WaitForSeconds(0.4f);
			GameObject.Find("stars_"+_i).GetComponent<Image>().color = Color.black;
			_i++;
		}
	}
	
	private void ReportScore(long score, string leaderboardID) {
		Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore(score, leaderboardID, success => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}
	
	IEnumerator prepareFinishPanel(){
		// Keeps the best total ever in PlayerPrefs and reports that best, not the current total.
		int _gameCenter = PlayerPrefs.GetInt("GameCenterScore");
		if (basketCount._basketPoint>_gameCenter){
			PlayerPrefs.SetInt("GameCenterScore", basketCount._basketPoint);
			_gameCenter = basketCount._basketPoint;
		}
		string _lId = "YOUR_LEADERBOARD_ID";
		if (_lId!=string.Empty){
			ReportScore(_gameCenter, _lId);
		}
		
		//Finish
		_gameStatus = GAME_STATUS.STOP;
		yield return new WaitForSeconds(2f);
		string _s = "GAME OVER";
		_gameStatusText.color = Color.red;
		_nextLevelButton.interactable = false;

		// Winning needs strictly more points than the away score; a tie is a loss and leaves the
		// next-level button disabled.
		if (basketCount._basketPoint>_awayScore){
			_s = "SUCCESS";
			_gameStatusText.color = Color.green;
			_nextLevelButton.interactable = true;
		}
		_gameStatusText.text = _s;
			
		_shootText2.text = basketCount._basketCount.ToString();
		_shootText1.text = _shootCount.ToString();
		
		float _percent = 0;
		if (basketCount._basketCount>0){
			// Hit rate is baskets divided by shots; e.g. 3 of 4 gives 0.75, shown as "%75".
			_percent = ((float)basketCount._basketCount/(float)_shootCount);
		}
		string _tt = string.Format("{0:00}",(_percent*100));
		_shootPercent.text = "%"+_tt;
		// Slides the panel into view; hidePanel moves it back out to x = 7.
		_panel.GetComponent<RectTransform>().localPosition = new Vector3 (-0.95f, -2.45f, -1.91f);

		yield return new WaitForSeconds(1f);
		ShowInterstitial();
	}
	
	void calculatePower(){
		// Takes the pointer's vertical offset above the ball on screen, clamps it to 100–500
		// pixels and divides by 10, giving 10–50; e.g. 320 px gives 32. The horizontal offset is
		// kept unclamped.
		Vector3 _cam = Camera.main.WorldToScreenPoint(_currentBall.transform.position);
		Vector3 dif = Input.mousePosition-_cam;
		_powerUp = dif.y;
		_powerSide = dif.x;
		if (_powerUp>500f){
			_powerUp = 500;
		}
		if (_powerUp<100f){
			_powerUp = 100;
		}
		_powerUp = _powerUp/10; 
	}


	
	Vector3 _lastP = Vector3.zero;
	/// <summary>
	/// Grows the bar by the vertical pointer movement since the previous sample, or since the press
	/// on the first sample, times 0.06 and the frame time. mouseUp zeroes _lastP so each drag
	/// starts again from _startPos.
	/// </summary>
	void PowerBarTest(){
		Vector3 z;
		if (_lastP!=Vector3.zero){
			z = Input.mousePosition - _lastP;
		}
		else {
			z = Input.mousePosition - _startPos;
		}

		float add = z.y*0.06f;
			_scrollbar.size+=add*Time.deltaTime;
			isGoodBar();
		_lastP = Input.mousePosition;
	}
	
	void isGoodBar(){
		// The green band runs from 0.43 to 0.67 inclusive.
		if (_scrollbar.size <= (_goodBar+0.12)&&_scrollbar.size >= (_goodBar-0.12)){
			_scrollbarImage.color =  Color.green;
		}
		else {
			_scrollbarImage.color = Color.red;
		}
	}

	void calculateCurrent(){
		// Maps the vertical drag since the press onto the bar: 0–600 pixels, clamped and scaled to
		// 0–1. A drag of 330 px up hits the 0.55 target; dragging downward keeps the bar at 0.
		Vector3 lastPosDel = Input.mousePosition - _startPos;
		
		lastTime+=Time.deltaTime;			
		
		float _minDelta = 0;
		
		float _maxD = 600;
		float _minD = 0;
		if (lastPosDel.y >= _maxD){
			lastPosDel.y = _maxD;
		}
		else if (lastPosDel.y <= _minD){
			lastPosDel.y = _minD;
		}
		float _val = (lastPosDel.y - _minD) / (_maxD);
		
		_scrollbar.size = _val;
		isGoodBar();
	}
	
	void newMouseUp(){
		// Throws only once the bar is above 0.2.
		if (_scrollbar.size > 0.2f){
			mouseUp();
		}
	}
	
	void calculateDelta(){
		// Sets side power to the horizontal movement since lastPos, clamped to ±10, with up power
		// fixed at 10. It then resets lastPos and lastTime for the next sample.
		lastTime+=Time.deltaTime;
		Vector3 lastPosDel = Input.mousePosition - lastPos;
		
		print("delta Y :"+lastPosDel.y);
		print("delta X :"+lastPosDel.x);

		int _max = 10;
		if (lastPosDel.x>_max){
			_powerSide = _max;
		}
		else if (lastPosDel.x<(_max*-1)){
			_powerSide = _max*-1;
		}
		else {
			_powerSide = lastPosDel.x;
		}
		_powerUp = 10;

		print("delta distance : "+lastPosDel.magnitude+ " delta time :"+lastTime);

		lastPos = Input.mousePosition;
		lastTime = 0;
		
	}
	
	void decideSwipe(){
		// Up power is the upward drag since _startPos when it exceeds 10 px, capped at 200. Side
		// power is the horizontal drag beyond _minSwipeDistX, clamped to ±150.
		Vector3 _lastPos = Input.mousePosition;
		print("last position =>"+_lastPos);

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
		// Only colliders with "ball_" in their name and an allowing touchFollow flag can be
		// picked. Picking resets the bar to empty and red.
		Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit _hit;
		if (Physics.Raycast(_ray, out _hit)) {
			
			if (_hit.collider.name.Contains("ball_") && ballTouchCheckAllow(_hit.collider.name)) {
				_currentBall = _hit.collider.gameObject;
				_scrollbar.size = 0;
				_scrollbarImage.color = Color.red;
			}
		}
	}

	void followBall() {
		// Forcing y to 0 and z to 1 keeps the ball on the bottom screen row, 1 unit in front of
		// the camera, so it tracks only the pointer's horizontal position. Making it kinematic
		// stops physics from moving it while held, and clearing its touchFollow flag stops it
		// being picked again.
		Vector3 _pos = Input.mousePosition;
		_pos.z = 1;
		_pos.y = 0;
		_currentBall.GetComponent<Rigidbody>().isKinematic = true;
		_currentBall.transform.position = Camera.main.ScreenToWorldPoint(
		    _pos);
		ballTouchNotAllow(_currentBall.name);
	}
	
	void moveBasket(){
		// Snapping to the edge before reversing keeps x within -0.3 to 0.3 even when a long frame
		// overshoots.
		if (_basket.transform.position.x>0.3f){
			moveBasketPosition(0.3f);
			_speed = _speed*-1;
		}
		else if (_basket.transform.position.x<-0.3f){
			moveBasketPosition(-0.3f);
			_speed = _speed*-1;
		}
		_basket.transform.position = new Vector3(_basket.transform.position.x+(_speed*Time.deltaTime), _basket.transform.position.y, _basket.transform.position.z);
	}
	
	void moveBasketPosition(float _f){
		_basket.transform.position = new Vector3 (_f, 
	                                          _basket.transform.position.y,
	                                          _basket.transform.position.z);
	}

	void unForce(){
		// Clears motion left from before, so the throw depends only on the force added next.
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
	
	/// <summary>
	/// Names other than ball_1 to ball_4 return false and can't be picked.
	/// </summary>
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
			
			_currentBall.GetComponent<Rigidbody>().isKinematic = false;
			unForce();
			
			
			// _f is the bar's distance from the 0.55 target. Within ±0.12: above 0.07 becomes
			// 0.07, and below -0.05 becomes -0.03. Above 0.2 it gains 0.6; from 0.12 to 0.2 it
			// becomes 0.2; below -0.12 it stays. Examples: bar 0.60 gives 0.05, forward 355 and up
			// 605; bar 0.45 gives -0.03, 347 and 597; bar 0.72 gives 0.2, 370, and up 600 because
			// the 0.2 is reset to 0; bar 0.90 gives 0.95, 445 and 695; bar 0.20 gives -0.35, 315
			// and 565.
			float _f = _scrollbar.size-_goodBar;
			
			if ((_f>0 && _f<0.12f) || (_f<0 && _f>-0.12f)){ //GOOD
				if (_f>0.07f){
					_f=0.07f;
				}
				else if (_f<(-0.05f)){
					_f=-0.03f;
				}
			}
			else if (_f>0.2){ //OVERPOWER
				_f += 0.6f;
			}
			else if (_f>0){ //TOO SHORT
				_f = 0.2f;
			}
			
			float _HAND = 350 + ((_f)*100);
			if (_f == 0.2f){
				_f = 0;
			}
			float _UP = 600 + (_f*100);
			
			
			Vector3 _dir = Vector3.zero;
			_dir += Vector3.up * _UP;
			_dir += Vector3.forward * _HAND ;

			_currentBall.GetComponent<Rigidbody>().AddForce(_dir);
			_currentBall = null;
			// Counted only for throws that had a ball; this feeds the finish panel's shot count
			// and hit rate.
			_shootCount++;
		}
	}
	
	void addNewForce() {
		if (_currentBall!=null){
			_currentBall.GetComponent<Rigidbody>().isKinematic = false;
			unForce();
			
			Vector3 _dir = Vector3.zero;
			// Releases the ball like addForce but with fixed forces, 600 up and KForward forward,
			// and counts no shot.
			_dir += Vector3.up * 600;
			_dir += Vector3.forward * KForward;
			_currentBall.GetComponent<Rigidbody>().AddForce(_dir);
			_currentBall = null;
		}
	}
	
	void timeoutSound(){
		if (firstGame._sound==0){
			AudioSource.PlayClipAtPoint(_soundTimeout, transform.position);
		}
	}
	
	//PAUSE
	public void menuPause() {
		clickSound();
		// Freezes the countdown and physics. The two buttons swap positions, so the button that
		// shows toggles.
		Time.timeScale = 0;
		Vector3 _vNew = _playButton.transform.position;
		_playButton.transform.position = _pauseButton.transform.position;
		_pauseButton.transform.position = _vNew;
	}
	//PLAY
	public void menuPlay() {
		clickSound();
		Time.timeScale = _timeScale;
		Vector3 _vNew = _pauseButton.transform.position;
		_pauseButton.transform.position = _playButton.transform.position;
		_playButton.transform.position = _vNew;
	}
	//PANEL MENU
	public void panelMenu() {
		clickSound();
		destroyBanner();
		// Hides and destroys the banner first; any exception from that is ignored, so the menu
		// scene still loads.
		Application.LoadLevel(0);
	}
	//PANEL RESTART
	public void panelRestart() {
		clickSound();
		hidePanel();
		// Rolls the points back to the level start and rebuilds the same level's time and away
		// score.
		initLevelAgain();
		initGame();
	}
	//PANEL NEXT
	public void panelLevelUp() {
		clickSound();
		hidePanel();
		// initLevelUp must run before initGame so that the timer and away score are computed for
		// the new level.
		initLevelUp();
		initGame();
	}
	
	void hidePanel(){
		_panel.GetComponent<RectTransform>().localPosition = new Vector3 (7f, -2.45f, -1.91f);
	}
	
	//SOUND
	void clickSound(){
		if (firstGame._sound==0){
			AudioSource.PlayClipAtPoint(_soundClick, transform.position);
		}
	}
	
	
    private void RequestBannerTop()
    {
	string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

	// Smart-size banner fixed at the top, shown right away while its ad loads.
	bannerViewTop = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
	bannerViewTop.AdLoaded += HandleAdLoaded;
	bannerViewTop.LoadAd(new AdRequest.Builder().Build());
	bannerViewTop.Show();
	}
	
	 public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }


    private void RequestInterstitial()
    {
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		interstitial = new InterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    // Show the interstitial ad method...
    private void ShowInterstitial()
    {
		// Range(0,100) yields 0–99, so above 64 covers 35 values: about a 35% chance, and only if
		// the ad has loaded.
		int _r = UnityEngine.Random.Range(0,100);
		MonoBehaviour.print("rnd=> "+_r);
		if (_r>64)
		{
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
			}
		}
    }
	
	//banner destroy
	private void destroyBanner(){
		try{
			bannerViewTop.Hide();
			bannerViewTop.Destroy();
		}
		catch
		{
		}
	}
}
