using UnityEngine;

public class p2R : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Forwards the NGUI click to OpponentTeamUp_Button.
	/// </summary>
	void OnClick(){
		CountrySelection.cs.OpponentTeamUp_Button();
		Debug.Log("p2r");
	}

}
