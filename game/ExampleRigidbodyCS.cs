using UnityEngine;
using System.Collections;

public class ExampleRigidbodyCS : MonoBehaviour {
	
	GameObject ball1;
	
	// Use this for initialization
	void Start () {

		// Null if no object is named Sphere1.
		ball1 = GameObject.Find("Sphere1");

		LeanTween.rotateAround(ball1, Vector3.forward, -90f, 1f, new Hashtable());
		// The 1s delay starts the move as the 1s rotation ends.
		LeanTween.move(ball1, new Vector3(2f,0f,7f), 1f, "delay", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
