/*
 * Breaks the stumps apart when they are hit and puts them back after two seconds. Start records
 * each part's resting position and rotation. wicketIsHit turns off the whole-wicket collider,
 * gives every part a velocity kick and turns on its gravity, then starts resetWicketParts. After
 * the wait that method zeroes each part's motion, restores its recorded pose, disables its
 * collider again and re-enables the main collider. wicketHit is true for that interval.
 */
using UnityEngine;
using System.Collections;

public class Wicket : MonoBehaviour {
	
	public static Wicket wicket;
	public bool wicketHit;
	
	public Transform[] wicketParts;
	public Vector3[] defaultPartsPosition;
	public Quaternion[] defaultPartsRotation;
	
	void Awake ()
	{
		wicket = this;
	}

	// Use this for initialization
	void Start () {
		// The poses are captured in Start, so the parts must be in their resting places when the
		// scene starts.
		defaultPartsPosition=new Vector3[wicketParts.Length];
		defaultPartsRotation=new Quaternion[wicketParts.Length];
		for (int i=0;i<wicketParts.Length;i++){
			defaultPartsPosition[i]=wicketParts[i].position;
			defaultPartsRotation[i]=wicketParts[i].rotation;
		}
	}
	public void wicketIsHit (Vector3 position ,Vector3 direction)
	{
		// The main collider stays off while the parts fly, so the wicket cannot register a second
		// hit before it is reset.
		GetComponent<Collider>().enabled = false;
		wicketHit = true;
		for(int i=0;i<wicketParts.Length;i++){
			wicketParts[i].GetComponent<Collider>().enabled=true;
			// VelocityChange ignores mass. Each part gets speed 3 along the hit direction plus a
			// random unit vector, so 2 to 4 units per second, applied at the hit point so the
			// parts spin.
			wicketParts[i].GetComponent<Rigidbody>().AddForceAtPosition(direction.normalized*3+Random.onUnitSphere ,position ,ForceMode.VelocityChange);
			wicketParts[i].GetComponent<Rigidbody>().useGravity=true;
		}
		StartCoroutine (resetWicketParts ());
	}
	
	public IEnumerator resetWicketParts(){
		yield return new WaitForSeconds(2);
		wicketHit=false;
		for(int i=0;i<wicketParts.Length;i++){
			wicketParts[i].GetComponent<Collider>().enabled=false;
			wicketParts[i].GetComponent<Rigidbody>().velocity=Vector3.zero;
			wicketParts[i].GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
			// Setting the Rigidbody's rotation and position directly moves each part straight back
			// without passing through anything in between.
			wicketParts[i].GetComponent<Rigidbody>().rotation=defaultPartsRotation[i];
			wicketParts[i].GetComponent<Rigidbody>().position=defaultPartsPosition[i];
			wicketParts[i].GetComponent<Rigidbody>().useGravity=false;
		}
		GetComponent<Collider>().enabled=true;
	}
}
