using UnityEngine;
using ChartboostSDK;
using GreedyGame.Runtime.Common;

public class OnClickMore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Called when the object is clicked on
	void OnClick(){
			Debug.Log("More clicked");
	    	// The more-apps view is left to the ad helper; nothing else on the menu changes.
	    	NeocortexData.Neocortex.showMoreAppsG();
	}
}
