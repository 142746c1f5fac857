using UnityEngine;

public class p2L : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Forwards the NGUI click to OpponentTeamDown_Button.
	/// </summary>
	void OnClick(){
		CountrySelection.cs.OpponentTeamDown_Button();
	}
}
