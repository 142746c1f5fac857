/*
 * Takes the bowler's input for one delivery and packs it into a BallChar. ShowControls turns on
 * the arrow, the buttons and the speed camera and resets the per-ball state. MyUpdate is not a
 * Unity message, so it runs only when other code calls it. It takes two taps on the rotating speed
 * control, which start and stop the sweep that sets ball_speed and isnoBall. Until the first tap,
 * touches drag the bounce marker Arrow. After the second tap, one of five swing buttons sets
 * ball_swing, hides the controls and raises isBallAvailable. getBall then builds OverManager's
 * next ball from the side, the bounce point, the swing, the speed and the flags.
 */
using UnityEngine;

public class BowlingUIControls : MonoBehaviour {

    /// <summary>
    /// This is a single global reference assigned in Awake; if several instances exist, the last
    /// one to wake is kept.
    /// </summary>
    public static BowlingUIControls instance;
    public Transform leftBallingPos, rightBallingPos, defaultBouncePosition;
    public float spinMax, spinMin;
    public float bouncePosMaxX, bouncePosMaxZ , bouncePosMinX , bouncePosMinZ;
    public float minSpeed, maxSpeed;
    public bool isBallAvailable;
    public bool Isactive;
    public GUITexture ball_straight, ball_outSwing1, ball_outSwing2, ball_inSwing1, ball_inSwing2, Side_change, Ready_Bttn, ball_powerBttn;
    public bool isStartbttnClicked, isSpeedControleClicked, isMovementofballClicked;
    public Transform arrow_rotation;
    /// <summary>
    /// This is the direction of the speed sweep. It starts false, so the first ArrowRotation call
    /// sweeps down from the current y_rotation.
    /// </summary>
    bool isRotatingUp;
    public float rotation_Speed;
    public bool isRotating;
    public float y_rotation;
    public Camera ballspeed_cam;

    public Transform Bowler_position;
    public Transform Bowler_leftPosition, Bowler_rightPosition;
    public bool bowlerIsLeft = false;


    Transform pickedObject;
    /// <summary>
    /// This is the ray length for touch picking, in world units.
    /// </summary>
    float maxPickingDistance = 2000;
    public Transform Arrow;
    public Transform maxAllowedZforArrow;
    /// <summary>
    /// Counts taps on the speed control for this ball. Tap 1 starts the sweep, tap 2 stops it and
    /// unlocks the swing buttons, and further taps are not read.
    /// </summary>
    public int NumberofspeedcontrolClicked;

    public Transform ball_bounceposition;

    public float ball_speed = 13f, ball_swing = 0f;

    public bool isnoBall;

    public GameObject ballpositionArrow, buttonControl, ballspeedCam;

    bool isPowerBall;

    void Awake()
    {
        instance = this;
    }


    public void Start() {

        // Start resets, hides the controls and calls changeSide once, so with the default false,
        // bowlerIsLeft is true before the first ball.
        ResetForNextBall();

        HideControls();
        changeSide();
        
    }



    /// <summary>
    /// Clears the tap count and the flags that gate the swing buttons and the drag, and moves the
    /// bounce marker back to its default. y_rotation, isRotatingUp, ball_speed and isnoBall keep
    /// their values from the last ball.
    /// </summary>
    void ResetForNextBall()
    {
        NumberofspeedcontrolClicked = 0;
        isSpeedControleClicked = false;
        isMovementofballClicked = false;
        isRotating = false;
        isPowerBall = false;

        resetBouncePosition();
    }

    public void ShowControls()
    {
         ballpositionArrow.SetActive(true);
         buttonControl.SetActive(true);
         ballspeedCam.SetActive(true);
         // isBallAvailable is lowered here and raised only when a swing button is chosen.
         isBallAvailable = false;

         ResetForNextBall();
    

         // Showing the bowling controls hides the batting ones.
         BattingUIControls.instance.HideControls();
    }

    public void HideControls()
    {
        ballpositionArrow.SetActive(false);
        buttonControl.SetActive(false);
        ballspeedCam.SetActive(false);
        Isactive = true;
        
    }

