/*
 * Runs the startup splash: it sets the frame rate and resolution, writes first-install PlayerPrefs
 * defaults and fixes landscape orientation, and then a coroutine plays a timed fade sequence,
 * waits until ncObj reports its HTTP work done and loads either the menu or the daily-rewards
 * scene.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;

public class splash : MonoBehaviour {
	public GameObject NordaRoLogo;
	public GameObject Splash;
	public GameObject Splash1;
	public GameObject logo_splash;
	public GameObject players;
	public GameObject SplashSound ;
	public GameObject AdsPrefabIOS;

	private Neocortex ncObj;

	void Awake(){
		Debug.Log ("Splash_Awake");
		ncObj = Neocortex.getInstance ();
		Application.targetFrameRate = 45;

        // FOR MULTISCREEN STRETCH BY DEFAULT
		Screen.SetResolution((int)(Screen.width * 0.75f), (int)(Screen.height * 0.75f), true);
    }

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so the defaults are written only on the first
        // launch, after which FirstInstall is set to 1.
        if (PlayerPrefs.GetInt("FirstInstall")==0)
        {
            PlayerPrefs.SetInt("PowerShot", 2);
            PlayerPrefs.SetInt("UpperShot", 2);
            PlayerPrefs.SetInt("ScoopShot", 2);
            PlayerPrefs.SetInt("HelicopterShot", 2);
            PlayerPrefs.SetInt("InGameCoins",50); 
			PlayerPrefs.SetInt ("FirstInstall", 1);
        }
     

		 // Forces landscape left first; AutoRotation then lets the device turn only between the
		 // two landscape orientations enabled here.
		 Screen.orientation = ScreenOrientation.LandscapeLeft;
		 Screen.autorotateToLandscapeLeft = true;
		 Screen.autorotateToLandscapeRight = true;
		 Screen.autorotateToPortrait = false;
		 Screen.autorotateToPortraitUpsideDown = false;

		 Screen.orientation = ScreenOrientation.AutoRotation;
		 Debug.Log ("Splash_Start");

		 iTween.CameraFadeAdd();
		 Splash.SetActive(false);
		 Splash1.SetActive(false);
		 logo_splash.SetActive(false);
		 players.SetActive (false);
		 StartCoroutine (SwitchSplashScreen ());

		TapjoyUnity.Tapjoy.SetGcmSender("YOUR_GCM_SENDER_ID");

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Timeline after one frame: 2 s hold, 1 s fade out, 1 s pause, splash with sound and fade-in
	/// held 6 s, 1 s fade out, then the load check.
	/// </summary>
	private IEnumerator SwitchSplashScreen(){
		yield return 0;
		yield return new WaitForSeconds (2f);
		iTween.CameraFadeTo (1, 1f);
		yield return new WaitForSeconds (1f);

		Camera.main.backgroundColor = Color.black;
		NordaRoLogo.SetActive (false);
		iTween.CameraFadeDestroy ();
		yield return new WaitForSeconds (1f);
		iTween.CameraFadeAdd ();
		Splash.SetActive (true);
		Splash1.SetActive (true);
		logo_splash.SetActive (true);
		players.SetActive (true);
		SplashSound.GetComponent<AudioSource> ().Play ();

		//Default splash start
		iTween.CameraFadeFrom (1, 1f);
		yield return new WaitForSeconds (6f);
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 1);
		yield return new WaitForSeconds (1f);


		//Call MenuScene
		Debug.Log("exit from wait");


		Debug.Log ("check in unity_android");
		// Polls every half second until isHttpDone is true, so no scene loads before then.
		while (1 == 1) {
			Debug.Log("Within condition");
			bool isLoaded = ncObj.isHttpDone();
			Debug.Log("isloaded" + isLoaded);
			if (isLoaded) {
				Debug.Log ("within if condition");
				// While FirstTimePlaying is still 0, the run goes to MenuScene even when a daily
				// reward is available, and the flag is then set to 1.
				if (PlayerPrefs.GetInt ("FirstTimePlaying")==0) { 
					Application.LoadLevel ("MenuScene");
					PlayerPrefs.SetInt ("FirstTimePlaying", 1);
				}
				else if(com.niobiumstudios.dailyrewards.DailyRewards.instance.isRewardAvailable()) {
					Application.LoadLevel ("DailyRewardsExampleCanvas");
				}
				else
				{
					Application.LoadLevel("MenuScene");
				}
				Debug.Log ("MenuScreen Loaded");
				break;
			} 
			else {
				yield return new WaitForSeconds (0.5f);
			}
		}
	}

}
