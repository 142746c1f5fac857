/*
 * Empty MonoBehaviour; Start and Update do nothing when attached.
 */
using UnityEngine;

public class groundFollow : MonoBehaviour {


	void Start ()
	{
		
	}

	void Update ()
	{
		
	}
}
