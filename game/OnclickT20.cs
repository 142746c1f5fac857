using UnityEngine;

public class OnclickT20 : MonoBehaviour {

	
	public static bool PlayT20Match = false;
	
	// Use this for initialization
	void Start () {
	
		// Reset on load so a leftover flag from an earlier scene is ignored.
		PlayT20Match = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		Debug.Log("T20 Clicked");
		
		PlayT20Match = true;
		MatchMakingData.mmd.mode = AllModeData.t20;
	}
}
