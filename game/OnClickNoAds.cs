/*
 * Sets up Google Play in-app billing for a single remove-ads product. Awake initialises billing
 * and records a successful purchase in PlayerPrefs, Start queries the product, a click starts the
 * purchase, and Update destroys this object once the stored flag reads true.
 */
using UnityEngine;
using Prime31;


public class OnClickNoAds : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init (publicKey);
		GoogleIABManager.purchaseSucceededEvent += purchase => PlayerPrefs.SetString ("removeads", "true");
		Debug.Log ("IAP INIT");
	}

	void Start ()
	{
		var skus = new string[] {
			"com.nordaro.cricketplaypremierleague.removead"
		};
		
		GoogleIAB.queryInventory (skus);
		Debug.Log ("QUED INVENTORY");
	}
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetString ("removeads") == "true") {
			Destroy (this.gameObject);
		}
	}

	public void OnClick ()
	{
		Debug.Log ("Remove Ads clicked");
		GoogleIAB.purchaseProduct ("com.nordaro.cricketplaypremierleague.removead");
	}
}
