/*
 * Runs the in-game store: a Shots tab, a Coins tab, shot-pack purchases paid from the InGameCoins
 * balance in PlayerPrefs, and a notification panel for results. Each buy method checks the
 * balance, then either debits it and adds shot counts, or shows a failure message and clears
 * CoinTrig. Update redraws the balance every frame and, once a failure notice is closed, switches
 * to the Coins tab. Escape closes an open notice first; otherwise it, like OnBackClick, refreshes
 * the floating ad head and loads MenuScene.
 */
using UnityEngine;
using UnityEngine.UI;
using GreedyGame.Runtime.Common;

public class Store : MonoBehaviour {

    Color temp;
    Color temp1;
    public GameObject ShotPanel;
    public GameObject CoinPanel;
    public GameObject Shots;
    public GameObject Coins;
    public GameObject notificationPanel;
    public Text NotificationText;
    public Text CoinsText;
    /// <summary>
    /// False while an insufficient-coins notice is pending; Update uses it to open the Coins tab
    /// once that notice is hidden.
    /// </summary>
    bool CoinTrig = true;

	void Start () {
        temp.r = 255;
        temp.g = 255;
        temp.b = 255;
        temp.a = 255;

        temp1.r = 0;
        temp1.g = 16;
        temp1.b = 45;
        temp1.a = 255;

        CoinPanel.SetActive(false);
        ShotPanel.SetActive(true);
        // The selected tab is marked by scaling its button to 1.15 and the other to 1.
        Shots.transform.localScale = new Vector2(1.15f, 1.15f);
        Coins.transform.localScale = new Vector2(1f, 1f);
        notificationPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
         // Waits until the notice is closed, by OnCross or Escape, so the player reads the message
         // before the tab changes. Resetting CoinTrig first makes the switch happen once.
         if (CoinTrig == false)
         {
             if (notificationPanel.activeInHierarchy == false)
             {
                 CoinTrig = true;
                 OnCoinsClick();
             }
         }

        // Read every frame so the label shows purchases at once; a missing key reads as 0.
        CoinsText.text = "" + PlayerPrefs.GetInt("InGameCoins");

        if (Input.GetKeyDown (KeyCode.Escape))
        {
            if(notificationPanel.activeInHierarchy)
            {
                notificationPanel.SetActive(false);
            }
            else
            {
                // Clears the current ad heads and requests the floating unit again before leaving
                // for the menu scene.
                GreedyAdManager.Instance.RemoveAllAdHead();
                GreedyAdManager.Instance.FetchAdHead("YOUR_FLOAT_UNIT_ID");

				Application.LoadLevel("MenuScene");

            }
        }
	}
    public void OnSHotsClick()
    {
        Shots.transform.localScale = new Vector2(1.15f, 1.15f);
        Coins.transform.localScale = new Vector2(1f, 1f);
        CoinPanel.SetActive(false);
        ShotPanel.SetActive(true);
    }
    public void OnBackClick()
    {
        GreedyAdManager.Instance.RemoveAllAdHead();
        GreedyAdManager.Instance.FetchAdHead("YOUR_FLOAT_UNIT_ID");
        Application.LoadLevel("MenuScene");
    }
    public void OnCoinsClick()
    {
        CoinPanel.SetActive(true);
        ShotPanel.SetActive(false);
        Shots.transform.localScale = new Vector2(1f, 1f);
        Coins.transform.localScale = new Vector2(1.15f, 1.15f);
    }

    public void OnBuyHeli()
    {
        // Prices: helicopter costs 50 for 5, scoop 25 for 5, upper 50 for 5, power 100 for 5, and
        // all four 90 for 2 each. Example: with 60 coins this leaves 10 and adds 5 HelicopterShot.
        if (PlayerPrefs.GetInt("InGameCoins") >= 50)
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SHOTS SUCCESSFULLY ADDED";
            // The check above keeps the balance from going negative, since the debit reads the
            // same key that was just compared.
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") - 50);
            PlayerPrefs.SetInt("HelicopterShot", PlayerPrefs.GetInt("HelicopterShot") + 5);
        }
        else
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SORRY YOU DON'T HAVE ENOUGH COINS";
            // Marks the failure so Update opens the Coins tab after the notice is dismissed.
            CoinTrig = false;
        }
    }
    public void OnBuyScoop()
    {
        if (PlayerPrefs.GetInt("InGameCoins") >= 25)
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SHOTS SUCCESSFULLY ADDED";
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") - 25);
            PlayerPrefs.SetInt("ScoopShot", PlayerPrefs.GetInt("ScoopShot") + 5);
        }
        else
        {
            notificationPanel.SetActive(true);
            CoinTrig = false;
            NotificationText.text = "SORRY YOU DON'T HAVE ENOUGH COINS";
        }
    }
    public void OnBuyUpper()
    {
        if (PlayerPrefs.GetInt("InGameCoins") >= 50)
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SHOTS SUCCESSFULLY ADDED";
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") - 50);
            PlayerPrefs.SetInt("UpperShot", PlayerPrefs.GetInt("UpperShot") + 5);
        }
        else
        {
            notificationPanel.SetActive(true);
            CoinTrig = false;
            NotificationText.text = "SORRY YOU DON'T HAVE ENOUGH COINS";
        }
    }
    public void OnBuyPower()
    {
        if (PlayerPrefs.GetInt("InGameCoins") >= 100)
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SHOTS SUCCESSFULLY ADDED";
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") - 100);
            PlayerPrefs.SetInt("PowerShot", PlayerPrefs.GetInt("PowerShot") + 5);
        }
        else
        {
            notificationPanel.SetActive(true);
            CoinTrig = false;
            NotificationText.text = "SORRY YOU DON'T HAVE ENOUGH COINS";
        }
    }
    /// <summary>
    /// The bundle gives 2 of each of the four shots, 8 in total, for 90 coins.
    /// </summary>
    public void OnBuyAll()
    {
        if (PlayerPrefs.GetInt("InGameCoins") >= 90)
        {
            notificationPanel.SetActive(true);
            NotificationText.text = "SHOTS SUCCESSFULLY ADDED";
            PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") - 90);
            PlayerPrefs.SetInt("PowerShot", PlayerPrefs.GetInt("PowerShot") + 2);
            PlayerPrefs.SetInt("UpperShot", PlayerPrefs.GetInt("UpperShot") + 2);
            PlayerPrefs.SetInt("ScoopShot", PlayerPrefs.GetInt("ScoopShot") + 2);
            PlayerPrefs.SetInt("HelicopterShot", PlayerPrefs.GetInt("HelicopterShot") + 2);
        }
        else
        {
            notificationPanel.SetActive(true);
            CoinTrig = false;
            NotificationText.text = "SORRY YOU DON'T HAVE ENOUGH COINS";
        }
    }
    /// <summary>
    /// Hiding the panel is what lets Update act on a pending CoinTrig.
    /// </summary>
    public void OnCross()
    {
        notificationPanel.SetActive(false);
    }
}
