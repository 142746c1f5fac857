using UnityEngine;

public class OnClickSetting : MonoBehaviour {
	
	/// <summary>
	/// Static flag consumed by ManageScenesinMenu, which clears it after opening settings.
	/// </summary>
	public static bool Settingclick;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		
		Debug.Log("Option Clicked");
		Settingclick = true;
	}
	
}
