/*
 * Runs the batting side of a cricket ball: it places the batsman and runner, readies the batsman a
 * few seconds after each ball is reset, and turns swipes or button clicks into a shot. Each shot
 * plays an animation and fills one shared BattingShotChar, then sets isShotAvailable; other code
 * collects that record through getBattingShot. MyUpdate must be called every frame with the
 * incoming ball: it places the aim arrow at the bounce point and reads input, but only after
 * readyTheBatsman has run. Power, helicopter, scoop and upper-cut shots spend a stock kept in
 * Prefences, and AI batting reuses the animations through playAnimForAI.
 */
using System;
using System.Collections;
using UnityEngine;

public class BattingUIControls : MonoBehaviour {
	public static event Action<Swipe> OnSwipeDetected;
	/// <summary>
	/// Set in Awake so other scripts can reach the single batting controller.
	/// </summary>
	public static BattingUIControls instance;

	/// <summary>
	/// Gates all shot input; readyTheBatsman sets it once per ball and ResetForNextBall clears it.
	/// </summary>
	public bool isBatsmanReady=false;

	/// <summary>
	/// True once a shot has been chosen for this ball, until getBattingShot hands the shot out.
	/// </summary>
	public bool isShotAvailable=false;
	
	public Transform arrow;
	public Transform batmansTrans;
	public Transform Runner;
public Transform Player1;
public Transform Player2;
	public Transform battingCrease;
	public Transform bowlingCrease ;
	public float batsmanDeltaX=0;
	public float batsmanIdealZposition =0;
	
	public GUItexture leftBtnInset;
	public GUItexture rghtBtnInset;
	public GUITexture rightPosition;
	public GUITexture leftPosition;
	public GUITexture powerBttn;
	public GUITexture readyBttn;
	
	
	public GUITexture shot_Squarecut  	;
	public GUITexture shot_Coverdrive  	;
	public GUITexture shot_Offdrive  	;
	public GUITexture shot_Hook  		;
	public GUITexture shot_Pull  		;
	public GUITexture shot_Ondrive  	;
	public GUITexture shot_Staright  	;
	
	
	
	
	/// <summary>
	/// Cleared by every shot method, so it stays true only from readiness until a shot is played.
	/// </summary>
	public bool batsman_ready=false;
	
	
	
	
	private float screenDiagonalSize;
	/// <summary>
	/// Swipe length threshold in pixels, worked out in Start from the screen diagonal.
	/// </summary>
	private float minSwipeDistancePixels;


	/// <summary>
	/// Set on touch Began and cleared on Ended or Canceled, so a swipe is tested only for a touch
	/// whose start was seen.
	/// </summary>
	private bool touchStarted;
	private Vector2 touchStartPos;

	string squareDriveAnim="bat_squaredrive";
	string coverDriveAnim="bat_coverdrive";
	string offDriveAnim="bat_offdrive";
	string hookAnim="bat_hook";
	string pullAnim="bat_pull";
	string onDriveAnim="bat_ondrive";
	string straightAnim="bat_straight";
	
	string helicopterAnim="helicopterAnim";
	string upperCutAnim="upperCutAnim";
	string scoopAnim="scoopAnim";
	
	public bool isSwipecontrol;
	
	
	public bool isButtoncontrol;
	
	public GameObject onoffBttncontrol;
	public GameObject swipeIndicator;
	
	public GameObject buttonControl;
	public GameObject newControls;
	
		
	public GameObject ArrowPointer;
	
	
	
	/// <summary>
	/// Fraction of the screen diagonal a swipe must cover to count as a shot.
	/// </summary>
	public float minSwipeDistance =0.05f; 
	
	/// <summary>
	/// Scratch x value reused by the left and right position buttons in MyUpdate.
	/// </summary>
	public float positionSwift=-0.04388353f;
	public float maxSpeed=0;
	public GameObject ballIndicater;
	public float speedofchangingolor=0f;
	
	/// <summary>
	/// Shot record for the current ball, replaced with a fresh object by each ResetForNextBall.
	/// </summary>
	BattingShotChar battingShot;


	void Awake(){
		instance = this;
	}

