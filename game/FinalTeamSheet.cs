using UnityEngine;


public class FinalTeamSheet : MonoBehaviour {

	public UILabel playerNames, status, runs, FinalScore;
		
	/// <summary>
	/// Lists the player's team from the "YTI" index saved by CountrySelection.
	/// </summary>
	public void showTeamSheet()
	{
		Player[] tempPlayerList = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("YTI")].hoosterPlayers;

		string names=string.Empty;

		runs.text = string.Empty;
		FinalScore.text = string.Empty;
		status.text = string.Empty;
		
		for(int i=0;i<tempPlayerList.Length;i++)
		{
			names = names + tempPlayerList[i].name + " \n";
			status.text = status.text + tempPlayerList[i].battingStatus +"\n";

			int wicket = tempPlayerList[i].runsScored;
			int balls = tempPlayerList[i].ballsFaced;
			// The value is blank when the player has scored no runs.
			string temp = (wicket>0) ? ((balls>0) ? (wicket + "." + balls) : (wicket.ToString())) : (string.Empty);

			runs.text = runs.text + temp + "\n";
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
