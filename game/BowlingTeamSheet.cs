/*
 * Builds a column of 11 player-name buttons the first time the sheet is shown, labels them with
 * the opposing team's players, then flags a jump to the match and loads GameWorld additively. Each
 * button's click runs its own delegate, which calls playerSelected with that button's index.
 * playerSelected only writes the index to the log. The team comes from the PlayerPrefs key "OTI".
 */
using UnityEngine;
using System.Collections.Generic;

public class BowlingTeamSheet : MonoBehaviour {

	private GameObject[] playerNameBtn;
	public GameObject windowBorder;
 	public GameObject uIPanel;
	public GameObject btn1;
	public float buttonSpacing ;
	public Vector2 buttonPositionDelta;
	public UILabel playerNames;
	public UILabel overBowled;
	public UILabel Wickets;
	public static BowlingTeamSheet bts;
	/// <summary>
	/// Click handlers indexed by button position; MyStart attaches entry i to button i.
	/// </summary>
	public List<EventDelegate> playerFunctions = new List<EventDelegate>();
	void Awake()
	{
		bts=this;
	}
	// Use this for initialization
	void MyStart () {
		// Must run before the loop, which reads playerFunctions[i] for i from 0 to 10.
		assignDelegates ();
		playerNameBtn = new GameObject[11];
		for(int i=0; i<11; i++)
		{
			GameObject instancedBtn = NGUITools.AddChild(windowBorder, btn1);
			playerNameBtn[i] = instancedBtn;
			// Buttons are stacked from buttonPositionDelta. With delta.y 100, spacing -40 and i =
			// 3, the button sits at y = -20.
			instancedBtn.transform.localPosition = new Vector3(buttonPositionDelta.x,buttonPositionDelta.y + i*buttonSpacing);
			playerNameBtn[i].GetComponentInChildren<UILabel>().text="";
			playerNameBtn[i].GetComponentInChildren<UIButton>().onClick.Add(playerFunctions[i]);

		}
		// Refreshes the panel so the newly added children are drawn.
		uIPanel.GetComponent<UIPanel>().Refresh();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void showTeamSheet()
	{
		// playerNameBtn stays null until MyStart has built the buttons, so this lazy setup runs
		// only on the first call.
		if (playerNameBtn == null)
		{
			MyStart();
			Debug.Log("Here");
		}
		Player[] players = AllTeamData.atd.allTeams [PlayerPrefs.GetInt ("OTI")].hoosterPlayers;
		string names = "";
		overBowled.text = "";
		Wickets.text = "";
		// Button i gets player i's name, so the team must hold no more than 11 players for the
		// indexing to stay in range.
		for(int i=players.Length-1;i>=0;i--)
		{
			playerNameBtn[i].GetComponentInChildren<UILabel>().text = players[i].name;
		}
		playerNames.text = names;
		JumptoMatch.jumpToMatch = true;
		Application.LoadLevelAdditive ("GameWorld");
	}

	/// <summary>
	/// Receives the 0-based index of the pressed button.
	/// </summary>
	public void playerSelected (int selectedPlayerIndex)
	{
		Debug.Log (""+ selectedPlayerIndex);
	}

	private void assignDelegates()
	{
		playerFunctions.Clear();
		// Replaces the list with one holding 12 delegates, indices 0 to 11; MyStart attaches only
		// the first 11.
		playerFunctions = new List<EventDelegate> ( 14 );
		playerFunctions.Add (new EventDelegate(player0Pressed));
		playerFunctions.Add (new EventDelegate(player1Pressed));
		playerFunctions.Add (new EventDelegate(player2Pressed));
		playerFunctions.Add (new EventDelegate(player3Pressed));
		playerFunctions.Add (new EventDelegate(player4Pressed));
		playerFunctions.Add (new EventDelegate(player5Pressed));
		playerFunctions.Add (new EventDelegate(player6Pressed));
		playerFunctions.Add (new EventDelegate(player7Pressed));
		playerFunctions.Add (new EventDelegate(player8Pressed));
		playerFunctions.Add (new EventDelegate(player9Pressed));
		playerFunctions.Add (new EventDelegate(player10Pressed));
		playerFunctions.Add (new EventDelegate(player11Pressed));
		
	}
	
	public void player0Pressed()
	{
		playerSelected (0);
	}
	public void player1Pressed()
	{
		playerSelected (1);
	}
	public void player2Pressed()
	{
		playerSelected (2);
	}
	public void player3Pressed()
	{
		playerSelected (3);
	}
	public void player4Pressed()
	{
		playerSelected (4);
	}
	public void player5Pressed()
	{
		playerSelected (5);
	}
	public void player6Pressed()
	{
		playerSelected (6);
	}
	public void player7Pressed()
	{
		playerSelected (7);
	}
	public void player8Pressed()
	{
		playerSelected (8);
	}
	public void player9Pressed()
	{
		playerSelected (9);
	}
	public void player10Pressed()
	{
		playerSelected (10);
	}
	public void player11Pressed()
	{
		playerSelected (11);
	}
}
