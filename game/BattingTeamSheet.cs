using UnityEngine;

public class BattingTeamSheet : MonoBehaviour {

	public UILabel playerNames;
	public UILabel status;
	public UILabel runs;
	public static BattingTeamSheet bts;
	void Awake()
	{
		bts = this;
	}
	/// <summary>
	/// Fills the sheet from the team at PlayerPrefs index YTI, sets jumpToMatch, then loads
	/// GameWorld additively over this scene.
	/// </summary>
	public void showTeamSheet()
	{
		Player[] tp = AllTeamData.atd.allTeams [PlayerPrefs.GetInt ("YTI")].hoosterPlayers;
		string p = "";
		runs.text = "";
		status.text = "";
		for(int i=0;i<tp.Length;i++)
		{
			p += tp[i].name + " \n";
			status.text += tp[i].battingStatus + "\n";
			int first = tp[i].runsScored;
			int second = tp[i].ballsFaced;
			// A player with zero runs gets an empty line, so rows stay aligned with names.
			runs.text += (first>0 ? (second>0 ? first + "."+ second : first.ToString()) : "")+ "\n";
		}
		playerNames.text = p;
		JumptoMatch.jumpToMatch = true;
		Application.LoadLevelAdditive ("GameWorld");
	}
}
