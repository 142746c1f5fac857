using UnityEngine;
using UnityEngine.UI;


public class AdColonyAds : MonoBehaviour
{

	public static AdColonyAds instance;
	private string appId = string.Empty;

	public static bool isAdsAvailable;

    public GameObject NoAdsAvailable;

	public string appVersion = "1.0";

    

    public static string zoneIdKey = "v4vczone1";
	public static string zoneId = string.Empty;

    



    void Start()
	{

		// The object survives scene loads so the static instance and the registered delegates keep
		// pointing at a live component.
		DontDestroyOnLoad (gameObject);

		instance = this;

		Debug.Log("in adscolony ads starts");
		// This delegate is called when the availability change for any of the zones, including when external AdColonyZone objects are initialized
		// (which is generally when a view displaying that zone is first created).  Zone availability should not be checked prior to the AdColony
		// singleton being initialized.
		AdColony.OnAdAvailabilityChange = OnAvailabilityChange;

		// OnV4VCResult reports whether the video ad was played to completion, thus
		// allowing you to grant the user a virtual currency reward if enabled for the zone being played.
		AdColony.OnV4VCResult = OnV4Vcresults;
	}



  public  void ConfigureZoneString(){
		Debug.Log("configured zone id");
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneId = "YOUR_ADCOLONY_ZONE_ID";
	}

	// Define a method to call when you want to play a rewarded video ad
	public static void ShowAd ()
	{
		// This checks and shows the literal zone string, not the zoneId field, so
		// ConfigureZoneString has no effect on which zone plays.
		if (AdColony.IsVideoAvailable ("YOUR_ADCOLONY_ZONE_ID"))
		{
			Debug.Log (" triggered playing a video ad.");
			AdColony.ShowV4VC (false, "YOUR_ADCOLONY_ZONE_ID");
		}
		else
		{
			Debug.Log (" tried to trigger playing an ad, but the video is not available yet.");
		}
	}
		
	public void OnvideoFinished(bool success)
	{
		if (success) {
            

        }
			
		else
			Debug.Log("not completed");

	}

    

	public void OnAvailabilityChange (bool availability ,string zoneIdChanged)
	{
		// Only changes for the configured zone count; until ConfigureZoneString runs, zoneId is
		// empty and no zone matches.
		if (availability && zoneId == zoneIdChanged )
		{
            Debug.Log("Ad is ready to show ");
        }
		else
            Debug.Log("Ads Not available");
    }

	public void OnV4Vcresults (bool success, string name, int amount)
	{
		Debug.Log("in v4vcresult");
		Debug.Log("OnV4VCResult WAS JUST TRIGGERED.");
		Debug.Log("Was Successful: "+success);
		if (success)
		{
            // The reward is a fixed 20 coins, ignoring the amount passed in; the stored balance
            // starts from 0 when the key is not yet set.
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") + 20);
            GiftManager.instance.NotificationPanel(20);
        }
		else
			Debug.Log ("no result");
	}
    // Update is called once per frame
    void Update()
    {
        
    }
}
