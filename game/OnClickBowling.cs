using UnityEngine;

public class  OnClickBowling :MonoBehaviour
{
	public static bool bowling_selected = false;
	
	// Use this for initialization
	void Start ()
	{
		// Cleared on Start so a selection left over from an earlier scene load is not acted on.
		bowling_selected = false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	// Called when the object is clicked on
	void OnClick()
	{
		Debug.Log ("Bowling Selected");
		bowling_selected =true;
		// The toss choice is stored in the shared match data that the match reads later.
		MatchMakingData.mmd.userBatsFirst = false;
	}
}
