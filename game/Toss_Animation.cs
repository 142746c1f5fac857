/*
 * Holds scene references to a toss root, its transform and the main camera.
 */
using UnityEngine;

public class Toss_Animation : MonoBehaviour {

	public GameObject TossRoot;
	public Transform Toss;
	public GameObject MainCamera;
}
