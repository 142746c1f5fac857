/*
 * Moves the bowler along a run-up from a start to an end point on the left or right side while the
 * game is in its bowler-running state. StartBowlerRunning resets the progress t and starts the run
 * clip; UpdateBowlerRunning then moves the bowler each frame and, once the run is over, tells
 * GameStateManager the ball has been bowled.
 */
using UnityEngine;

public class BowlerRunning : MonoBehaviour {
	public GameObject testCamera;
	public static BowlerRunning br;
	
	public Transform BowlerStartPointLeft;
	public Transform BowlerEndPointLeft;
	public Transform BowlerStartPointRight;
	public Transform BowlerEndPointRight;
	
	public float speed;

	float t=0;
	
	bool isLeft=false;
	
	public void Awake(){
		br=this;

		}
	
	// Called By Game states
	
	
		public void StartBowlerRunning(){
			// Placing at the start and resetting t are both needed before the first
			// UpdateBowlerRunning.
			transform.position = isLeft?BowlerStartPointLeft.position:BowlerStartPointRight.position;
			t=0f;
			
			GetComponent<Animation>().CrossFade("BowlerRun");
			
		}
		
	public void ResetBowlerPosition(){
		// On the right side the start is moved 3 units along negative z; on the left the start
		// point is used as it is.
		transform.position = isLeft?BowlerStartPointLeft.position:BowlerStartPointRight.position -Vector3.forward*3f;
		
	}
	
	// Called in Game States in Every update while bowlerRunningState==true
	public void UpdateBowlerRunning(){
		
		// After t passes 1.1 the state change is requested on each call, since t stops growing.
		if(t>1.1f){
		GameStateManager.gsm.changeState_bowlerRunning_bowlerBalled();
		}else{
			// With speed 0.5, t reaches 1.1 after about 2.2 seconds; between 1.0 and 1.1 the
			// bowler stays at the last position reached.
			t = t+speed*Time.deltaTime;
			if(t<1.0f){
		transform.position = Vector3.Lerp(isLeft?BowlerStartPointLeft.position:BowlerStartPointRight.position, 
				isLeft?BowlerEndPointLeft.position:BowlerEndPointRight.position , t);
			}
		}
		
		// From t 0.9 onward the delivery clip is crossfaded on each call.
		if(t>0.9f)
		GetComponent<Animation>().CrossFade("BowlerAction");
	}
	
	public void setSideLeft( bool isLeft){
		this.isLeft = isLeft;
	}

	}
