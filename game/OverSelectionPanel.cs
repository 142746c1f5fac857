/*
 * Lets the player step through the current mode's allowedOvers. activeIndex points into that
 * array, and selectedOvers is the value there. Every change writes selectedOvers to
 * MatchMakingData.mmd.noOfOvers and to the label. Start and OnEnable reset the choice to the
 * mode's defaultOverIndex. ManageScenesinMenu copies selectedOvers and activeIndex to the toss
 * scene for batting-only modes.
 */
using UnityEngine;

public class OverSelectionPanel : MonoBehaviour {
	
	public static OverSelectionPanel osp;
	
	public UILabel overNos;
	
	public int[] allowedOvers;
	public int selectedOvers;
	public int activeIndex;
	
	void Awake(){
		osp = this;
	}
	
	// Use this for initialization
	public void Start () {
		Debug.Log ("Over Selection Start");
				
		activeIndex = MatchMakingData.mmd.mode.defaultOverIndex;
		selectedOvers = MatchMakingData.mmd.mode.allowedOvers[activeIndex];
		MatchMakingData.mmd.noOfOvers = selectedOvers;
		
		overNos.text = selectedOvers.ToString();
		
	}
	
	/// <summary>
	/// Each time the panel is shown, the overs go back to the mode's default.
	/// </summary>
	void OnEnable(){
		Debug.Log ("Over Selection Enabled");
		
		activeIndex = MatchMakingData.mmd.mode.defaultOverIndex;
		selectedOvers = MatchMakingData.mmd.mode.allowedOvers[activeIndex];
		MatchMakingData.mmd.noOfOvers = selectedOvers;
		
		overNos.text = selectedOvers.ToString();
	}
	
	public void OnClickRight(){
		
		// The index is clamped at the last entry. With three options at index 2, the step to 3 is
		// pulled back to 2, so repeated presses stay on the last value. The array must not be
		// empty, or the index becomes -1.
		if((++activeIndex) > (MatchMakingData.mmd.mode.allowedOvers.Length - 1)){
			activeIndex = MatchMakingData.mmd.mode.allowedOvers.Length - 1;
		}
		
		Debug.Log("RightPressed1111");
		
		selectedOvers = MatchMakingData.mmd.mode.allowedOvers[activeIndex];
		MatchMakingData.mmd.noOfOvers = selectedOvers;
		
		overNos.text = selectedOvers.ToString();
	}
	
	public void OnClickLeft(){
		
		// The index is clamped at the first entry, so repeated left presses stay at index 0.
		if((--activeIndex) < 0){
			activeIndex = 0;
		}
		
		Debug.Log("LeftPressed1111");
		
		selectedOvers = MatchMakingData.mmd.mode.allowedOvers[activeIndex];
		MatchMakingData.mmd.noOfOvers = selectedOvers;
		
		overNos.text = selectedOvers.ToString();
	}
}