    public void changeSide()
    {

        // Each call flips the side, and the runner is always placed on the side opposite the
        // bowler.
        bowlerIsLeft =! bowlerIsLeft;
        BowlerRunning.br.setSideLeft(bowlerIsLeft);


        Running.r.setRunnerPosLeft(!bowlerIsLeft);

      

    }
  
    
    public void MyUpdate()
    {
        // Taps are read only until there have been two. After that the sweep stays stopped at the
        // chosen angle.
        if (NumberofspeedcontrolClicked < 2)
        {
            Ray ray_1 = ballspeed_cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);

            if (Input.GetMouseButtonUp(0))
            {
                RaycastHit hit;

                if (Physics.Raycast(ray_1, out hit))
                {
                    if (hit.collider.tag == "RotatingArrowControl")
                    {
                        isRotating = !isRotating;
                        isSpeedControleClicked = true;
                        NumberofspeedcontrolClicked = NumberofspeedcontrolClicked  + 1;
                    }
                   
                }
            }
        }
        if (isRotating)
        {
            ArrowRotation();
        }

        // Exactly two taps unlock the swing buttons. The count cannot pass two, because taps stop
        // being read at two.
        if (NumberofspeedcontrolClicked == 2)
        {
            isMovementofballClicked = true;
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (Side_change.HitTest(Input.mousePosition))
            {

                changeSide();
            }

            // The power button needs a stored power ball, and each qualifying press takes one from
            // the stored count.
            if (ball_powerBttn.HitTest(Input.mousePosition) && Prefences.p.getPowerBall() > 0)
            {
                isPowerBall = true;

                Debug.Log("POWER__Ballllllllllll");
                Prefences.p.addPowerBalls(-1);

            }


            if (isMovementofballClicked)
            {
                // The five buttons map to ball_swing 0, -0.5, -1, 0.5 and 1. Each one logs the
                // final data, hides the controls and marks the ball available for getBall.
                if (ball_straight.HitTest(Input.mousePosition))
                {
                    Debug.Log("Ball Straight");

                    ball_swing = 0f;
                    finalballData();
                    HideControls();
                    
                    isBallAvailable = true;
                    
                }
                if (ball_outSwing1.HitTest(Input.mousePosition))
                {
                    Debug.Log("Ball Out Swing with min value");
                    ball_swing = -0.5f;
                    finalballData();
                    HideControls();

                    isBallAvailable = true;
                }
                if (ball_outSwing2.HitTest(Input.mousePosition))
                {
                    Debug.Log("Ball Out Swing with max value");
                    ball_swing = -1f;
                    finalballData();
                    HideControls();

                    isBallAvailable = true;
                }
                if (ball_inSwing1.HitTest(Input.mousePosition))
                {
                    Debug.Log("Ball In Swing with min value");
                    ball_swing = 0.5f;
                    finalballData();
                    HideControls();

                    isBallAvailable = true;
                }
                if (ball_inSwing2.HitTest(Input.mousePosition))
                {
                    Debug.Log("Ball In Swing with max value");
                    ball_swing = 1f;
                    finalballData();
                    HideControls();

                    isBallAvailable = true;
                }
            }
        }

