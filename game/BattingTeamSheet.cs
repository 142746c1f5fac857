/*
 * Shows the batting team's player names, batting statuses and runs in three labels, one line per
 * player, then loads the GameWorld scene additively.
 */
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
	public void showTeamSheet()
	{
		Player[] players = AllTeamData.atd.allTeams [PlayerPrefs.GetInt ("YTI")].hoosterPlayers;
		string names = "";
		runs.text = "";
		status.text = "";
		for(int i=0;i<players.Length;i++)
		{
			names += players[i].name + " \n";
			status.text += players[i].battingStatus + "\n";
			int runsScored = players[i].runsScored;
			int ballsFaced = players[i].ballsFaced;
			// Runs and balls are joined with a dot, so 34 runs off 20 balls shows "34.20" and 0
			// runs shows an empty line.
			runs.text += (runsScored>0 ? (ballsFaced>0 ? runsScored + "."+ ballsFaced : runsScored.ToString()) : "")+ "\n";
		}
		playerNames.text = names;
		JumptoMatch.jumpToMatch = true;
		Application.LoadLevelAdditive ("GameWorld");
	}
}
