/*
 * Builds and shows an in-match scorecard overlay with three views: a batting card, a bowling card
 * and a side-by-side list of both teams. Start creates eleven batting rows and eleven vs rows from
 * prefabs and wires each batting row's click to a handler that passes its index to playerSelected,
 * then hides everything. The show methods fill the shared rows from a team's player array and set
 * isSheetVisible, and NextBtn clears that flag again. Clicking a row while the bowling view is
 * shown makes that player the current bowler.
 */
using UnityEngine;
using System.Collections.Generic;

public class IngameTeamSheet : MonoBehaviour
{
    /// <summary>
    /// GameStateManager polls this flag to learn when the user has dismissed the sheet.
    /// </summary>
    public bool isSheetVisible;
    public GameObject parentUIPanel;
    public GameObject HolderOversExtrasTotal;
    public GameObject parentOfBattingSheetItems;
    public GameObject battingSheetItemPrefab;
    public float buttonSpacing;
    /// <summary>
    /// Row i is placed at (x, y + i × buttonSpacing). For example, a delta of (0, 200) with spacing
    /// −40 puts row 3 at y = 80.
    /// </summary>
    public Vector2 buttonPositionDelta;
    public UILabel totalOversPlayed;
    public UILabel totalRunsScored;
    public UILabel totalExtras;
    public UILabel Wickets;

    /// <summary>
    /// These eleven rows are shared by the batting and bowling views and are created in Start.
    /// </summary>
    TeamSheetItem[] battingSheetItems;

    #region Singleton
    public static IngameTeamSheet its;
    #endregion

    /// <summary>
    /// Click handlers indexed by row; entry i calls playerSelected(i).
    /// </summary>
    public List<EventDelegate> playerFunctions = new List<EventDelegate>();
    public GameObject BattingPanel;
    public GameObject BowlingPanel;
    public GameObject vsSheetItemPrefab;
    public GameObject parentOfVsSheetItems;
    public GameObject VsPanel;
    TeamSheetItem[] vsSheetItems;
    public UILabel yourTeamName;
    public UILabel opponentTeamName;

    private void Awake()
    {
        its = this;
    }