        // Dragging the bounce marker works only before the first tap on the speed control.
        if (!isSpeedControleClicked)
        {



            // Iterate through all screen touches from this frame and get their positions
            foreach (Touch touch in Input.touches)
            {
                Debug.Log("Touching at: " + touch.position);

                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                if (touch.phase == TouchPhase.Began)
                {
                    Debug.Log("Touch phase began at: " + touch.position);
                    RaycastHit hit = new RaycastHit();

                    // The picked object serves only as a distance reference; whatever is hit, the
                    // drag moves Arrow.
                    if (Physics.Raycast(ray, out hit, maxPickingDistance))
                    {
                        pickedObject = hit.transform;
                    }
                    else
                    {
                        pickedObject = null;
                    }

                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    Debug.Log("Touch phase Moved");
                    if (pickedObject != null)
                    {
                        Vector2 touchDeltaPosition = touch.deltaPosition;
                        // Touch movement is scaled to half the screen size, so a swipe across half
                        // the screen width gives moveX = 1.
                        float dx = 0.5f * Screen.width;
                        float dy = 0.5f * Screen.height;

                        float moveX = touchDeltaPosition.x / dx;
                        float moveY = touchDeltaPosition.y / dy;

                        Vector3 dist = (
                            pickedObject.transform.position 
                            - Camera.main.transform.position);
                        float dis = dist.magnitude;
                        float screenFrustum = Camera.main.fieldOfView*Mathf.Deg2Rad;
                        // Approximates the world span visible at the picked object's distance. At
                        // 10 units with a 60-degree field of view, this is 10 * tan(60°) ≈ 17.3.
                        float moving = dis*Mathf.Tan(screenFrustum);

                        // Forward motion along z is scaled five times more than sideways motion.
                        Arrow.position += new Vector3(moving*moveX, 0,  moving*moveY*5f);

                        Vector3 v = Arrow.position;

                        // The marker is clamped to x in [-1, 1] and to z no more than 5 units
                        // behind maxAllowedZforArrow.
                        if(Arrow.position.x > 1f)       v.x = 1f;
                        if(Arrow.position.x < -1f)       v.x = -1f;

                        if(v.z > maxAllowedZforArrow.position.z)v.z = maxAllowedZforArrow.position.z;
                        if(v.z < (maxAllowedZforArrow.position.z - 5f))v.z = maxAllowedZforArrow.position.z-5f;

                        Arrow.position = v;
                    }

                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    Debug.Log("Touch phase Ended");
                    pickedObject = null;
                }
            }
        }
    }



    void ArrowRotation()
    {

        // Sweeps y_rotation back and forth between about 0 and 220 degrees, and it can overshoot
        // slightly before turning. Both ifs can run in one frame: after turning at the top, the
        // same frame already steps back down.
        if (isRotatingUp)
        {

            y_rotation += rotation_Speed * Time.deltaTime;

            if (y_rotation > 220f)
            {
                isRotatingUp = !isRotatingUp;
            }
        }
        if (!isRotatingUp)
        {
            y_rotation -= rotation_Speed * Time.deltaTime;

            if (y_rotation < 0f)
            {
                isRotatingUp = !isRotatingUp;
            }
        }
        arrow_rotation.localRotation = Quaternion.Euler(0f, y_rotation, 0f);

        // Speed and no-ball are derived again from the angle every sweeping frame, so the values
        // at the stopping tap are the ones kept.
        BallSpeed();
    }


    /// <summary>
    /// Maps the angle to a speed in 40-degree bands from 17 to 20, and marks anything above 150
    /// degrees as a no-ball. For example, 100 gives 19, and 160 gives 20 and a no-ball.
    /// </summary>
    void BallSpeed()
    {
        if (y_rotation < 40f)
        {
            ball_speed = 17f;
        }
        else if (y_rotation > 40f && y_rotation < 80f)
        {
            ball_speed = 18f;
        }
        else if (y_rotation > 80f && y_rotation < 120f)
        {
            ball_speed = 19f;
        }
        else
            ball_speed = 20f;

        if (y_rotation > 150f)
        {
            isnoBall = true;
        }
        else
            isnoBall = false;
    }
    /// <summary>
    /// Puts the marker at its default position and the bounce point one unit further along world z,
    /// at height 0.2. getBallBouncePos uses the same offset.
    /// </summary>
    void resetBouncePosition()
    {
        Arrow.position = defaultBouncePosition.position;
        Vector3 p = Arrow.position + Vector3.forward * 1f;
        p.y = 0.2f;
        ball_bounceposition.position = p;
    }



    void finalballData()
    {
        Debug.Log("Ball Bounce Position" + ball_bounceposition);
        Debug.Log("Ball speed" + ball_speed);
        Debug.Log("Ball swing" + ball_swing);
        Debug.Log("Ball noball" + isnoBall);
    }

    /// <summary>
    /// Recomputes the bounce point from the marker's current position, so drags made after the last
    /// reset are included.
    /// </summary>
    Vector3 getBallBouncePos()
    {
        Vector3 p = Arrow.position + Vector3.forward * 1f;
        p.y = 0.2f;
        ball_bounceposition.position = p;
        return ball_bounceposition.position;
    }

   /// <summary>
   /// The start position comes from the current side, and the ball type passed is BallType.SPIN.
   /// The no-ball and power flags are copied onto the ball after it is built.
   /// </summary>
   public BallChar getBall()
   {
       BallChar b= OverManager.ovm.currentInnings.getNextBall
            (bowlerIsLeft ? leftBallingPos.position : rightBallingPos.position ,
             getBallBouncePos(),
             BallType.SPIN,
             ball_swing,
             ball_speed);

       b.isNoBall = isnoBall;
       b.isPowerBall = isPowerBall;

       return b;
   }

   public void bowlerRunningUpdate()
   {
   }
   
}