	/// <summary>
	/// The aim arrow pointer is switched on whenever the bowling controls report they are active.
	/// </summary>
	void Update () {
		if(BowlingUIControls.instance.Isactive)
		{
			ArrowPointer.SetActive(true);
			
		}
		else
		{
			 Debug.Log("dekhne vala Chutiya h");
			
		}
	}
	void Start () {
				
		// New controls start hidden and are shown by readyTheBatsman only when the player's team
		// bats.
		newControls.SetActive(false);
		
		// With movement assist on, the manual left/right position buttons are not shown.
		if(Prefences.p.IsMovementAssistActive()){
			rightPosition.enabled=false;
			leftPosition.enabled=false;
		}else{
			rightPosition.enabled=true;
			leftPosition.enabled=true;
		}
		
		// Starts the first auto-ready countdown before any ball has been bowled.
		ResetForNextBall();
		screenDiagonalSize 
			= Mathf.Sqrt(Screen.width*Screen.width + Screen.height*Screen.height);	
		
		// For a 1920 x 1080 screen the diagonal is about 2203 px, so the default 0.05 needs a
		// swipe longer than about 110 px.
		minSwipeDistancePixels = minSwipeDistance * screenDiagonalSize;
		
		// Player1 always bats and Player2 waits as runner just beside the bowling crease, the two
		// turned to face opposite ways.
		batmansTrans  = Player1;
		Runner=Player2;
		
		batmansTrans.position = battingCrease.position ;
		batmansTrans.rotation = Quaternion.Euler(0,-90,0);
		// Kept as the batsman's home depth; the position buttons only ever change x.
		batsmanIdealZposition = batmansTrans.position.z;
		
		Runner.position= bowlingCrease.position+new Vector3(1f,0,-0.1f);
		Runner.rotation = Quaternion.Euler(0,90,0);
		HideControls();
		
		// All ten batting clips play at double speed; each name must exist on the batsman's
		// Animation or the lookup fails.
		batmansTrans.GetComponent<Animation>()[squareDriveAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[coverDriveAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[offDriveAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[hookAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[pullAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[onDriveAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[straightAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[helicopterAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[upperCutAnim].speed=2f;
		batmansTrans.GetComponent<Animation>()[scoopAnim].speed=2f;
		
		
	}
	

	
	/// <summary>
	/// Puts the batsman back to idle with a new empty shot and no power button, then starts the
	/// timed auto-ready.
	/// </summary>
	void ResetForNextBall(){
		isBatsmanReady=false;
		isShotAvailable=false;
		
		batmansTrans.GetComponent<Animation>().CrossFade("bat_ideal");
		
		battingShot=new BattingShotChar();
		powerBtnTextureSwitcher.gameObject.SetActive(false);
		// Each call starts another coroutine; readyTheBatsman ignores calls once the batsman is
		// ready, so extra coroutines do nothing more.
		StartCoroutine(autoReadyBatsmanAfter(3f));
		
	}
	
	/// <summary>
	/// Waits t seconds, then keeps re-checking every t seconds until the game is in CONTROLS_READY
	/// and the match result screen is hidden, and only then readies the batsman.
	/// </summary>
	public IEnumerator autoReadyBatsmanAfter(float t){
		yield return new WaitForSeconds(t);
		
		Debug.Log("AutoReady Called<<<<<>>>>>>");
		while(GameStateManager.gsm.CurrentState!= STATES.CONTROLS_READY || MatchResultScreen.mrs.isVisible){
			yield return new WaitForSeconds(t);
			Debug.Log("delaying call");
		}
		Debug.Log("called");
		readyTheBatsman();	
	}
	
	public void ReadyBatsmanAnimationPlay(){
		batmansTrans.GetComponent<Animation>().CrossFade("bat_tip");		
	}
		
	public void ShowControls(){
		Debug.Log("ShowControls");
		// The preference picks exactly one of swipe or button control; the two flags are always
		// opposite.
		isSwipecontrol=Prefences.p.IsSwipeActive() ;
		isButtoncontrol=!Prefences.p.IsSwipeActive() ;
	
		readyBttn.gameObject.SetActive(true) ;
		
		if (isButtoncontrol)
		{
			onoffBttncontrol.SetActive(true);	;
			swipeIndicator.SetActive(false);	;
			buttonControl.SetActive(true);	;

		}
		else
		{
			onoffBttncontrol.SetActive(false);	;
			swipeIndicator.SetActive(true);	;
			buttonControl.SetActive(true);	;
			// In swipe mode the bowling controls are hidden as well, since the swipe area would
			// share the screen with them.
			BowlingUIControls.instance.HideControls();
			

		}
		
		ResetForNextBall();// keep it last
	}
	/// <summary>
	/// Only the first call after a reset has any effect, whether it comes from the coroutine, a
	/// click or elsewhere.
	/// </summary>
	public void readyTheBatsman(){
	
		if(!isBatsmanReady){
			isBatsmanReady=true;
			batsman_ready=true;
			batmansTrans.GetComponent<Animation>().CrossFade("bat_tip");
			readyBttn.gameObject.SetActive(false);
		if(MatchMakingData.mmd.yourTeam==OverManager.ovm.currentInnings.battingTeam){
			newControls.SetActive(true);
		}
			// The power button is offered only while the player still has power hits, and starts
			// in its unpressed state.
			if(Prefences.p.getPowerHit()>0){
				powerButtonClicked=false;
				powerBtnTextureSwitcher.gameObject.SetActive(true);
				powerBtnTextureSwitcher.setState(false);
			}else{
				powerBtnTextureSwitcher.gameObject.SetActive(false);
			}
		}
	}
	
	public void HideControls(){
		Debug.Log("HideControls");
		
		swipeIndicator.SetActive(false);
		onoffBttncontrol.SetActive(false);
		
		buttonControl.SetActive(false);
		
		newControls.SetActive(false);
		// Moving the arrow 100 units below the ground hides it without disabling it.
		arrow.position = Vector3.up*(-100f);
	}
	
	public void MyUpdate(BallChar incommingBall){
		
		
		// deal with arrow automatically here.
		// Conditions
		// a.  if no incomming ball or ball is out then set arrow size to zero.
		// b.  if incomming ball, calculate point where it bounces and set it as the arrow position
		if(incommingBall!=null){			
			// Once the ball's z is past -10 the arrow is hidden again; before that it marks the
			// bounce.
			if(BallInformationHolder.ballInfo.transform.position.z>-10){
				arrow.position = Vector3.up*(-100f);
			}else{
				

				
				// The arrow is yawed by a third of the ball's spin or swing, then placed just
				// above and behind the bounce point.
				turn(incommingBall.spinSwingValue/3f);
				arrow.position = incommingBall.bouncePosition + Vector3.up*0.1f-Vector3.forward * 1.4327f;
				changeMaterialcolor(incommingBall.speed);


			}
		}else{
			arrow.position = Vector3.up*(-100f);
		}
		//-----------------------------
		if(isSwipecontrol){
		if(isBatsmanReady){
			// Swipes are read only once the ball's z is past -4, so a swipe made earlier is
			// ignored.
			if(BallInformationHolder.ballInfo.myTransform.position.z>-4){
				if (Input.touchCount > 0) {
					// Only the first touch is followed; further fingers are ignored.
					Debug.Log(string.Empty);

					Touch touch = Input.touches[0];
					switch (touch.phase) {
					
					
					
					case TouchPhase.Began:
						touchStarted = true;
						touchStartPos = touch.position;
						break;
						
					case TouchPhase.Ended:
						if(touchStarted) {
							TestForSwipeGesture(touch);
							
							// No longer started
							touchStarted = false;
						}
						break;
						
						case TouchPhase.Canceled:
						// Report that the touch has been canceled
						touchStarted = false;
						break;
					}
				}
			}
		}
	}
		// Any click first tries to ready the batsman, so a click during the countdown readies him
		// at once.
		if (Input.GetMouseButtonDown(0))
		{
			
			readyTheBatsman();
			
			if(isBatsmanReady){
				
				// Each click moves the batsman 0.04 along x; the step is skipped once x reaches
				// 1.4 on this side, so 1.39 becomes 1.43 and then stays.
				if(rightPosition.gameObject.activeSelf){
						if(rightPosition.HitTest(Input.mousePosition)){
							positionSwift=batmansTrans.position.x;
							if (positionSwift<1.4f)
								{
									positionSwift+=0.04f;
								}
							batmansTrans.position = new Vector3(positionSwift,batmansTrans.position.y,batmansTrans.position.z) ;
							battingShot.batsmanPosition=batmansTrans.position ;
						}
					}
				
				if(leftPosition.gameObject.activeSelf){
					if(leftPosition.HitTest(Input.mousePosition)){
						positionSwift=batmansTrans.position.x;
						// Mirror of the right button with a limit of -1.2; the new position is
						// also copied into the shot record.
						if (positionSwift>-1.2f){
							positionSwift-=0.04f;
						}
						batmansTrans.position = new Vector3(positionSwift,batmansTrans.position.y,batmansTrans.position.z) ;
						battingShot.batsmanPosition=batmansTrans.position ;		
					}
				}
				
				if(isButtoncontrol)
				{
					
					// Shot buttons share the swipe rule of acting only once the ball's z is past
					// -4; every button under the click writes into the same shot, so a later one
					// overwrites an earlier.
					if(BallInformationHolder.ballInfo.myTransform.position.z>-4)
					{
						
					if(shot_Squarecut.HitTest(Input.mousePosition)){
							doSquarecut();
						}
						if(shot_Coverdrive.HitTest(Input.mousePosition)){
							doCoverdrive();
						}
						if(shot_Offdrive.HitTest(Input.mousePosition)){
							doOffdrive();
						}
						
						if(shot_Hook.HitTest(Input.mousePosition)){
							doHook();
						}
						
						if(shot_Pull.HitTest(Input.mousePosition)){
							doPull();
						}
						if(shot_Ondrive.HitTest(Input.mousePosition)){
							doOndrive();
						}
						
						
						if(shot_Staright.HitTest(Input.mousePosition)){
							doStaright();
						}
						
					}
				}
			}
		}
		
	}
	/// <summary>
	/// Rotation is reset first so the yaw from each ball does not pile onto the last one, then a
	/// fixed downward tilt is added.
	/// </summary>
	void turn(float angle){
		arrow.rotation = Quaternion.identity;
		
		arrow.RotateAround(Vector3.up, angle);
		arrow.RotateAround(Vector3.right, -0.3f);
		
	}
	
	
	/// <summary>
	/// Direction comes from Atan2(x, y), which measures from straight up, turning clockwise, and is
	/// mapped to 0-360; each 45-degree sector picks a shot. A swipe 100 px to the right gives 90
	/// degrees and a pull; down and to the left by 50 px each gives -135, then 225, and an off
	/// drive; a swipe upward within 22.5 degrees of vertical falls to the last branch and plays
	/// straight.
	/// </summary>
	void TestForSwipeGesture(Touch touch) {
		Debug.Log("find gesture>>>>>>>>>>>>>>>>>");
		Vector2 touchEndPos = touch.position;
		float distance = Vector2.Distance(touchEndPos, touchStartPos);
		// Shorter swipes are dropped with no shot and no message.
		if(distance > minSwipeDistancePixels) {
			float y = touchEndPos.y - touchStartPos.y;
			float x = touchEndPos.x - touchStartPos.x;
			float angle = Mathf.Rad2Deg*Mathf.Atan2(x,y);
			angle = (360 + angle) % 360;
			Debug.Log(angle);
			if(angle>=22.5f && angle <67.5f ){
				doHook();
				}else if(angle>=67.5f && angle <112.5f){
					doPull();
				}else if(angle>=112.5f && angle <157.5f){
					doOndrive();
				}else if(angle>=157.5f && angle <202.5f){
					
					doStaright();
				}else if(angle>=202.5f && angle <247.5f){
					doOffdrive();
				}else if(angle>=247.5f && angle <292.5f){
					doCoverdrive();
				}else if(angle>=292.5f && angle <337.5f){
					doSquarecut();
				}else {
					doStaright();
				}

		}
	}

	/// <summary>
	/// Stamps the batsman's current position into the shot and marks it as taken, so the same shot
	/// is handed out once per choice.
	/// </summary>
	public BattingShotChar getBattingShot(){
		battingShot.batsmanPosition= batmansTrans.position;
		isShotAvailable=false;
		return battingShot;
	}
	
	public Transform getCurrentRunner(){
		return null;
	}

	/// <summary>
	/// Green grows by a third for each unit of speed above the bowling AI's minimum while red stays
	/// full, so the indicator goes from red toward yellow; a speed 1.5 above the minimum gives
	/// green 0.5.
	/// </summary>
	void changeMaterialcolor(float currentSpeed)
	{
		float speedRatio=currentSpeed/maxSpeed;
		speedofchangingolor=maxSpeed-(speedRatio);
		ballIndicater.GetComponent<Renderer>().material.color = new Color(1,(currentSpeed-BowlingAI.bAI.minSpeed)/3,0);
	}
	/// <summary>
	/// Picks the animation whose shot direction has the largest dot product with the AI's shot
	/// direction, with the square-drive clip as the fallback when none is positive. For a direction
	/// of (1,0,0) the pull scores 1 against about 0.71 for the hook and on drive, so the pull
	/// plays; ties keep the first one found.
	/// </summary>
	public void playAnimForAI(BattingShotChar bsc){
		Vector3 dir = bsc.shotDirection.normalized;
		
		float maxMag=0f;
		float currentMag=0f;
		
		string animationNameOfShot=squareDriveAnim;
		string animName=squareDriveAnim;
		Debug.Log("dir::"+dir);
		
		for(int i=0; i<8;i++ ) {
			
			switch(i){
			case 0:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.SQUARE_CUT.normalized);
				animName=squareDriveAnim;
				break;
			case 1:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.COVER_DRIVE.normalized);
				animName=coverDriveAnim;

				break;
			case 2:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.OFF_DRIVE.normalized);
				animName=offDriveAnim;
				break;
			case 3:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.HOOK.normalized);
				animName=hookAnim;
				break;
			case 4:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.PULL.normalized);
				animName=pullAnim;
				break;
			case 5:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.ON_DRIVE.normalized);
				animName=onDriveAnim;
				break;
			case 6:
				currentMag=Vector3.Dot(dir,SHOT_DIRECTIONS.STRAIGHT.normalized);
				animName=straightAnim;
				break;
			// The loop's eighth pass plays the best clip and leaves.
			default:
				batmansTrans.GetComponent<Animation>().CrossFade(animationNameOfShot);
				Debug.Log("ANIMATIONName::"+animName);
				return;
				
			}
			Debug.Log("mag::"+currentMag);
			if(currentMag>maxMag){
				maxMag=currentMag;
				animationNameOfShot=animName;
			}
		}
		
	}
	/// <summary>
	/// Eases toward the AI's chosen position by Time.deltaTime*2 of the remaining gap per call, so
	/// at 60 frames per second each call covers about 3.3 percent.
	/// </summary>
	public void positionBatsmanForAI(BattingShotChar bsc){
		batmansTrans.position = Vector3.Lerp(batmansTrans.position,bsc.batsmanPosition,Time.deltaTime*2f) ;
		
	}
	
	void rightButton(){
	}
	
	void leftButton(){
	}
	
	/// <summary>
	/// Each normal shot method clears readiness, plays its clip and writes direction, name, timing
	/// offset and ball position into the shared shot before making it available.
	/// </summary>
	void doSquarecut(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(squareDriveAnim);
		battingShot.shotDirection = SHOT_DIRECTIONS.SQUARE_CUT;
		battingShot.shotName = SHORT_NAMES.SQUARE_CUT;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.SQUARE_CUT;
		// The ball position when the shot starts is stored alongside the shot.
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;
		
		
		isShotAvailable = true;
	}
	
	
	void doCoverdrive(){
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(coverDriveAnim);

		battingShot.shotDirection = SHOT_DIRECTIONS.COVER_DRIVE;
		battingShot.shotName = SHORT_NAMES.COVER_DRIVE;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.COVER_DRIVE;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		
		isShotAvailable = true;
	}
	
	
	void doOffdrive(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(offDriveAnim);
		
		battingShot.shotDirection = SHOT_DIRECTIONS.OFF_DRIVE;
		battingShot.shotName = SHORT_NAMES.OFF_DRIVE;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.OFF_DRIVE;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		
		isShotAvailable = true;
	}
	void doHook(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(hookAnim);
		
		battingShot.shotDirection = SHOT_DIRECTIONS.HOOK;
		battingShot.shotName = SHORT_NAMES.HOOK;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.HOOK;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		isShotAvailable = true;
	}
	void doPull(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(pullAnim);
		
		battingShot.shotDirection = SHOT_DIRECTIONS.PULL;
		battingShot.shotName = SHORT_NAMES.PULL;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.PULL;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		isShotAvailable = true;
		
	}
	void doOndrive(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(onDriveAnim);
		
		battingShot.shotDirection = SHOT_DIRECTIONS.ON_DRIVE;
		battingShot.shotName = SHORT_NAMES.ON_DRIVE;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.ON_DRIVE;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		
		isShotAvailable = true;
	}
	void doStaright(){
		
		batsman_ready=false;
		batmansTrans.GetComponent<Animation>().CrossFade(straightAnim);
		
		battingShot.shotDirection = SHOT_DIRECTIONS.STRAIGHT;
		battingShot.shotName = SHORT_NAMES.STRAIGHT;
		battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.STRAIGHT;
		battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;

		isShotAvailable = true;
	}

	//POWER HIT
	public SpriteTextureSwitcher powerBtnTextureSwitcher;
	
	bool powerButtonClicked=false;
	
	/// <summary>
	/// A power hit is marked on the current shot only once, and one unit of the stock is spent only
	/// when the batsman is ready and some remain.
	/// </summary>
	public void powerBtnPressed(){
		powerButtonClicked = true;
		if(isBatsmanReady){
			// The click flag is cleared straight away once the press is handled with a ready
			// batsman.
			powerButtonClicked=false;
			
			powerBtnTextureSwitcher.setState(true);
			
			if(!battingShot.isPowerHit){
				if(Prefences.p.getPowerHit()>0){
					battingShot.isPowerHit=true;
					Debug.Log("POWER__HITTTTTTTTTTTTT");
					Prefences.p.addPowerHits(-1);
					ScorePanel.sp.ShowStatus(Prefences.p.getPowerHit()+" power Hits Remaining" );
				}else{
					ScorePanel.sp.ShowStatus(" You dont have Power hits" );
					
				}
			}
			
		}
	}
	//HELICOPTER HIT
	
	public void OnHelicopterClick(){
		
		// Special shots spend one from their stock before playing; with none left only a status
		// message is shown and no shot is made.
		if(isBatsmanReady){
			if(Prefences.p.getHelicopterShot()>0){	
			Prefences.p.addHelicopterShots(-1);
				ScorePanel.sp.ShowStatus(Prefences.p.getHelicopterShot()+" helicopter shot Remaining" );
			}else{
				ScorePanel.sp.ShowStatus(" You dont have helicopter shot" );
				return;
			}
			
			
			batsman_ready=false;
			// The special shot is recorded the same way as a normal one.
			batmansTrans.GetComponent<Animation>().CrossFade(helicopterAnim);
			
			battingShot.shotDirection = SHOT_DIRECTIONS.HELICOPTER;
			battingShot.shotName = SHORT_NAMES.HELICOPTER;
			battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.HELICOPTER;
			battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;
			
			
			isShotAvailable = true;
		}
		
	}
	public void OnScoopClick(){
			if(isBatsmanReady){
			if(Prefences.p.getScoopShot()>0){	
			Prefences.p.addScoopShots(-1);
				ScorePanel.sp.ShowStatus(Prefences.p.getScoopShot()+" scoop shot Remaining" );
			}else{
				ScorePanel.sp.ShowStatus(" You dont have scoop shot" );
				return;
			}
			
			
			batsman_ready=false;
			batmansTrans.GetComponent<Animation>().CrossFade(scoopAnim);
			
			battingShot.shotDirection = SHOT_DIRECTIONS.SCOOP;
			battingShot.shotName = SHORT_NAMES.SCOOP;
			battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.SCOOP;
			battingShot.ballPosWhenShotStarted =BallInformationHolder.ballInfo.transform.position;
			
			
			isShotAvailable = true;
		}
	}
	public void OnUpperCut(){
			if(isBatsmanReady){
			if(Prefences.p.getUpperCut()>0){	
				Prefences.p.addUpperCuts(-1);
				ScorePanel.sp.ShowStatus(Prefences.p.getUpperCut()+" upper cut  Remaining" );
			}else{
				ScorePanel.sp.ShowStatus(" You dont have upper cut " );
				return;
			}
			
			
			batsman_ready=false;
			batmansTrans.GetComponent<Animation>().CrossFade(upperCutAnim);
			
			battingShot.shotDirection = SHOT_DIRECTIONS.UPPER_CUT;
			battingShot.shotName = SHORT_NAMES.UPPER_CUT;
			battingShot.shotTimingAdjustmentValue = SHORT_TIMING_ADJUSTMENTS.UPPER_CUT;
			battingShot.ballPosWhenShotStarted = BallInformationHolder.ballInfo.transform.position;
			
			
			isShotAvailable = true;
		}
		
	}
}
/// <summary>
/// Ground-plane unit directions for each shot: negative x for the cuts and drives to one side,
/// positive x for hook, pull and on drive. The special shots reuse the directions of on drive, hook
/// and cover drive.
/// </summary>
internal class SHOT_DIRECTIONS{
	public static Vector3 SQUARE_CUT 	=  new Vector3(-1f,0,1f).normalized;
	public static Vector3 COVER_DRIVE 	=  new Vector3(-1f,0,0).normalized;
	public static Vector3 OFF_DRIVE 	=  new Vector3(-1f,0,-1f).normalized;
	
	public static Vector3 HOOK 			=  new Vector3(1f,0,1f).normalized;
	public static Vector3 PULL 			=  new Vector3(1f,0,0).normalized;
	public static Vector3 ON_DRIVE 		=  new Vector3(1f,0,-1f).normalized;
	public static Vector3 STRAIGHT 		=  new Vector3(0,0,-1f).normalized;
	
	public static Vector3 HELICOPTER 	=  new Vector3(1f,0,-1f).normalized;
	public static Vector3 SCOOP 		=  new Vector3(1f,0,1f).normalized;
	public static Vector3 UPPER_CUT 	=  new Vector3(-1f,0,0).normalized;
}
internal class SHOT_CATAGORY{
	public static readonly string NORMAL_SHOT			= "normal";
	
	public static readonly string SPECIAL_HELICOPTER 	= "helicopter1";
	public static readonly string SPECIAL_HELICOPTER2 	= "helicopter2";
	public static readonly string SPECIAL_HELICOPTER3 	= "helicopter3";

}
/// <summary>
/// Shot names stored in the shot record.
/// </summary>
internal class SHORT_NAMES{
	public static readonly string SQUARE_CUT	=	"SQUARE CUT";
	public static readonly string COVER_DRIVE	=	"COVER DRIVE";
	public static readonly string OFF_DRIVE		=	"OFF DRIVE";
	public static readonly string HOOK			=	"HOOK";
	public static readonly string PULL			=	"PULL";
	public static readonly string ON_DRIVE		=	"ON_DRIVE";
	public static readonly string STRAIGHT 		= 	"STRAIGHT";
	public static readonly string HELICOPTER 	= 	"HELICOPTER";
	public static readonly string SCOOP 		= 	"SCOOP";
	public static readonly string UPPER_CUT 	= 	"UPPER CUT";

}




////////////////TIMING ADJUSTMENTS

internal class SHORT_TIMING_ADJUSTMENTS{
	
	/// <summary>
	/// Normal shots carry no timing offset; the three special shots carry -1.
	/// </summary>
	public static readonly float SQUARE_CUT	=	0f;
	public static readonly float COVER_DRIVE=	0f;
	public static readonly float OFF_DRIVE	=	0f;
	public static readonly float HOOK		=	0f;
	public static readonly float PULL		=	0f;
	public static readonly float ON_DRIVE	=	0f;
	public static readonly float STRAIGHT 	= 	0f;

	public static readonly float HELICOPTER = -1f;	
	
	public static readonly float SCOOP 		= -1f;	
	public static readonly float UPPER_CUT 	= -1f;	

}
