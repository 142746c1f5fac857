/*
 * On click, sets the static jumpToMatch flag and loads the "GameWorld" scene additively, keeping
 * the current scene loaded.
 */
using UnityEngine;

public class JumptoMatch : MonoBehaviour
{

    public static bool jumpToMatch;

    void Start()
    {

        jumpToMatch = false;

    }

    void OnClick()
    {

        Debug.Log("jump to match Clicked");
        jumpToMatch = true;
        Application.LoadLevelAdditive("GameWorld");

    }

}
