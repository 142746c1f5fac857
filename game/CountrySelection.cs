/*
 * Runs the team selection screen, where the player and the opponent each see a strip of eight flag
 * slots showing consecutive teams from AllTeamData.atd.allTeams. The up and down buttons shift a
 * whole strip by one team, wrapping at both ends, and step once more when the primary index would
 * land on the other side's team. Start needs AllTeamData.atd ready with at least eight teams; it
 * fills both strips and then calls OpponentTeamUp_Button to separate them. The two primary indices
 * are static, and Update mirrors them to PlayerPrefs under YTI and OTI each frame.
 * NextScreenGameSettings reads those keys into MatchMakingData, resets the over and game mode
 * panels, requests an ad and switches to the game settings screen.
 */
using UnityEngine;

public class CountrySelection : MonoBehaviour
{
    /// <summary>
    /// Other scripts reach this screen through this field; it stays null until some instance's
    /// Awake has run.
    /// </summary>
    public static CountrySelection cs;

    /// <summary>
    /// NextScreenGameSettings turns gameSettingsScreen on and countrySelectionScreen off, so both
    /// must be assigned in the inspector or that method throws.
    /// </summary>
    public GameObject gameSettingsScreen;
    public GameObject countrySelectionScreen;

    /// <summary>
    /// Static, so Update can mirror them to PlayerPrefs. These two are the only indices the buttons
    /// compare with each other when skipping a clash.
    /// </summary>
    public static int yourTeamIndex;
    public static int opponentTeamIndex;
    /// <summary>
    /// yourteam and opponentteam show the primary indices. Each numbered slot n from 1 to 7 pairs a
    /// GameObject with an index that stays equal to (primary + n) mod the team count. For example,
    /// with 10 teams and primary 8 the slots read 8, 9, 0, 1, 2, 3, 4, 5. Every slot object needs a
    /// UITexture, or the flag assignments throw.
    /// </summary>
    public GameObject yourteam;
    public GameObject opponentteam;
    public GameObject yourteam1;
    public GameObject opponentteam1;
    /// <summary>
    /// Instance fields, unlike the two primaries. In this class they are read only to pick the flag
    /// of their slot, and Update does not save them.
    /// </summary>
    public int yourTeamIndex1;
    public int opponentTeamIndex1;

    public GameObject yourteam2;
    public GameObject opponentteam2;
    public int yourTeamIndex2;
    public int opponentTeamIndex2;

    public GameObject yourteam3;
    public GameObject opponentteam3;
    public int yourTeamIndex3;
    public int opponentTeamIndex3;

    public GameObject yourteam4;
    public GameObject opponentteam4;
    public int yourTeamIndex4;
    public int opponentTeamIndex4;

    public GameObject yourteam5;
    public GameObject opponentteam5;
    public int yourTeamIndex5;
    public int opponentTeamIndex5;

    public GameObject yourteam6;
    public GameObject opponentteam6;
    public int yourTeamIndex6;
    public int opponentTeamIndex6;

    public GameObject yourteam7;
    public GameObject opponentteam7;
    public int yourTeamIndex7;
    public int opponentTeamIndex7;

    /// <summary>
    /// Keeps the first instance as the shared static; a later copy never replaces it.
    /// </summary>
    void Awake()
    {
        if (cs == null)
        {
            cs = this;
        }
    }

    /// <summary>
    /// Writes both indices to PlayerPrefs every frame, so "YTI" and "OTI" always hold the latest
    /// picks while this object is active.
    /// </summary>
    void Update()
    {
        PlayerPrefs.SetInt("YTI", yourTeamIndex);
        PlayerPrefs.SetInt("OTI", opponentTeamIndex);
    }

