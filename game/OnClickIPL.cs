/*
 * When clicked, sets the static PlayIPLMatch, resets the ad heads, switches the match mode to
 * AllModeData.ipl and saves "menu" under the "screen" key.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;
 
public class OnClickIPL : MonoBehaviour {
 
 
	public static bool PlayIPLMatch;
 
	// Use this for initialization
	void Start () {
		// Cleared at Start, so the flag is set only after a click.
		PlayIPLMatch = false;
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
 
 
	void OnClick(){
	 
		Debug.Log("IPL Clicked");
		PlayIPLMatch = true;
		GreedyAdManager.Instance.RemoveAllAdHead();
		GreedyAdManager.Instance.FetchAdHead("YOUR_FLOAT_UNIT_ID");
		MatchMakingData.mmd.mode = AllModeData.ipl;
	 
		PlayerPrefs.SetString("screen","menu");
	 
	 
	}
 
 
}
