/*
 * On click, raises the static GoToToss flag, which other code can read, and plays the toss
 * animation.
 */
using UnityEngine;

public class GoToToss_Screen : MonoBehaviour
{
    public static bool GoToToss;
    public Animation TossAnimation;

    void Start()
    {
        GoToToss = false;
        GoToToss = true;
    }

    void Update()
    {

    }

    void OnClick()
    {
        Debug.Log("GO TO TOSS Clicked");
        GoToToss = true;
        TossAnimation.Play();
    }

}
