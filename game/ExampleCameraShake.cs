/*
 * Shakes this object with two endless one-degree rotations around the up and right axes, each
 * eased by shakeCurve, with offset periods and start times.
 */
using UnityEngine;

public class ExampleCameraShake : MonoBehaviour {

	public AnimationCurve shakeCurve;

	// Use this for initialization
	void Start () {
		LeanTween.rotateAround( this.gameObject, Vector3.up, 1f, 0.2f).setEase(shakeCurve).setLoopClamp().setRepeat( -1);
		LeanTween.rotateAround( this.gameObject, Vector3.right, 1f, 0.25f).setEase(shakeCurve).setLoopClamp().setRepeat( -1).setDelay(0.05f);
	}
	
}
