using UnityEngine;

public class DemoOperations : MonoBehaviour {

	
	void Start () {

	}
	
	void Update () {
	
        // Quit the game if the Back button is pressed
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Unity reports the Android back key as Escape. Quit does nothing in the editor.
            Application.Quit();
        }
	} 
}
