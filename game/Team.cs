/*
 * Holds a squad's players, flag and kit textures, and who is currently batting, running and
 * bowling. The batting order is the array order: getNextBatsman returns the first player who is
 * not out and not already at the crease. updateBatsman records each ball and swaps striker and
 * runner on odd runs. bringNewBatsMan marks the striker out and brings in the next player.
 * resetAllData clears every player's stats and the current roles, and the constructor calls it.
 */
using UnityEngine;
using System;



[Serializable]
public class Team 
{
	public string name;
	public string fullName;
	public Player[] hoosterPlayers;
	public Texture2D flagYour;
	public Texture2D flagOpp;
	public Texture2D smallFlag;
	public Texture batsmanTex;
	public Texture wicketKeeperTex;
	public Texture bowlerTex;
	public Player currentBatsman;
	public Player runner;
	Player temp;
	public Innings battingInnings;
	public Innings bowlingInnings;
	
	public Player currentBowler;


	/// <summary>
	/// All asset fields are assigned except wicketKeeperTex.
	/// </summary>
	public Team(string name, string fullName, Player[] hoosterPlayers, Texture2D flagYour,Texture2D flagOpp, Texture2D smallFlag,Texture batsmanTex,Texture bowlerTex){
		this.name = name;
		this.fullName = fullName;
		this.hoosterPlayers = hoosterPlayers;
		this.flagYour = flagYour;
		this.flagOpp = flagOpp;
		this.batsmanTex = batsmanTex;
		this.bowlerTex = bowlerTex;
		this.smallFlag = smallFlag;

		resetAllData ();
	}

	/// <summary>
	/// Matches by name and returns true on the first hit; an empty squad returns false.
	/// </summary>
	public bool hasPlayer(string playerName){
		foreach(Player player in hoosterPlayers) 
			if (player.name == playerName)
				return true;
		return false;
	}

	public bool hasPlayer(Player player){
		foreach(Player squadPlayer in hoosterPlayers) 
			if (squadPlayer == player)
				return true;
		return false;
	}

	public void updateBatsman (BallChar bc)
	{

		currentBatsman.addPlayedBall(bc);
		
		// For example, 3 runs without a wicket swaps striker and runner, 2 runs does not, and a
		// wicket never swaps.
		if(bc.isWicket == false && bc.runScore%2==1)
		{
			Debug.Log("RunnerBatsmanExchange");
			temp = currentBatsman; currentBatsman = runner;  runner = temp;
			
		}
	}

	/// <summary>
	/// True while any player other than the two at the crease is not out.
	/// </summary>
	public bool isBatsmanleft
	{
		get{
			for(int i = 0; i < hoosterPlayers.Length; i++)
			{
				if(!hoosterPlayers[i].isOut && hoosterPlayers[i] != currentBatsman && hoosterPlayers[i] != runner)
					return true;   				
			}
			return false;  //match over
						
		}
	}

	public Player getNextBatsman()
	{
		// This also sets the chosen player's battingStatus to "NOT OUT", so calling it changes
		// state.
		for(int i = 0; i < hoosterPlayers.Length; i++)
			{
				if(!hoosterPlayers[i].isOut && hoosterPlayers[i] != currentBatsman && hoosterPlayers[i] != runner)
				{
					hoosterPlayers[i].battingStatus="NOT OUT";
					return hoosterPlayers[i];   
				}
			}
			return null;  //match over
			
	}


	
	public void bringNewBatsMan ()
	{
		// currentBatsman must be set here; it becomes null once no batsman is left.
		currentBatsman.isOut = true;
		currentBatsman.battingStatus="OUT";
		
		//update current batsman
		Player nextBatsman = getNextBatsman();
  		if(nextBatsman != null)
  			currentBatsman = nextBatsman;
		else
			currentBatsman = null;
		
		Debug.Log("NEW BATSMAN ON CREASE >>>>>><<<<<< NAMED: " + ((currentBatsman != null)? currentBatsman.name : "no batsman available"));
	}
	public void setFirstBatsman()
	{
		// The order matters: by the second call currentBatsman is already set, so the runner is
		// the next player in the array. With fewer than two eligible players the runner is null
		// and the log line below throws.
		currentBatsman = getNextBatsman();
		runner = getNextBatsman();
				
		Debug.Log("FIRST BATSMAN ON CREASE >>>>>><<<<<< NAMED: " + currentBatsman.name);
		Debug.Log("FIRST RUNNER ON CREASE >>>>>><<<<<< NAMED: " + runner.name);

        
	}

    public void setFirstBowler()
    {
        // The opening bowler is always the third player in the array, so the squad needs at least
        // three players.
        currentBowler = hoosterPlayers[2];
    }
	
	
	public void updateBowler (BallChar bc)
	{
			currentBowler.addBowledBallAndWicketsTaken (bc);
	}

	public void resetAllData()
	
	{
		// The roles are cleared inside the loop, so they are only reset when the squad has at
		// least one player.
		foreach(Player player in hoosterPlayers)
		{
			player.resetAllData();
			currentBatsman = null;
			currentBowler = null;
			runner = null;
		}
	}
	/// <summary>
	/// Picks the first player with this name; if none matches, the miss is logged and currentBowler
	/// is left unchanged.
	/// </summary>
	public void setCurrentBowler(string name){
		foreach(Player player in hoosterPlayers)
		{
			if(player.name == name)
			{
				currentBowler=player;
				return;
			}
		}
		Debug.Log("no SuchBowler in team ::::: "+name);
		return;
	}
}