    /// <summary>
    /// The eight "your" slots start on consecutive teams 0 to 7, and the eight opponent slots start
    /// the same way. With fewer than eight teams, the indexing below throws.
    /// </summary>
    void Start()
    {
        yourTeamIndex = 0;
        yourTeamIndex1 = 1;
        yourTeamIndex2 = 2;
        yourTeamIndex3 = 3;
        yourTeamIndex4 = 4;
        yourTeamIndex5 = 5;
        yourTeamIndex6 = 6;
        yourTeamIndex7 = 7;

        yourteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex].flagYour;
        yourteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex1].flagYour;
        yourteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex2].flagYour;
        yourteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex3].flagYour;
        yourteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex4].flagYour;
        yourteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex5].flagYour;
        yourteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex6].flagYour;
        yourteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex7].flagYour;

        // The opponent starts on team 0, the same as the player. The OpponentTeamUp_Button call
        // below moves it to 1, so the two picks differ before any input.
        opponentTeamIndex = 0;
        opponentTeamIndex1 = 1;
        opponentTeamIndex2 = 2;
        opponentTeamIndex3 = 3;
        opponentTeamIndex4 = 4;
        opponentTeamIndex5 = 5;
        opponentTeamIndex6 = 6;
        opponentTeamIndex7 = 7;

        // Uses flagYour here, but the opponent buttons later switch these slots to flagOpp.
        opponentteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex].flagYour;
        opponentteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex1].flagYour;
        opponentteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex2].flagYour;
        opponentteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex3].flagYour;
        opponentteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex4].flagYour;
        opponentteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex5].flagYour;
        opponentteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex6].flagYour;
        opponentteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex7].flagYour;


        // Must run after both indices are set. It steps the opponent off the player's team and
        // redraws the opponent flags with flagOpp.
        OpponentTeamUp_Button();
        // Logs the team count that every wrap-around check compares against.
        Debug.Log("AllTeam Length" + AllTeamData.atd.allTeams.Length);
    }

    #region YourTeamSelection

    /// <summary>
    /// Steps all eight "your" slots back by one team, wrapping below 0 to the last team. The slots
    /// stay consecutive apart from where they wrap.
    /// </summary>
    public void YourTeamDown_Button()
    {
        // All eight indices move together, so the strip shifts as one. With 10 teams, slots 0 to 7
        // become 9, 0, 1, 2, 3, 4, 5, 6 after the wrap below.
        yourTeamIndex--;
        yourTeamIndex1--;
        yourTeamIndex2--;
        yourTeamIndex3--;
        yourTeamIndex4--;
        yourTeamIndex5--;
        yourTeamIndex6--;
        yourTeamIndex7--;

        // Each index is checked on its own, because any slot may be the one that crossed 0. Only
        // -1 can appear here, since every index starts in range and drops by one, and it becomes
        // Length - 1.
        if (yourTeamIndex < 0)
        {
            yourTeamIndex = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex1 < 0)
        {
            yourTeamIndex1 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex2 < 0)
        {
            yourTeamIndex2 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex3 < 0)
        {
            yourTeamIndex3 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex4 < 0)
        {
            yourTeamIndex4 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex5 < 0)
        {
            yourTeamIndex5 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex6 < 0)
        {
            yourTeamIndex6 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (yourTeamIndex7 < 0)
        {
            yourTeamIndex7 = AllTeamData.atd.allTeams.Length - 1;
        }

        // Only the primary index is compared with the opponent's. On a clash every slot steps back
        // once more, so the player skips over the opponent's team. One extra step is enough
        // because the opponent's index differs from the new value.
        if (yourTeamIndex == opponentTeamIndex)
        {
            // Example with 10 teams: player 3, opponent 2. The first step gives 2, which equals
            // the opponent, so this second step gives 1 and the strip shows teams 1 to 8.
            yourTeamIndex--;
            yourTeamIndex1--;
            yourTeamIndex2--;
            yourTeamIndex3--;
            yourTeamIndex4--;
            yourTeamIndex5--;
            yourTeamIndex6--;
            yourTeamIndex7--;
            if (yourTeamIndex < 0)
            {
                yourTeamIndex = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex1 < 0)
            {
                yourTeamIndex1 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex2 < 0)
            {
                yourTeamIndex2 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex3 < 0)
            {
                yourTeamIndex3 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex4 < 0)
            {
                yourTeamIndex4 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex5 < 0)
            {
                yourTeamIndex5 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex6 < 0)
            {
                yourTeamIndex6 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (yourTeamIndex7 < 0)
            {
                yourTeamIndex7 = AllTeamData.atd.allTeams.Length - 1;
            }
        }

        // Redraws every slot so the flags match the updated indices.
        yourteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex].flagYour;
        yourteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex1].flagYour;
        yourteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex2].flagYour;
        yourteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex3].flagYour;
        yourteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex4].flagYour;
        yourteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex5].flagYour;
        yourteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex6].flagYour;
        yourteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex7].flagYour;


        // Logs the player's new primary index, using the same text as the opponent buttons.
        Debug.Log("OPPONENT TEAM UP" + yourTeamIndex);
    }

    /// <summary>
    /// Mirrors YourTeamDown_Button in the other direction, wrapping past the last team back to 0.
    /// With 10 teams, index 9 becomes 0.
    /// </summary>
    public void YourTeamUp_Button()
    {
        // Example with 10 teams: primary 2 turns slots 2 to 9 into 3 to 9 and then 10, which the
        // checks below turn into 0.
        yourTeamIndex++;
        yourTeamIndex1++;
        yourTeamIndex2++;
        yourTeamIndex3++;
        yourTeamIndex4++;
        yourTeamIndex5++;
        yourTeamIndex6++;
        yourTeamIndex7++;

        // The comparison is with Length - 1, so only the value Length can appear past the end, and
        // it wraps to 0.
        if (yourTeamIndex > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex = 0;
        }
        if (yourTeamIndex1 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex1 = 0;
        }
        if (yourTeamIndex2 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex2 = 0;
        }
        if (yourTeamIndex3 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex3 = 0;
        }
        if (yourTeamIndex4 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex4 = 0;
        }
        if (yourTeamIndex5 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex5 = 0;
        }
        if (yourTeamIndex6 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex6 = 0;
        }
        if (yourTeamIndex7 > (AllTeamData.atd.allTeams.Length - 1))
        {
            yourTeamIndex7 = 0;
        }

        // Skips the opponent's team with one more step, in the same way as the down button.
        if (yourTeamIndex == opponentTeamIndex)
        {
            // Trace from Start with 10 teams: player 0, opponent 1. Pressing up gives 1, a clash,
            // so this step gives 2 and the strip reads 2 to 9.
            yourTeamIndex++;
            yourTeamIndex1++;
            yourTeamIndex2++;
            yourTeamIndex3++;
            yourTeamIndex4++;
            yourTeamIndex5++;
            yourTeamIndex6++;
            yourTeamIndex7++;

            if (yourTeamIndex > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex = 0;
            }
            if (yourTeamIndex1 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex1 = 0;
            }
            if (yourTeamIndex2 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex2 = 0;
            }
            if (yourTeamIndex3 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex3 = 0;
            }
            if (yourTeamIndex4 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex4 = 0;
            }
            if (yourTeamIndex5 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex5 = 0;
            }
            if (yourTeamIndex6 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex6 = 0;
            }
            if (yourTeamIndex7 > (AllTeamData.atd.allTeams.Length - 1))
            {
                yourTeamIndex7 = 0;
            }
        }

        // Every player slot uses flagYour, in Start and in both player buttons.
        yourteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex].flagYour;
        yourteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex1].flagYour;
        yourteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex2].flagYour;
        yourteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex3].flagYour;
        yourteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex4].flagYour;
        yourteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex5].flagYour;
        yourteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex6].flagYour;
        yourteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[yourTeamIndex7].flagYour;

        // Logs the player's primary index after any skip.
        Debug.Log("OPPONENT TEAM UP" + yourTeamIndex);
    }
    #endregion YourTeamSelection

    #region OpponentTeamSelection

    /// <summary>
    /// Steps the opponent back through the teams, wrapping below 0 to the last team, and skips the
    /// player's team on a clash.
    /// </summary>
    public void OpponentTeamDown_Button()
    {
        // Shifts only the opponent strip one team back; the player's indices are left as they are.
        opponentTeamIndex--;
        opponentTeamIndex1--;
        opponentTeamIndex2--;
        opponentTeamIndex3--;
        opponentTeamIndex4--;
        opponentTeamIndex5--;
        opponentTeamIndex6--;
        opponentTeamIndex7--;

        // As on the player side, only -1 can reach these checks, and it wraps to the last team.
        if (opponentTeamIndex < 0)
        {
            opponentTeamIndex = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex1 < 0)
        {
            opponentTeamIndex1 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex2 < 0)
        {
            opponentTeamIndex2 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex3 < 0)
        {
            opponentTeamIndex3 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex4 < 0)
        {
            opponentTeamIndex4 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex5 < 0)
        {
            opponentTeamIndex5 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex6 < 0)
        {
            opponentTeamIndex6 = AllTeamData.atd.allTeams.Length - 1;
        }
        if (opponentTeamIndex7 < 0)
        {
            opponentTeamIndex7 = AllTeamData.atd.allTeams.Length - 1;
        }

        // Only the primary opponent index is checked against yourTeamIndex.
        if (opponentTeamIndex == yourTeamIndex)
        {
            // Example with 10 teams after Start: player 0, opponent 1. Pressing down gives 0, a
            // clash, so this step gives -1, which wraps to 9. Slot n then reads (9 + n) mod 10.
            opponentTeamIndex--;
            opponentTeamIndex1--;
            opponentTeamIndex2--;
            opponentTeamIndex3--;
            opponentTeamIndex4--;
            opponentTeamIndex5--;
            opponentTeamIndex6--;
            opponentTeamIndex7--;
            if (opponentTeamIndex < 0)
            {
                opponentTeamIndex = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex1 < 0)
            {
                opponentTeamIndex1 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex2 < 0)
            {
                opponentTeamIndex2 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex3 < 0)
            {
                opponentTeamIndex3 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex4 < 0)
            {
                opponentTeamIndex4 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex5 < 0)
            {
                opponentTeamIndex5 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex6 < 0)
            {
                opponentTeamIndex6 = AllTeamData.atd.allTeams.Length - 1;
            }
            if (opponentTeamIndex7 < 0)
            {
                opponentTeamIndex7 = AllTeamData.atd.allTeams.Length - 1;
            }
        }
        // Opponent slots show flagOpp after any opponent button press.
        opponentteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex].flagOpp;
        opponentteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex1].flagOpp;
        opponentteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex2].flagOpp;
        opponentteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex3].flagOpp;
        opponentteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex4].flagOpp;
        opponentteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex5].flagOpp;
        opponentteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex6].flagOpp;
        opponentteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex7].flagOpp;
        // Logs the opponent's new primary index.
        Debug.Log("OPPONENT TEAM UP" + opponentTeamIndex);
    }



    /// <summary>
    /// Steps the opponent forward, wrapping past the last team to 0, and skips the player's team.
    /// Start also calls it once to separate the initial picks.
    /// </summary>
    public void OpponentTeamUp_Button()
    {
        // Trace of the call from Start: the opponent indices 0 to 7 become 1 to 8. Because 1
        // differs from the player's 0, no skip follows.
        opponentTeamIndex++;
        opponentTeamIndex1++;
        opponentTeamIndex2++;
        opponentTeamIndex3++;
        opponentTeamIndex4++;
        opponentTeamIndex5++;
        opponentTeamIndex6++;
        opponentTeamIndex7++;

        // Only the value Length can reach these checks, and it wraps to 0.
        if (opponentTeamIndex > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex = 0;
        }
        if (opponentTeamIndex1 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex1 = 0;
        }
        if (opponentTeamIndex2 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex2 = 0;
        }
        if (opponentTeamIndex3 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex3 = 0;
        }
        if (opponentTeamIndex4 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex4 = 0;
        }
        if (opponentTeamIndex5 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex5 = 0;
        }
        if (opponentTeamIndex6 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex6 = 0;
        }
        if (opponentTeamIndex7 > (AllTeamData.atd.allTeams.Length - 1))
        {
            opponentTeamIndex7 = 0;
        }

        // Example: player 5, opponent 4. Pressing up gives 5, a clash, so the block below moves
        // the opponent to 6 and every other opponent slot one step further.
        if (opponentTeamIndex == yourTeamIndex)
        {
            opponentTeamIndex++;
            opponentTeamIndex1++;
            opponentTeamIndex2++;
            opponentTeamIndex3++;
            opponentTeamIndex4++;
            opponentTeamIndex5++;
            opponentTeamIndex6++;
            opponentTeamIndex7++;
            if (opponentTeamIndex > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex = 0;
            }
            if (opponentTeamIndex1 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex1 = 0;
            }
            if (opponentTeamIndex2 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex2 = 0;
            }
            if (opponentTeamIndex3 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex3 = 0;
            }
            if (opponentTeamIndex4 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex4 = 0;
            }
            if (opponentTeamIndex5 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex5 = 0;
            }
            if (opponentTeamIndex6 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex6 = 0;
            }
            if (opponentTeamIndex7 > (AllTeamData.atd.allTeams.Length - 1))
            {
                opponentTeamIndex7 = 0;
            }
        }
        // These replace the flagYour textures that Start put on the opponent slots.
        opponentteam.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex].flagOpp;
        opponentteam1.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex1].flagOpp;
        opponentteam2.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex2].flagOpp;
        opponentteam3.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex3].flagOpp;
        opponentteam4.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex4].flagOpp;
        opponentteam5.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex5].flagOpp;
        opponentteam6.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex6].flagOpp;
        opponentteam7.GetComponent<UITexture>().mainTexture = AllTeamData.atd.allTeams[opponentTeamIndex7].flagOpp;
        // Logs the opponent's primary index after any skip.
        Debug.Log("OPPONENT TEAM UP" + opponentTeamIndex);
    }
    #endregion OpponentTeamSelection

    /// <summary>
    /// Leaves team selection. It records the screen, swaps the floating ad, stores both teams,
    /// opens the game settings screen and hides this one.
    /// </summary>
    public void NextScreenGameSettings()
    {
        // This is written first, so the key is set even if a later step throws.
        PlayerPrefs.SetString("screen", "team");

        // The ad head calls run before the teams are stored and do not use the team indices.
        GreedyGame.Runtime.Common.GreedyAdManager.Instance.RemoveAllAdHead();
        GreedyGame.Runtime.Common.GreedyAdManager.Instance.FetchAdHead("YOUR_FLOAT_AD_UNIT_ID");

        // Reads the teams from PlayerPrefs, which Update has already refreshed with the current
        // indices. The SetInt calls just after rewrite the same values.
        MatchMakingData.mmd.yourTeam = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("YTI")];
        // GetInt returns 0 for a missing key, so if no Update frame had run, the first team would
        // be used. An index past the end of allTeams throws here.
        MatchMakingData.mmd.opponentTeam = AllTeamData.atd.allTeams[PlayerPrefs.GetInt("OTI")];
        PlayerPrefs.SetInt("YTI", yourTeamIndex);
        PlayerPrefs.SetInt("OTI", opponentTeamIndex);
        gameSettingsScreen.SetActive(true);
        // The over choices come from the current mode, so the mode must be set on MatchMakingData
        // before this screen opens. Calling Start again resets the over panel to its first entry
        // and the game mode to batting only.
        OverSelectionPanel.osp.allowedOvers = MatchMakingData.mmd.mode.allowedOvers;
        OverSelectionPanel.osp.activeIndex = 0;
        OverSelectionPanel.osp.Start();
        // OverSelectionPanel.osp and GameModeSelection.gms must already exist, or these calls
        // throw.
        GameModeSelection.gms.Start();
        // The screen id tells the return-button handler which screen is showing.
        ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.NOPROCESSING;
        // Neocortex maps AdPlacement_rewarded_video to a video request and starts that type's
        // channel order again from the first channel. If its settings file has not finished
        // loading, it logs the event and nothing is asked.
        NeocortexData.Neocortex.onCustomEventG("OnCustomStadiumScreen", NeocortexData.Neocortex.AdPlacement.AdPlacement_rewarded_video);
        // This screen is hidden last, after the settings screen and its panels have been prepared.
        countrySelectionScreen.SetActive(false);
    }
}
