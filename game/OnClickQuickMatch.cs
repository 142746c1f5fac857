using UnityEngine;
using GreedyGame.Runtime.Common;

public class OnClickQuickMatch : MonoBehaviour {

	
	public static bool PlayQuickMatch = false;
	
	// Use this for initialization
	void Start () {
		
		PlayQuickMatch = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		Debug.Log("Quick Clicked");
		GreedyAdManager.Instance.RemoveAllAdHead();
		GreedyAdManager.Instance.FetchAdHead("float-1835");
		PlayQuickMatch = true;
		MatchMakingData.mmd.mode = AllModeData.quickPlay;
		// Recorded so the team-selection back button picks the ad head for the menu path.
		PlayerPrefs.SetString("screen","menu");
	}
}
