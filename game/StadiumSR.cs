/*
 * Steps a four-stadium display forward on each click: OnClick advances the shared counter
 * StadiumSL.i, capped at 4, and then activates only the stadium object whose number matches,
 * hiding the other three.
 */
using UnityEngine;

public class StadiumSR : MonoBehaviour {
    public GameObject stadium1;
    public GameObject stadium2;
    public GameObject stadium4;
    public GameObject stadium3;

    GameObject stadiumimage;
    Texture2D stadiumonscreen;

    // Use this for initialization
    void Start () {
        // Starts with stadium1 visible whatever the current value of StadiumSL.i.
        stadium1.SetActive(true);
        stadium2.SetActive(false);
        stadium3.SetActive(false);
        stadium4.SetActive(false);
    }
    
    // Update is called once per frame
    void Update () {
    }

    void OnClick() {
        // Once i reaches 4 it stays there, so further clicks keep stadium4 shown; for example 3
        // becomes 4, then stays 4.
        if (StadiumSL.i < 4) {
            StadiumSL.i++;
        }
        // A value outside 1 to 4 after the increment matches no branch and leaves the current
        // visibility unchanged.
        if (StadiumSL.i == 1) {
            Debug.Log("left stadium1");
            stadium1.SetActive(true);
            stadium2.SetActive(false);
            stadium3.SetActive(false);
            stadium4.SetActive(false);
        }
        if (StadiumSL.i == 2) {
            Debug.Log("left stadium2");
            stadium1.SetActive(false);
            stadium2.SetActive(true);
            stadium3.SetActive(false);
            stadium4.SetActive(false);
        }
        if (StadiumSL.i == 3) {
            Debug.Log("left stadium3");
            stadium1.SetActive(false);
            stadium2.SetActive(false);
            stadium3.SetActive(true);
            stadium4.SetActive(false);
        }
        if (StadiumSL.i == 4) {
            Debug.Log("left stadium4");
            stadium1.SetActive(false);
            stadium2.SetActive(false);
            stadium3.SetActive(false);
            stadium4.SetActive(true);
        }
    }
}
