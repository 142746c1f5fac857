using UnityEngine;

public class OnClickBack_Store : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		// Leaving the store reloads the whole menu scene instead of toggling panels.
		Debug.Log("Back Clicked");
		Application.LoadLevel("MenuScene");
	
	}
}
