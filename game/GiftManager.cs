/*
 * Drives the gift/reward menu, the Facebook login buttons and ad calls. Start fetches an ad head,
 * hides the reward notice and gift panel, and shows the login button. Each frame Update reads
 * FB.IsLoggedIn to switch between the login and logout buttons, and the first time a login is seen
 * it grants 300 coins and shows the reward notice. NotificationPanel opens the notice through the
 * animator's "Start" flag and a coroutine clears it three seconds later. OnDestroy removes the ad
 * heads again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using NeocortexData;
using Facebook.Unity;
using GreedyGame.Runtime.Common;
using Tapjoy;

public class GiftManager : MonoBehaviour {

	public static GiftManager instance;
	public GameObject giftPanel;
	public GameObject MainMenu;
	public GameObject login;
	public GameObject logout;
    public Animator RewardNotificationPanel;
    public Text notificationText;
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {

		// Clears existing ad heads before fetching, so only the fetched one remains.
		GreedyAdManager.Instance.RemoveAllAdHead();
		GreedyAdManager.Instance.FetchAdHead ("YOUR_GREEDYGAME_UNIT_ID"); 
		
		RewardNotificationPanel.SetBool ("Start", false);

		logout.SetActive (false);
		giftPanel.SetActive (false);
		login.SetActive (true);


	}
	
	// Update is called once per frame
	void Update () {

		// Login state is polled every frame rather than taken from a callback.
		if(FB.IsLoggedIn)
		{
			// FBLOGIN is stored in PlayerPrefs, so the 300-coin login bonus is paid once across
			// sessions, not once per run.
			if (PlayerPrefs.GetInt ("FBLOGIN") == 0) {
				PlayerPrefs.SetInt ("FBLOGIN", 1);
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first bonus starts from
				// zero coins.
				PlayerPrefs.SetInt ("InGameCoins", PlayerPrefs.GetInt ("InGameCoins") + 300);
				NotificationPanel (300);
			}
			logout.SetActive (true);
			login.SetActive (false);
		}
		else
		{
			logout.SetActive (false);
			login.SetActive (true);
		}
	}

	public void OnGiftClick()
	{
		
		Neocortex.onCustomEventG ("OnCustomRewardScreen", Neocortex.AdPlacement.RewardScreen);
		MainMenu.SetActive (false);
		giftPanel.SetActive (true);
	}

	public void OnGiftBack()
	{
		Neocortex.onMainMenuG (Neocortex.AdPlacement.MainMenu);
		MainMenu.SetActive (true);
		giftPanel.SetActive (false);
	}

	public void OnWatchVideoClick()
	{
		Debug.Log("CHECK VIDEO CALL HEREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
		// The ad is shown only when the zone reports a video ready; otherwise availability is just
		// logged.
		if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID")) {
			AdColonyAds.ShowAd ();
			Debug.Log("VIDEO AD AVAILABLE HEREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
		} else {
			Debug.Log("VIDEO AD NOT AVAILABLE HEREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
			Debug.Log("AdColony.IsVideoAvailable (AdColonyAds.zoneId)"+ AdColony.IsVideoAvailable ("YOUR_ADCOLONY_ZONE_ID"));

		}
	}

	public void FBLogin()
	{
		// Acts as a toggle: logs out when logged in, starts a login otherwise.
		if (FB.IsLoggedIn)
		{
			FB.LogOut ();
		}
		else{

            FacebookManager.FBInstance.CallFBLogin();
		}
	}


    public void NotificationPanel(int coins)
    {
        notificationText.text = "YOU HAVE EARNED " + coins + " COINS";
        RewardNotificationPanel.SetBool("Start", true);
        // Each call starts its own timer, so a second notice within three seconds is hidden by the
        // first call's timer.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3f);
        RewardNotificationPanel.SetBool("Start", false);
    }

    public void OnFBShare()
    {
        // A login is requested whenever the manager exists, before the login state is checked
        // below.
        if (FacebookManager.FBInstance != null)
        {

            Debug.Log("in fb ");
            FacebookManager.FBInstance.CallFBLogin();


        }

        if (FB.IsLoggedIn)
        {
            Debug.Log("Running 1 ######################################");
            // Posts the fixed message only when already logged in; otherwise a login is requested
            // again.
            FacebookManager.FBInstance.postOnWall("Hello , I am Playing CricketPlay Premier League !!", string.Empty);
            Debug.Log("Running 2 ######################################");
        }

        else
        {
            FacebookManager.FBInstance.CallFBLogin();
        }
    }


    public void OnFrndInvite()
    {
        FacebookManager.FBInstance.invite();
    }
    public void OnFBLogout()
    {
        FB.LogOut();
    }

    void OnDestroy()
    {
        GreedyAdManager.Instance.RemoveAllAdHead();

    }
}
