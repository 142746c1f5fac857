/*
 * Runs the toss screen: the left and right handlers step activeIndex through allowedOvers and show
 * the chosen overs in overNos, and the batting and bowling handlers store the choice on
 * MatchMakingData, hide this screen and open the matching team sheet.
 */
using UnityEngine;

public class TossScene : MonoBehaviour
{
	public GameObject showBattingTeamSquardSheet;
	public GameObject showBowlingTeamSquardSheet;
	public static TossScene ts;
	public UILabel overNos;
	public int[] allowedOvers;
	public int selectedOvers;
	public int activeIndex;
	public bool IsBatFirst;

	private void Awake(){
		ts = this;
		activeIndex = 0;
	}

	public void Start ()
	{
		if (!MatchMakingData.mmd.mode.isBattingOnly) {
			// Two steps right from index 0 preselect the third entry, for example {5,10,20} gives
			// 20; shorter arrays clamp to the last entry.
			OnClickRight ();
			OnClickRight ();
			overNos.text = selectedOvers.ToString ();
		}

	}

	public void OnEnabled ()
	{
		Debug.Log ("Enabled Tossscene");
		if (!MatchMakingData.mmd.mode.isBattingOnly) {
			selectedOvers = allowedOvers [activeIndex];
			overNos.text = selectedOvers.ToString ();
		}

	}

	public void OnClickRight ()
	{
		// Pre-increment, then clamp at the last index; with an empty allowedOvers the index
		// becomes -1 and the lookup throws.
		if (++activeIndex > allowedOvers.Length - 1) {
			activeIndex = allowedOvers.Length - 1;
		}

		Debug.Log ("RightPressed");
		selectedOvers = allowedOvers [activeIndex];
		overNos.text = selectedOvers.ToString ();
		
	}

	public void OnClickLeft ()
	{
		if (--activeIndex < 0) {
			activeIndex = 0;
		}

		Debug.Log ("LeftPressed");
		selectedOvers = allowedOvers [activeIndex];
		overNos.text = selectedOvers.ToString ();
		
	}

	public void onClickBatting ()
	{
		
		Debug.Log ("Batting Selected");
		MatchMakingData.mmd.userBatsFirst = true;
		gameObject.SetActive (false);
		showBattingTeamSquardSheet.SetActive (true);
		showBattingTeamSquardSheet.GetComponent<BattingTeamSheet> ().showTeamSheet ();
		Debug.Log ("Batting Selected Block Runned222222222222222222222222");
		IsBatFirst = true;

	}
	
	public void onClickBowling ()
	{
		Debug.Log ("Bowling Selected");
		MatchMakingData.mmd.userBatsFirst = false;
		gameObject.SetActive (false);
		showBowlingTeamSquardSheet.SetActive (true);
		showBowlingTeamSquardSheet.GetComponent<BowlingTeamSheet> ().showTeamSheet ();
		IsBatFirst = false;
	}

}
