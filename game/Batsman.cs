using UnityEngine;

public class Batsman : MonoBehaviour {

   
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setBatsmanPosBasedOnBatPosition(Vector3 position)
    {
        transform.position = position;
    }
}
