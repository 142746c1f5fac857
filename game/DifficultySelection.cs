/*
 * Lets the player step through the modes in AllDifficultyMode.allDifficultyModes with left and
 * right buttons, stopping at either end instead of wrapping. Each change stores the chosen mode in
 * the shared MatchMakingData.mmd object and shows its name on the label. Start and OnEnable both
 * reset to the default index, so re-showing the panel drops the earlier choice. Awake publishes
 * the instance through the static dsp field.
 */
using UnityEngine;

public class DifficultySelection : MonoBehaviour
{
    public static DifficultySelection dsp;
    
    public UILabel difficultyName;

    public int[] allowedDifficulties;

    public DifficultyMode selectedDifficulty;

    public int activeIndex;

    void Awake()
    {
        dsp = this;
    }

    // Use this for initialization
    public void Start()
    {
        Debug.Log("Difficulty Selection Start");
        activeIndex = AllDifficultyMode.defaultDifficultyIndex;
        selectedDifficulty = AllDifficultyMode.allDifficultyModes[activeIndex];
        MatchMakingData.mmd.difficultyMode = selectedDifficulty;

        difficultyName.text = selectedDifficulty.modeName;
    }

    void OnEnable()
    {
        Debug.Log("Difficulty Selection Enabled");
        activeIndex = AllDifficultyMode.defaultDifficultyIndex;
        selectedDifficulty = AllDifficultyMode.allDifficultyModes[activeIndex];
        MatchMakingData.mmd.difficultyMode = selectedDifficulty;

        difficultyName.text = selectedDifficulty.modeName;
    }


    public void OnClickRight()
    {
        // The index is raised inside the condition and then clamped; with 3 modes at index 2 it
        // becomes 3 and is pulled back to 2, so pressing right at the end changes nothing.
        if ((activeIndex += 1) > AllDifficultyMode.allDifficultyModes.Length - 1)
        {
            activeIndex = AllDifficultyMode.allDifficultyModes.Length - 1; 
        }

        Debug.Log("RightPressed1111");
        selectedDifficulty = AllDifficultyMode.allDifficultyModes[activeIndex];
        MatchMakingData.mmd.difficultyMode = selectedDifficulty;

        difficultyName.text = selectedDifficulty.modeName;
    }

    public void OnClickLeft()
    {
        // Same step-then-clamp pattern, holding the index at 0.
        if ((activeIndex -= 1) < 0)
        {
            activeIndex = 0;
        }

        Debug.Log("LeftPressed1111");
        selectedDifficulty = AllDifficultyMode.allDifficultyModes[activeIndex];
        MatchMakingData.mmd.difficultyMode = selectedDifficulty;

        difficultyName.text = selectedDifficulty.modeName;
    }
}
