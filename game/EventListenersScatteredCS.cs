using UnityEngine;

public class EventListenersScatteredCS : MonoBehaviour {
	private Vector3 towardsRotation;
	private float turnForLength = 0.5f;
	private float turnForIter;
	private Vector3 fromColor;
	
	void Awake(){

		// Limits are set in Awake, before any object's Start adds listeners. EVENTS_MAX 2 covers
		// CHANGE_COLOR and JUMP.
		LeanTween.LISTENERS_MAX = 100;
		LeanTween.EVENTS_MAX = 2;

		// Caches the starting colour, so every change ping-pongs from the original.
		fromColor = new Vector3( GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g,GetComponent<Renderer>().material.color.b );
	}

	void Start () {

		LeanTween.addListener( this.gameObject, (int)MyEvents.CHANGE_COLOR, changeColor );
		LeanTween.addListener( this.gameObject, (int)MyEvents.JUMP, jumpUp );

	}

	void jumpUp( LTEvent e ){
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*300);
	}

	// All of these sections are devoted to the color changing actions, 
	// That changing color action is at the end of the code:
	// LeanTween.dispatchEvent(0);

	void changeColor( LTEvent e ){
		// Dispatchers must pass a Transform as data, or this cast fails.
		Transform target = (Transform)e.data;
		// The delay grows with distance, so the colour ripples outward. For example, 10 units
		// gives 0.5s.
		float delay = Vector3.Distance(target.position,transform.position);
		Vector3 toColor = new Vector3(Random.Range(0.0f,1.0f),0,Random.Range(0.0f,1.0f));
		LeanTween.value( this.gameObject, updateColor, fromColor, toColor, 0.8f).setRepeat(2).setLoopPingPong().setDelay(delay*0.05f);
	}
	void updateColor( Vector3 v){
		GetComponent<Renderer>().material.color = new Color( v.x, v.y, v.z);
	}

	// Random movement
	void OnCollisionEnter( Collision collision ){
		// Objects on layer 2 don't trigger a turn.
		if(collision.gameObject.layer!=2)
			towardsRotation = new Vector3(0,0,Random.Range(-180,180));
	}
	void OnCollisionStay( Collision collision ){
		if(collision.gameObject.layer!=2) {
			// Restarting the timer keeps the body turning for 0.5 to 1.5s while contact lasts.
			turnForIter = 0.0f;
			turnForLength = Random.Range(0.5f,1.5f);
		}
	}
	void FixedUpdate(){
		if(turnForIter<turnForLength) {
			// Turns towardsRotation degrees per second about z, scaled by the step time.
			GetComponent<Rigidbody>().MoveRotation(GetComponent<Rigidbody>().rotation * Quaternion.Euler(towardsRotation * Time.deltaTime));
			turnForIter+=Time.deltaTime;
		}
		GetComponent<Rigidbody>().AddRelativeForce( Vector3.down*4.5f );
	}

	// events to be dispatched
	public enum MyEvents{
		CHANGE_COLOR,
		JUMP,
		LENGTH
	}
	
	
	void OnMouseDown(){
		// Holding J while clicking makes every listener jump instead of changing colour.
		if(Input.GetKey(KeyCode.J)){
			LeanTween.dispatchEvent( (int)MyEvents.JUMP ); // This triggers each of the objects LeanTween events set in the Start() fn
		} else {
			LeanTween.dispatchEvent( (int)MyEvents.CHANGE_COLOR, this.transform ); // This triggers each of the objects LeanTween events set in the Start() fn
		}
	}
}
