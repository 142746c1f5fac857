using UnityEngine;
using GreedyGame.Runtime.Common;

public class OnClickGTCS : MonoBehaviour {

	public static bool openstadiumSelection;
	public GameObject rootToInActivate;
	
	
	// Use this for initialization
	void Start () {
	
		openstadiumSelection = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Called when the object is clicked on
	void OnClick(){
		GreedyAdManager.Instance.RemoveAllAdHead();
		GreedyAdManager.Instance.FetchAdHead("float-1837");
		Debug.Log("GO TO COUNTRY SELECTION Clicked");
		Debug.Log("###################################gfjjhguj"+PlayerPrefs.GetInt("YTI"));
		Debug.Log("#################################tttt"+PlayerPrefs.GetInt("OTI"));

		// Team indexes come from PlayerPrefs, written elsewhere; a stored index outside allTeams
		// throws here.
		MatchMakingData.mmd.yourTeam = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("YTI")];
		MatchMakingData.mmd.opponentTeam = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("OTI")];
		// ManageScenesinMenu sees this on its next Update and moves on to the toss.
		openstadiumSelection = true;
	}
}
