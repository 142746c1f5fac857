/*
 * Holds a MatchMakingData reference; Awake and Update do nothing.
 */
using UnityEngine;

public class testingClass : MonoBehaviour {

	public MatchMakingData mmd;



	void Awake()
	{
	}
	void Update () {
	
	}
}
