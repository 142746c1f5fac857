/*
 * Scene-wide store for the match setup: the teams, mode, difficulty, over count and toss result,
 * reached through the mmd singleton.
 */
using UnityEngine;
using System;

[Serializable]
public class MatchMakingData : MonoBehaviour
{
    #region SingleTon
    public static MatchMakingData mmd;
    #endregion

    #region Variables which wll be set before starting the match
    public Team yourTeam;
    public Team opponentTeam;
    public Mode mode;
    public DifficultyMode difficultyMode;
    public int noOfOvers;
    public bool tossWon = true;
    public bool userBatsFirst = true;
    #endregion

    #region Utility functions
    /// <summary>
    /// The team batting first follows userBatsFirst.
    /// </summary>
    public Team getFirstBattingTeam()
    {
        return userBatsFirst ? yourTeam : opponentTeam;
    }

    public Team getSecondBattingTeam()
    {
        return userBatsFirst ? opponentTeam : yourTeam;
    }

    #endregion

    #region AssignMonobehaviours
    void Awake()
    {
        mmd = this;
    }

    /// <summary>
    /// Overwrites any inspector values: the first two teams from AllTeamData, one over, the toss
    /// won and the user batting first.
    /// </summary>
    void Start()
    {
        yourTeam = AllTeamData.atd.allTeams[0];
        opponentTeam = AllTeamData.atd.allTeams[1];
        noOfOvers = 1;
        userBatsFirst = true;
        tossWon = true;
    }
    #endregion

}