    /// <summary>
    /// The show methods call this again if the rows do not exist yet, so it can run before Unity's
    /// own Start. assignDelegates must run before the loop reads playerFunctions[i].
    /// </summary>
    void Start()
    {
        assignDelegates();
        battingSheetItems = new TeamSheetItem[11];
        vsSheetItems = new TeamSheetItem[11];
        for (int i = 0; i < 11; ++i)
        {
            GameObject battingItem = NGUITools.AddChild(parentOfBattingSheetItems, battingSheetItemPrefab);
            battingItem.transform.localPosition = new Vector3(buttonPositionDelta.x, buttonPositionDelta.y + i * buttonSpacing);
            battingSheetItems[i] = battingItem.GetComponent<TeamSheetItem>();
            battingSheetItems[i].firstColumn.text = string.Empty;
            battingSheetItems[i].thisButton.onClick.Add(playerFunctions[i]);


            GameObject vsItem = NGUITools.AddChild(parentOfVsSheetItems, vsSheetItemPrefab);
            vsItem.transform.localPosition = new Vector3(buttonPositionDelta.x, buttonPositionDelta.y + i * buttonSpacing);
            vsSheetItems[i] = vsItem.GetComponent<TeamSheetItem>();
            vsSheetItems[i].firstColumn.text = string.Empty;
        }
        // Refreshes the panel so the newly added rows are laid out.
        parentUIPanel.GetComponent<UIPanel>().Refresh();

        hideAll();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Sets isBattingSheetVisible, which makes row clicks log only, and fills the rows from the
    /// team's batting innings.
    /// </summary>
    public void showBattingTeamSheet(Team team, bool isPlainTeamSheet)
    {
        GreedyGame.Runtime.Common.GreedyAdManager.Instance.RemoveAllAdHead();
            GreedyGame.Runtime.Common.GreedyAdManager.Instance.FetchAdHead("float-1838");
        isSheetVisible = true;
        isBattingSheetVisible = true;
        parentUIPanel.SetActive(true);
        BattingPanel.SetActive(true);
        BowlingPanel.SetActive(false);
        VsPanel.SetActive(false);
        HolderOversExtrasTotal.SetActive(true);
        if (battingSheetItems == null)
        {
            Start();
            Debug.Log("Here");
        }
        
        Player[] currentplayers = team.hoosterPlayers;

        totalOversPlayed.text = "" + team.battingInnings.oversPlayed + "." + team.battingInnings.ballno;
        totalExtras.text = "" + team.battingInnings.evaluateExtras();
        totalRunsScored.text = "" + team.battingInnings.runsScored;

        // Rows are filled in reverse: player i goes to row Length − 1 − i, so with 11 players the
        // first player lands in row 10. The array must hold no more than 11 players.
        int j = currentplayers.Length - 1;
        for (int i = 0; i < currentplayers.Length; ++i, --j)
        {
            // The match is by name, so the current batsman's row gets the highlight colour. Every
            // other row is reset to white because rows are reused between views.
            if (currentplayers[i].name == team.battingInnings.battingTeam.currentBatsman.name)
            {
                battingSheetItems[j].firstColumn.color = new Color32(25,80,166,255);
                battingSheetItems[j].SecondColumn.color = new Color32(25,80,166,255);
                battingSheetItems[j].ThirdColumn.color = new Color32(25,80,166,255);
                battingSheetItems[j].FourthColumn.color = new Color32(25,80,166,255);
            }
            else
            {
                battingSheetItems[j].firstColumn.color = Color.white;
                battingSheetItems[j].SecondColumn.color = Color.white;
                battingSheetItems[j].ThirdColumn.color = Color.white;
                battingSheetItems[j].FourthColumn.color = Color.white;
            }

            battingSheetItems[j].firstColumn.text = currentplayers[i].name;
            battingSheetItems[j].SecondColumn.text = currentplayers[i].battingStatus;
            // A player whose battingStatus is empty shows blank runs and balls; any other player
            // shows runs and balls faced.
            battingSheetItems[j].ThirdColumn.text = currentplayers[i].battingStatus == string.Empty ? string.Empty : currentplayers[i].runsScored.ToString();
            battingSheetItems[j].FourthColumn.text = currentplayers[i].battingStatus == string.Empty ? currentplayers[i].battingStatus : currentplayers[i].ballsFaced.ToString();
        }
        parentUIPanel.GetComponent<UIPanel>().Refresh();
    }

    /// <summary>
    /// Unlike the batting view, player i goes in row i here, so the row index that playerSelected
    /// receives matches the player's position. isBattingSheetVisible is set false, which enables
    /// picking a bowler.
    /// </summary>
    public void showBowlingTeamSheet(Team team)
    {
        isSheetVisible = true;
        isBattingSheetVisible = false;
        parentUIPanel.SetActive(true);
        BattingPanel.SetActive(false);
        BowlingPanel.SetActive(true);
        VsPanel.SetActive(false);
        HolderOversExtrasTotal.SetActive(true);
        if (battingSheetItems == null)
        {
            Start();
            Debug.Log("Here");
        }

        Player[] currentplayers = team.hoosterPlayers;

        totalOversPlayed.text = "" + team.bowlingInnings.oversPlayed + "."+team.bowlingInnings.ballno;
        totalExtras.text = "" + team.bowlingInnings.evaluateExtras();
        totalRunsScored.text = "" + team.bowlingInnings.runsScored;
        
        for (int i = currentplayers.Length - 1; i >= 0; --i)
        {
            // The rows are shared with the batting sheet, so its highlight is cleared here.
            battingSheetItems[i].firstColumn.color = Color.white;
            battingSheetItems[i].SecondColumn.color = Color.white;
            battingSheetItems[i].ThirdColumn.color = Color.white;
            battingSheetItems[i].FourthColumn.color = Color.white;
            battingSheetItems[i].firstColumn.text = currentplayers[i].name;
            battingSheetItems[i].SecondColumn.text = string.Empty;
            // Shows completed overs and then balls into the current over: oversBowled 2 with 15
            // valid balls reads "2.3".
            battingSheetItems[i].ThirdColumn.text = "" + currentplayers[i].oversBowled + "." + currentplayers[i].totalValidBallsBowled % 6;
            // A bowler who has conceded zero runs shows a blank cell.
            battingSheetItems[i].FourthColumn.text = "" + (currentplayers[i].runsGiven > 0 ? currentplayers[i].runsGiven.ToString() : string.Empty);
        }
        parentUIPanel.GetComponent<UIPanel>().Refresh();
    }

     /// <summary>
     /// Pairs the players by index, the user's team on the left and the opponent on the right. The
     /// opponent's array must be at least as long as the user's. isBattingSheetVisible is left
     /// unchanged.
     /// </summary>
     public void showVsTeamSheet()
    {
        isSheetVisible = true;
        parentUIPanel.SetActive(false);
        BattingPanel.SetActive(false);
        BowlingPanel.SetActive(false);
        VsPanel.SetActive(true);
        HolderOversExtrasTotal.SetActive(false);
        if (vsSheetItems == null)
        {
            Start();
            Debug.Log("Here");
        }

        Player[] myTeamPlayers = MatchMakingData.mmd.yourTeam.hoosterPlayers;
        Player[] oppTeamPlayers = MatchMakingData.mmd.opponentTeam.hoosterPlayers;

        yourTeamName.text = MatchMakingData.mmd.yourTeam.name;
        opponentTeamName.text = MatchMakingData.mmd.opponentTeam.name;
        Debug.Log("your team" + yourTeamName);
        Debug.Log("opponent team" + opponentTeamName);

        for (int i = myTeamPlayers.Length - 1; i >= 0; --i)
        {
            vsSheetItems[i].firstColumn.text = myTeamPlayers[i].name;
            vsSheetItems[i].SecondColumn.text = string.Empty;
            vsSheetItems[i].ThirdColumn.text = string.Empty;
            vsSheetItems[i].FourthColumn.text = oppTeamPlayers[i].name;
        }
        parentUIPanel.GetComponent<UIPanel>().Refresh();
    }

    /// <summary>
    /// Hides the sheet and requests a fresh floating ad.
    /// </summary>
    public void NextBtn()
    {
        GreedyGame.Runtime.Common.GreedyAdManager.Instance.RemoveAllAdHead();
			GreedyGame.Runtime.Common.GreedyAdManager.Instance.FetchAdHead("float-1839");
        hideAll();
    }

    /// <summary>
    /// The batting and bowling panels keep their own active flags here; they disappear because
    /// their parent panel is deactivated.
    /// </summary>
    void hideAll()
    {
        isSheetVisible = false;
        isBattingSheetVisible = false;
        parentUIPanel.SetActive(false);
        VsPanel.SetActive(false);
    }

    bool isBattingSheetVisible;

    /// <summary>
    /// This acts only while the bowling view is shown: it picks the bowler by the name in that
    /// row's first column. In the batting view a click is only logged.
    /// </summary>
    public void playerSelected(int selectedPlayerIndex)
    {
        Debug.Log("" + selectedPlayerIndex);
        if (!isBattingSheetVisible)
            OverManager.ovm.currentInnings.bowlingTeam.setCurrentBowler(
                battingSheetItems[selectedPlayerIndex].firstColumn.text);
    }

    /// <summary>
    /// The list is rebuilt on each call, so repeated Start calls do not stack handlers. The order
    /// matters because Start wires row i to entry i.
    /// </summary>
    void assignDelegates()
    {
        playerFunctions.Clear();
        playerFunctions = new List<EventDelegate>(14);
        playerFunctions.Add(new EventDelegate(player0Pressed));
        playerFunctions.Add(new EventDelegate(player1Pressed));
        playerFunctions.Add(new EventDelegate(player2Pressed));
        playerFunctions.Add(new EventDelegate(player3Pressed));
        playerFunctions.Add(new EventDelegate(player4Pressed));
        playerFunctions.Add(new EventDelegate(player5Pressed));
        playerFunctions.Add(new EventDelegate(player6Pressed));
        playerFunctions.Add(new EventDelegate(player7Pressed));
        playerFunctions.Add(new EventDelegate(player8Pressed));
        playerFunctions.Add(new EventDelegate(player9Pressed));
        playerFunctions.Add(new EventDelegate(player10Pressed));
        playerFunctions.Add(new EventDelegate(player11Pressed));
    }

    public void player0Pressed()
    {

        playerSelected(0);
    }

    public void player1Pressed()
    {
        playerSelected(1);
    }

    public void player2Pressed()
    {
        playerSelected(2);
    }

    public void player3Pressed()
    {
        playerSelected(3);
    }

    public void player4Pressed()
    {
        playerSelected(4);
    }

    public void player5Pressed()
    {
        playerSelected(5);
    }

    public void player6Pressed()
    {
        playerSelected(6);
    }

    public void player7Pressed()
    {
        playerSelected(7);
    }

    public void player8Pressed()
    {
        playerSelected(8);
    }

    public void player9Pressed()
    {
        playerSelected(9);
    }

    public void player10Pressed()
    {
        playerSelected(10);
    }

    public void player11Pressed()
    {
        playerSelected(11);
    }
}
