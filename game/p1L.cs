using UnityEngine;

public class p1L : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Forwards the NGUI click to YourTeamDown_Button.
	/// </summary>
	void OnClick(){
		Debug.Log("on click");
		CountrySelection.cs.YourTeamDown_Button();
	}
}
