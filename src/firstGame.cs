/*
 * Runs a main menu. On start it signs the local user in to the platform's social service and
 * prints the saved level. It reads the SOUND and MUSIC settings from PlayerPrefs, lays out each
 * pair of on/off buttons to match, and shows one banner ad at the bottom and one at the top.
 * Button handlers play a click, change the settings, and either open the leaderboard or tear down
 * both banners before loading the "gameplay" scene. The static _sound and _music fields hold the
 * current settings for the rest of the program.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;

public class firstGame : MonoBehaviour {

	/// <summary>
	/// Static, so this reference outlives the menu instance across scene loads, while bannerView
	/// belongs to each instance; destroyBanner tears both down.
	/// </summary>
	private static BannerView bannerViewTop;

	private BannerView bannerView;
	
	private GameObject _soundOffButton;
	private GameObject _soundOnButton;
	/// <summary>
	/// Mirrors the SOUND key; clickSound plays only while this is 0.
	/// </summary>
	public static int _sound;
	public AudioClip _soundClick;
	
	
	private GameObject _musicOffButton;
	private GameObject _musicOnButton;
	public static int _music;

	// Use this for initialization
	void Start () {

		auth ();

		int level = PlayerPrefs.GetInt ("LastLevel");
		print ("level => " + level);

		_soundOffButton  = GameObject.Find("ButtonSound_1");
		_soundOnButton = GameObject.Find("ButtonSound_0");
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first launch both settings read
		// as 0 and take the _panelSoundOn and _panelMusicOn branches.
		_sound = PlayerPrefs.GetInt("SOUND");
		print ("SOUND => " + _sound);
		if(_sound==0){
			_panelSoundOn();
		}else{
			_panelSoundOff();
		}
		
		
		
		_musicOffButton  = GameObject.Find("ButtonMusic_1");
		_musicOnButton = GameObject.Find("ButtonMusic_0");
		
		_music = PlayerPrefs.GetInt("MUSIC");
		print ("MUSIC => " + _music);
		
		if(_music==0){
			_panelMusicOn();
		}else{
			_panelMusicOff();
		}


		RequestBanner (); 
		RequestBannerTop ();
	}

	private void auth(){
		if(!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					Debug.Log ("==iOS GC authenticate OK");
				}
				else
				{
					Debug.Log("==iOS GC authenticate Failed");
				}
			});
		}
	}

	private void leaderboard(){
		Social.ShowLeaderboardUI();
	}
	
	// Update is called once per frame
	void Update () {



	}


	public void panelExit(){
		Application.Quit ();
	}

	public void panelNewGame(){


		destroyBanner ();
		clickSound ();

		// The flag is set before LoadLevel so the gameplay scene can read which menu button was
		// chosen.
		gameEngine2._isNewGame = true;
		Application.LoadLevel ("gameplay");
	}

	public void panelContinue(){

		destroyBanner ();
		clickSound ();

		gameEngine2._isNewGame = false;
		Application.LoadLevel ("gameplay");
	}

	public void panelLeaderboard(){
		clickSound ();
		leaderboard ();
	}

	/**
	 * destroyBanner
	 * */
	private void destroyBanner(){
		// Any exception is swallowed. Because both banners share one try block, an exception from
		// the bottom banner skips the top banner's Hide and Destroy.
		try{
			bannerView.Hide();
			bannerView.Destroy(); 

			bannerViewTop.Hide();
			bannerViewTop.Destroy();
		}catch{

		}
	}

	/// <summary>
	/// Layout setter used by Start. It swaps only when the On button sits below the Off button, so
	/// afterwards On is above Off and a second call changes nothing.
	/// </summary>
	public void _panelSoundOff(){
		if(_soundOnButton.transform.position.y < _soundOffButton.transform.position.y){

			Vector3 _tmpPosition = _soundOnButton.transform.position;
			
			_soundOnButton.transform.position = _soundOffButton.transform.position;
			_soundOffButton.transform.position = _tmpPosition;
		}

	}
	/// <summary>
	/// Mirror of _panelSoundOff: it leaves the On button below the Off button, and a repeat call is
	/// a no-op.
	/// </summary>
	public void _panelSoundOn(){
		if(_soundOnButton.transform.position.y > _soundOffButton.transform.position.y){

			Vector3 _tmpPosition = _soundOffButton.transform.position;
			
			_soundOffButton.transform.position = _soundOnButton.transform.position;
			_soundOnButton.transform.position = _tmpPosition;
		}
	}


	/// <summary>
	/// The click plays before _sound changes, so it is heard only if sound was already 0. The swap
	/// here has no position check, so each call flips the pair whichever button is higher.
	/// </summary>
	public void panelSoundOff(){
	
		clickSound ();

		Vector3 _tmpPosition = _soundOnButton.transform.position;
		
		_soundOnButton.transform.position = _soundOffButton.transform.position;
		_soundOffButton.transform.position = _tmpPosition;


		
		_sound = 0;
		PlayerPrefs.SetInt("SOUND", 0);

	}
	/// <summary>
	/// Stores 1, after which clickSound stays silent. The click plays first, while _sound still
	/// holds its old value.
	/// </summary>
	public void panelSoundOn(){

		
		clickSound ();

		Vector3 _tmpPosition = _soundOffButton.transform.position;
		
		_soundOffButton.transform.position = _soundOnButton.transform.position;
		_soundOnButton.transform.position = _tmpPosition;



		_sound = 1;
		PlayerPrefs.SetInt("SOUND", 1);

	}


	/// <summary>
	/// PlayClipAtPoint creates a temporary source at this object's position, so the menu object
	/// needs no AudioSource of its own.
	/// </summary>
	private void clickSound(){
		if (_sound == 0) {
			AudioSource.PlayClipAtPoint (_soundClick, transform.position);
		}
	}




	/// <summary>
	/// The same conditional layout as _panelSoundOff, applied to the music buttons.
	/// </summary>
	public void _panelMusicOff(){
		if(_musicOnButton.transform.position.y < _musicOffButton.transform.position.y){
			
			Vector3 _tmpPosition = _musicOnButton.transform.position;
			
			_musicOnButton.transform.position = _musicOffButton.transform.position;
			_musicOffButton.transform.position = _tmpPosition;
		}
		
	}
	public void _panelMusicOn(){
		if(_musicOnButton.transform.position.y > _musicOffButton.transform.position.y){
			
			Vector3 _tmpPosition = _musicOffButton.transform.position;
			
			_musicOffButton.transform.position = _musicOnButton.transform.position;
			_musicOnButton.transform.position = _tmpPosition;
		}
	}
	
	public void panelMusicOff(){



		// The click is gated by _sound, not by _music.
		clickSound ();
		


		// The swap is unconditional, just as in panelSoundOff.
		Vector3 _tmpPosition = _musicOnButton.transform.position;
		
		_musicOnButton.transform.position = _musicOffButton.transform.position;
		_musicOffButton.transform.position = _tmpPosition;





		_music = 0;
		PlayerPrefs.SetInt("MUSIC", 0);
		
		print("music => " + _music);
	}
	public void panelMusicOn(){

		clickSound ();

		Vector3 _tmpPosition = _musicOffButton.transform.position;
		
		_musicOffButton.transform.position = _musicOnButton.transform.position;
		_musicOnButton.transform.position = _tmpPosition;


		_music = 1;
		PlayerPrefs.SetInt("MUSIC", 1);
		
		print("music => " + _music);
	}



	private void RequestBanner(){
		
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		// A smart banner at the bottom edge. It is given an empty request and shown straight away.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		
		bannerView.Show(); 
	}


	private void RequestBannerTop(){
		
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		// Same as RequestBanner, but anchored to the top and stored in the static field.
		bannerViewTop = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();
		// Load the banner with the request.
		bannerViewTop.LoadAd(request);
		
		bannerViewTop.Show(); 
	}




}
