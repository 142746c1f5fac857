using UnityEngine;

public class OnClickSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Called when the object is clicked on
	void OnClick(){
	
		// The sound toggle itself is handled by the GUITexture hit test in ManageScenesinMenu.
		Debug.Log("Sound Clicked");
		
	}
}
