/*
 * Returns to scene 0 when ReturnButtonHandeller.rbh is unset, then hides any object named "New
 * Game Object".
 */
using UnityEngine;

public class AwakesAndLoads : MonoBehaviour {

	void Awake () {
        if (ReturnButtonHandeller.rbh == null)
        {
            Application.LoadLevel(0);
        }
	}

    void Start()
    {
        if (GameObject.Find("New Game Object") != null)
        {
            GameObject.Find("New Game Object").SetActive(false);
        }
    }
}
