using UnityEngine;

public class OnClickOneDayInternational : MonoBehaviour {

	
	public static bool PlayODIMatch = false;
	
	// Use this for initialization
	void Start () {
		
		// Reset on load so a flag left from a previous scene does not start a match.
		PlayODIMatch = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		Debug.Log("One Day International Clicked");
		PlayODIMatch = true;
		// The format is chosen here; the menu controller switches the screens.
		MatchMakingData.mmd.mode = AllModeData.oneDay;
	}
	
}
