/*
 * Fills three parallel multi-line labels, one row per player, for the team whose index is stored
 * under the "YTI" preference key.
 */
using UnityEngine;


public class FinalTeamSheet : MonoBehaviour {

	public UILabel playerNames, status, runs, FinalScore;
		
	public void showTeamSheet()
	{
		Player[] players = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("YTI")].hoosterPlayers;

		string names=string.Empty;

		runs.text = string.Empty;
		FinalScore.text = string.Empty;
		status.text = string.Empty;
		
		for(int i=0;i<players.Length;i++)
		{
			names = names + players[i].name + " \n";
			status.text = status.text + players[i].battingStatus +"\n";

			int runsScored = players[i].runsScored;
			int balls = players[i].ballsFaced;
			// Shows runs and balls as "runs.balls", so 24 off 18 reads "24.18"; runs alone when no
			// balls are faced; an empty row when no runs are scored, which keeps the rows aligned.
			string runsText = (runsScored>0) ? ((balls>0) ? (runsScored + "." + balls) : (runsScored.ToString())) : (string.Empty);

			runs.text = runs.text + runsText + "\n";
			FinalScore.text = "Total : 50/6\t\t\t\tOvers : 5\t\t\t\tExtras : 5";
		}
		
		playerNames.text = names;
	}

	public void showBattingTeamSheet()
	{

	}

	public void showBowlingTeamSheet()
	{

	}

}
