using UnityEngine;

public class  OnClickBack_Setting :MonoBehaviour
{
	
	
	public static bool backclickSetting = false;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	// Called when the object is clicked on
	void OnClick()
	{
		Debug.Log ("Back Clicked");
		// Read and cleared by ManageScenesinMenu on its next Update.
		backclickSetting = true;
	}
	
}
