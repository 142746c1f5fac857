using UnityEngine;
 
public class BowlerShadow: MonoBehaviour {
 
public Transform Target;
	public float height;
	Vector3 shadowPosition = new Vector3();
 
	// Update is called once per frame
	void Update ()
	{
		shadowPosition = Target.position;
		// Keeps the target's x and z but pins y to the fixed height. For example, target (3, 1.8,
		// 10) with height 0.01 gives (3, 0.01, 10).
		shadowPosition.y = height;
		transform.position = shadowPosition;
	}
}
