using UnityEngine;
using GreedyGame.Runtime.Common;

public class  OnClickBack_TeamSel :MonoBehaviour
{
	
	
	public static bool backclickTS = false;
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

		// The "screen" key is written by OnClickQuickMatch; a different ad head is loaded
		// depending on where the player came from.
		if(PlayerPrefs.GetString("screen")=="menu")
		{
			GreedyAdManager.Instance.RemoveAllAdHead();
			GreedyAdManager.Instance.FetchAdHead("float-1834");
			
		}
		else
		{
			GreedyAdManager.Instance.RemoveAllAdHead();
			GreedyAdManager.Instance.FetchAdHead("float-1835");
		}
		Debug.Log ("Back Clicked");
		// ManageScenesinMenu consumes this flag and returns to the main menu.
		backclickTS = true;
	}
	
}
