/*
 * Shows the stored auto-cache flag on a label at scene start, shows the demo offerwall button only
 * on Android, and quits when Escape (Back) is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaignOperations : MonoBehaviour {

    public Text AutoCacheStatus;
    public Button DemoOfferwallButton;

	void Start () {

        AutoCacheStatus.text = "Auto Cache: " + (Storage.getAutoCaching() ? "ENABLED" : "DISABLED");

        DemoOfferwallButton.gameObject.SetActive(Application.platform == RuntimePlatform.Android);
	}
	
	void Update () {

        // Quit the game if the Back button is pressed
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
