using UnityEngine;



public class  OnclickBatting :MonoBehaviour
{
	public static bool batting_selected = false;

	// Use this for initialization
	void Start ()
	{
		batting_selected = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	// Called when the object is clicked on
	void OnClick()
	{
		Debug.Log ("Batting Selected");
		batting_selected = true;
		// Batting first is stored in the shared match data, the opposite of the bowling button.
		MatchMakingData.mmd.userBatsFirst = true;
		
	}
}
