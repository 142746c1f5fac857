/*
 * Loads two JSON text assets from Resources, player records and team records, and deserializes
 * them with JsonFx into pObj and tObj on the component kept in the static instance field. Start
 * launches both loading coroutines, and each waits a zero-second step before reading its asset.
 * Both loads write into the shared static playerResources builder, so whichever runs second
 * replaces it. searchTeamPlayer joins the two sets by matching each team's player keys against
 * player keynames and logs the names it finds.
 */
using UnityEngine;
using System.Collections;
using Pathfinding.Serialization.JsonFx;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

public class jsonCalls : MonoBehaviour
{
    public static jsonCalls instance;
    public bool wwwerror;
    private TextAsset bindataPlayer;
    private TextAsset bindataTeam;
    public class PlayerResult
    {
        public string fullname { get; set; }
        public string keyname { get; set; }
        public string shortname { get; set; }
    }
    public PlayerData pObj = new PlayerData();
    public TeamData tObj = new TeamData();
    public static StringBuilder playerResources;
    public class PlayerData
    {
        public List<PlayerResult> results { get; set; }
    }

    [Serializable]
    public class TeamResult
    {
        public string name { get; set; }
        public string shortname { get; set; }
        public List<string> players { get; set; }
    }
    [Serializable]
    public class TeamData
    {
        public List<TeamResult> results { get; set; }
    }
    void Start()
    {
        // Other scripts reach the loaded data through this static reference, which points at the
        // last component whose Start ran.
        instance = this;
        StartCoroutine(getPlayerData());
        StartCoroutine(getTeamData());
    }
    IEnumerator getPlayerData()
    {
        yield return new WaitForSeconds(0f);
        bindataPlayer = Resources.Load("PlayerData", typeof(TextAsset)) as TextAsset;
        playerResources = new StringBuilder(85000);
        playerResources.Append(bindataPlayer.ToString());
        deserialiseFormString(playerResources.ToString());

    }

    IEnumerator getTeamData()
    {
        yield return new WaitForSeconds(0f);
        bindataTeam = Resources.Load("Team", typeof(TextAsset)) as TextAsset;
        playerResources = new StringBuilder(85000);
        playerResources.Append(bindataTeam.ToString());
        deserializeTeamFromString(playerResources.ToString());
    }

    public void deserialiseFormString(string s)
    {
        pObj = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<PlayerData>(s);
    }

    public void deserializeTeamFromString(string str)
    {
        tObj = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<TeamData>(str);
    }

    /// <summary>
    /// Call this only after both loads have finished, because until then the results lists are null
    /// and the loops would fail. The join is a nested scan, so its cost grows with teams times
    /// players per team times all players, and a key that matches several players logs each of
    /// them.
    /// </summary>
    public void searchTeamPlayer()
    {
        int i = -1;
        foreach (TeamResult tRes in tObj.results)
        {
            i++;
            Debug.Log("team Name is:" + tRes.name);
            foreach (string playerKey in tRes.players)
            {
                Debug.Log("key Name is:" + playerKey);
                foreach (PlayerResult pRes in pObj.results)
                {
                    if (pRes.keyname == playerKey)
                    {
                        Debug.Log("Player Full Name Is : " + pRes.fullname + "  Player Short Name Is : " + pRes.shortname);
                    }
                }
            }
        }
    }
}
