/*
 * Pulses the alpha of Swipe_indicator, raising it by 0.02 per frame up to 1 and then lowering it
 * to 0. A full cycle takes about 100 frames, so its speed depends on the frame rate.
 */
using UnityEngine;

public class FadeinandfadeOut : MonoBehaviour {
    public GUITexture Swipe_indicator;
    public bool fadeInOut;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        Color c = Swipe_indicator.color;
        if (fadeInOut == false)
        {
            c.a += 0.02f;
            if(c.a >= 1)
            {
                fadeInOut = true;
            }
        }
        if (fadeInOut == true)
        {
            c.a -= 0.02f;
            if(c.a <= 0)
            {
                fadeInOut = false;
            }
        }
        
        Swipe_indicator.color = c;
	}
}
