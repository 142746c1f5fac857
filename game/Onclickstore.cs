using UnityEngine;

using ChartboostSDK;

public class Onclickstore : MonoBehaviour {

	// Use this for initialization
	
	public static bool storeClick;
	void Start () {
		Debug.Log("on click shop");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick() {
	
		Debug.Log("on click shop button");

		NeocortexData.Neocortex.onCustomEventG("OnCustomStoreScreen",NeocortexData.Neocortex.AdPlacement.BANNER);
		// The store is its own scene, so the menu state is rebuilt when the player returns.
		Application.LoadLevel("inAppStore 1");
	}
}
