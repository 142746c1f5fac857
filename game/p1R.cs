/*
 * Forwards a click on this object to CountrySelection.cs.YourTeamUp_Button.
 */
using UnityEngine;

public class p1R : MonoBehaviour {

	void OnClick(){
		CountrySelection.cs.YourTeamUp_Button();
	}

}
