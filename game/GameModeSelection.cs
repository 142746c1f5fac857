/*
 * Switches between two match modes, "Batting Only" at index 0 and "Complete" at index 1. The
 * choice is written into MatchMakingData.mmd.mode.isBattingOnly and shown on the label. Unlike
 * difficulty, left and right wrap around. Start and OnEnable reset to Batting Only.
 */
using UnityEngine;

public class GameModeSelection : MonoBehaviour
{

    public static GameModeSelection gms;

    public UILabel modeName;

    public int activeIndex;

    void Awake()
    {
        gms = this;
    }

    // Use this for initialization
    public void Start()
    {
        Debug.Log("Over Selection Start");
        activeIndex = 0;
        MatchMakingData.mmd.mode.isBattingOnly = (activeIndex == 0);
        modeName.text = MatchMakingData.mmd.mode.isBattingOnly ? "Batting Only" : "Complete";
        modeName.SetDirty();
    }

    void OnEnable()
    {
        Debug.Log("GameMode Selection Enabled");
        activeIndex = 0;
        MatchMakingData.mmd.mode.isBattingOnly = (activeIndex == 0);
        modeName.text = MatchMakingData.mmd.mode.isBattingOnly ? "Batting Only" : "Complete";
        modeName.SetDirty();
    }


    public void OnClickRight()
    {
        // Going right from index 1 wraps back to 0.
        if ((activeIndex += 1) > 1)
        {
            activeIndex = 0;
        }

        Debug.Log("RightPressed1111");

        MatchMakingData.mmd.mode.isBattingOnly = (activeIndex == 0);
        modeName.text = MatchMakingData.mmd.mode.isBattingOnly ? "Batting Only" : "Complete";
        modeName.SetDirty();

    }

    public void OnClickLeft()
    {
        if ((activeIndex -= 1) < 0)
        {
            // Going left from index 0 wraps to 1.
            activeIndex = 1;
        }

        Debug.Log("LeftPressed1111");
        MatchMakingData.mmd.mode.isBattingOnly = (activeIndex == 0);

        modeName.text = MatchMakingData.mmd.mode.isBattingOnly ? "Batting Only" : "Complete";
        modeName.SetDirty();

    }
}
