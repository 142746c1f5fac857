/*
 * Builds the roster of teams the game plays with. It uses the player and team results downloaded
 * by jsonCalls, or eight hard-coded teams when that download failed or its data cannot be turned
 * into teams. Awake publishes the instance through the static atd, Start runs Initilise, and other
 * code then reads allTeams or looks teams up with getTeam. Each team's flag, score flag, batsman
 * and bowler textures come from the inspector arrays at the same index as the team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class TeamTextureInfo
{
    private Texture2D info;
}
public class AllTeamData : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake to the most recently awoken instance; allTeams is only filled once Start has
    /// run Initilise.
    /// </summary>
    public static AllTeamData atd;
    /// <summary>
    /// Filled by Initilise; entry i lines up with entry i of each texture array below.
    /// </summary>
    public Team[] allTeams;
    /// <summary>
    /// Parallel texture arrays indexed by team position: each needs at least as many entries as
    /// allTeams will hold (eight for the fallback roster), or building a team throws.
    /// </summary>
    public Texture2D[] teamFlags;
    public Texture2D[] teamFlags1;
    public Texture2D[] scoreTeamFlags;
    public Texture[] batsman;
    public Texture[] bowler;
    public int noOfTeams;
    /// <summary>
    /// Maps each downloaded player's keyname to its shortname, so team results that list players by
    /// key can be turned into display names; Add throws on a repeated keyname, which sends
    /// Initilise to the fallback roster.
    /// </summary>
    public Dictionary<string, string> PlayerNames = new Dictionary<string, string>();
    
    

    public void Awake()
    {
        atd = this;
    }
    
    
	public void Start()
    {
        Initilise();
	}
    
   /// <summary>
   /// Picks the source by jsonCalls.instance.wwwerror, so that flag and the downloaded results must
   /// already be in place when Start calls this.
   /// </summary>
   public  void Initilise()
   {
      
       noOfTeams = 4;
      
       // Download failed: build eight teams of eleven named players each, using texture indices 0
       // to 7.
       if (jsonCalls.instance.wwwerror)
       {
           allTeams = new Team[]
           {  
               new Team("DEL", "Delhi", new Player[]{ new Player("M Agarwal"), new Player("QdeKock"), new Player("S Samson"), new Player("J P Duminy"), new Player("K Nair"), new Player("P Negi"), new Player("C Brathwaite"), new Player("A Mishra"),  new Player("M Shami"), new Player("I Tahir"), new Player("Z Khan") }, teamFlags[0] ,teamFlags1[0], scoreTeamFlags[0],batsman[0] , bowler[0]),
               new Team("GUJ", "Gujarat", new Player[]{ new Player("A Finch"), new Player("B McCullum"), new Player("D Kartik"), new Player("S Raina"), new Player("D Bravo"), new Player("P Dogra"), new Player("R Jadeja"), new Player("P Kumar"),  new Player("D Steyn"), new Player("P Tambe"),new Player("D Kulkarni") }, teamFlags[1] ,teamFlags1[1],scoreTeamFlags[1],batsman[1] , bowler[1]),
               new Team("PJB","Punjab", new Player[]{ new Player("M Vijay"),new Player("W Saha"),new Player("S Marsh"),new Player("M Vohra"),new Player("D Miller"), new Player("G Maxwell"), new Player("A Patel"), new Player("G SMann"),new Player("S Sharma"),new Player("M Sharma"), new Player("M Johnson") }, teamFlags[2], teamFlags1[2], scoreTeamFlags[2], batsman[2], bowler[2]),
               new Team("KOK", "Kolkata", new Player[]{ new Player("G Gambhir"),new Player("R Uthappa"), new Player("M Pandey"), new Player("Y Pathan"), new Player("S Yadav"), new Player("A Russell"), new Player("S Al Hasan"),new Player("P Chawla"), new Player("S Narine"),new Player("M Morkel"), new Player("U Yadav") } , teamFlags[3] ,teamFlags1[3],scoreTeamFlags[3], batsman[3] , bowler[3]),
               new Team("MUM", "Mumbai", new Player[]{ new Player("R Sharma"),new Player("P Patel"), new Player("A Rayudu"),new Player("C Anderson"), new Player("L Simmons"), new Player("K Pollard"), new Player("H Pandya"), new Player("H Singh"), new Player("V Kumar"), new Player("M Mc Clenaghan"), new Player("J Bumrah") }, teamFlags[4] ,teamFlags1[4],scoreTeamFlags[4], batsman[4] , bowler[4]),
               new Team("PNE", "Pune", new Player[]{ new Player("A Rahane"),new Player("Fd Plessis"), new Player("K Pietersen"), new Player("M S Dhoni"), new Player("S Smith"), new Player("R Bhatia"), new Player("M Marsh"), new Player("R Ashwin"), new Player("I Sharma"), new Player("M Ashwin"), new Player("R P Singh") }, teamFlags[5] ,teamFlags1[5],scoreTeamFlags[5], batsman[5] , bowler[5]),
               new Team("BNG", "Bangalore", new Player[]{ new Player("C Gayle"), new Player("V Kohli"), new Player("ABDV"), new Player("S Binny"), new Player("S Watson"), new Player("L Rahul"), new Player("P Rasool"), new Player("Y Chahal"), new Player("S Aravind"), new Player("A Milne"), new Player("V Aaron") }, teamFlags[6] ,teamFlags1[6],scoreTeamFlags[6], batsman[6] , bowler[6]),
               new Team("HYD", "Hyderabad", new Player[]{ new Player("D Warner"),new Player("S Dhawan"), new Player("K Williamson"),new Player("E Morgan"), new Player("Y Singh"), new Player("N Ojha"), new Player("D Hooda"), new Player("K Sharma"), new Player("M Rahman"), new Player("A Nehra"), new Player("T Boult") }, teamFlags[7],teamFlags1[7],scoreTeamFlags[7], batsman[7] , bowler[7])
           };
      
       }
       else
       {
           // Any exception while building from downloaded data lands in the catch and switches to
           // the fallback roster. Examples are a repeated player key, a team listing a key absent
           // from PlayerNames, fewer than eleven player keys, or too few textures for the team
           // count.
           try
           {
               foreach (jsonCalls.PlayerResult playerResult in jsonCalls.instance.pObj.results)
               {
                   PlayerNames.Add(playerResult.keyname, playerResult.shortname);
                   Debug.Log("Player Full Name Is : " + playerResult.fullname + "  Player Short Name Is : " + playerResult.shortname);
               }
               // The team count comes from the server results; for example, five results give five
               // teams, each needing textures at indices 0 to 4.
               allTeams = new Team[jsonCalls.instance.tObj.results.Count];
               for (int i = 0; i < allTeams.Length; i++)
               {
                    jsonCalls.TeamResult teamResult = jsonCalls.instance.tObj.results[i];
                    Debug.Log("name"+teamResult.name);
                    Debug.Log("<>>>" + teamResult.players[10]);
                    Debug.Log("PPPPP" + allTeams.Length);
                   // Only the first eleven keys of a team's players list are used; any further
                   // keys are ignored.
                   allTeams[i] = new Team(teamResult.shortname, teamResult.name, new Player[] {
             
                  new Player(PlayerNames[teamResult.players[0]]),
                  new Player(PlayerNames[teamResult.players[1]]),
                  new Player(PlayerNames[teamResult.players[2]]),
                  new Player(PlayerNames[teamResult.players[3]]),
                  new Player(PlayerNames[teamResult.players[4]]), 
                  new Player(PlayerNames[teamResult.players[5]]), 
                  new Player(PlayerNames[teamResult.players[6]]), 
                  new Player(PlayerNames[teamResult.players[7]]), 
                  new Player(PlayerNames[teamResult.players[8]]),
                  new Player(PlayerNames[teamResult.players[9]]),
                  new Player(PlayerNames[teamResult.players[10]]),
                  }, teamFlags[i], teamFlags1[i], scoreTeamFlags[i], batsman[i], bowler[i]);   
               }
           }
           catch (Exception)
           {
               // Setting the flag before re-entering makes the recursive call take the hard-coded
               // branch. allTeams, even if partly filled, is then replaced whole, while
               // PlayerNames keeps whatever entries were already added.
               jsonCalls.instance.wwwerror = true;
               Initilise();
           }
       }
      
   }

   /// <summary>
   /// Linear search returning the first team whose name equals the argument exactly, or null when
   /// none matches or allTeams is empty.
   /// </summary>
   public Team getTeam(string name)
   {
       foreach (Team t in allTeams)
       {
           if (t.name == name)
           {
               return t;
           }
       }
       return null;
   }
}
