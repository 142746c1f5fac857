/*
 * Chooses and moves the gameplay cameras each frame from the current GameStateManager state and
 * the ball's position. Awake publishes the instance through gpc. Start records each camera's scene
 * pose as its reset pose, and the reset methods put cameras back to those poses. While the ball
 * travels, the offside, legside, bowler or front camera follows it by easing toward a point a
 * fixed distance away. The turnoffAllCameras flag is applied last in Update, so it overrides every
 * activation made earlier in that frame.
 */
using UnityEngine;

public class GameplayCamera : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance; other scripts reach the
    /// cameras through it.
    /// </summary>
    public static GameplayCamera gpc;

    private bool _turnoffAllCameras;
    
    public GameObject bowlerCamera;
    public GameObject umpireCamera;
    public GameObject offsideCamera;
    public GameObject legsideCamera;
    public GameObject frontCamera;

    public GameObject runningCamera;

    /// <summary>
    /// Any Inspector values here are replaced in Start by the cameras' starting transforms, so the
    /// reset methods return cameras to where the scene placed them.
    /// </summary>
    public Vector3 offCamResetPos;
    public Vector3 legCamResetPos;
    public Vector3 bowlerCamResetPos;
    public Vector3 frontCamResetPos;

    public float bowlerCamResetFocus;
    public Quaternion bowlerCamResetRotation;


    public Camera NGUICamera;

    public bool turnoffAllCameras
    {
        get
        {
            return _turnoffAllCameras;
        }
        set
        {
            // Only a change from true to false restores the default view: bowler camera on, the
            // others off, and all poses reset. Setting true only stores the flag, and Update then
            // disables the five cameras every frame.
            if (_turnoffAllCameras != value && value == false)
            {
               bowlerCamera.SetActive(true);
               umpireCamera.SetActive(false);
               offsideCamera.SetActive(false);
               legsideCamera.SetActive(false);
               frontCamera.SetActive(false); 
               resetLegCam(); 
               resetOffCam();
               resetFrontCam();
               resetBowlerCam();
            }
            _turnoffAllCameras = value;
        }
    }

    // camera fields of view

    public float minFieldOfView;
    public float maxFieldOfView;

    /// <summary>
    /// The names run against intuition: the max-FOV distance is the near threshold and the min-FOV
    /// distance is the far one.
    /// </summary>
    public float minFieldOfViewAtDistance;
    public float maxFieldOfviewAtDistance;

    public Transform ball;

    void Awake()
    {
        gpc = this;
    }

    public void resetOffCam()
    {
        offsideCamera.transform.position = offCamResetPos;
    }

    public void resetLegCam()
    {
        legsideCamera.transform.position = legCamResetPos;
    }
    public void resetFrontCam()
    {
        frontCamera.transform.position = frontCamResetPos;
    }
    public void resetBowlerCam()
    {
        bowlerCamera.transform.position = bowlerCamResetPos;
        bowlerCamera.GetComponent<Camera>().fieldOfView = bowlerCamResetFocus;
        bowlerCamera.transform.rotation = bowlerCamResetRotation;
    }

    /// <summary>
    /// Keeps cam on its current bearing from target but pulls it toward a point atDistance away, no
    /// lower than minimumHeight. Example: cam at (0,0,40) and target at the origin, with atDistance
    /// 30, gives (0,0,30), lifted to (0,5,30) when minimumHeight is 5. At 50 fps the camera covers
    /// 0.02*2 = 4% of the remaining gap each frame, so it eases in rather than snapping.
    /// </summary>
    public void lerpCamAtDistance(GameObject cam,GameObject target,float atDistance,float minimumHeight,bool boostDistanceWhenTravellingBack,float boostMultiple)
    {
        // Applies only while the ball travels back, e.g. 30 * 1.5 = 45 units, so the camera stands
        // farther off.
        if(boostDistanceWhenTravellingBack && GameStateManager.gsm.CurrentState == STATES.BALL_TRAVELLING_BACK)
        {
           atDistance = atDistance * boostMultiple;
        }

        Vector3 locationAtDistance = (cam.transform.position - target.transform.position).normalized * atDistance + target.transform.position;
        if(locationAtDistance.y  < minimumHeight)
        {
            locationAtDistance = new Vector3(locationAtDistance.x,minimumHeight,locationAtDistance.z);
        }
        cam.transform.position = Vector3.Lerp(cam.transform.position,locationAtDistance,Time.deltaTime * 2.0f);
    }


    /// <summary>
    /// Unlike lerpCamAtDistance, the goal ignores the camera's bearing and always lies atDistance
    /// along -Z from the target. Example: ball at (2,1,20), atDistance 70 and minimumHeight 8 give
    /// (2,8,-50).
    /// </summary>
    public void lerpCamInZAtDistance(GameObject cam, GameObject target, float atDistance,float minimumHeight)
    {
        Vector3 locationAtDistance = target.transform.position - Vector3.forward * atDistance;
        if(locationAtDistance.y  < minimumHeight)
        {
            locationAtDistance = new Vector3(locationAtDistance.x,minimumHeight,locationAtDistance.z);
        }
         
        cam.transform.position = Vector3.Lerp(cam.transform.position, locationAtDistance, Time.deltaTime * 2.0f);
    }
    void Start()
    {
        // These captures must run before any reset call; otherwise the resets would move the
        // cameras to whatever the Inspector held.
        legCamResetPos = legsideCamera.transform.position;
        offCamResetPos = offsideCamera.transform.position;
        bowlerCamResetPos = bowlerCamera.transform.position;
        frontCamResetPos = frontCamera.transform.position;

        bowlerCamResetFocus = bowlerCamera.GetComponent<Camera>().fieldOfView;
        bowlerCamResetRotation = bowlerCamera.transform.rotation;
        
        // The backing field already starts false, so this does not run the restore branch; it only
        // stores false.
        turnoffAllCameras = false;
    }

	void Update () {

        // The running camera is switched here on its own and is not turned off by
        // turnoffAllCameras.
        if (GameStateManager.gsm.CurrentState == STATES.BALL_HITTED_TRAVELLING || GameStateManager.gsm.CurrentState == STATES.BALL_TRAVELLING_BACK)
        {
            runningCamera.SetActive(true);
        }
        else
        {
            runningCamera.SetActive(false);
        }
	
        // This runs every frame in these states, so the bowler camera's position, field of view
        // and rotation are forced back each frame.
        if(GameStateManager.gsm.CurrentState == STATES.CONTROLS_READY || GameStateManager.gsm.CurrentState == STATES.MENUS_LOADED)
        {
            bowlerCamera.SetActive(true);
            umpireCamera.SetActive(false);
            offsideCamera.SetActive(false);
            legsideCamera.SetActive(false);
            frontCamera.SetActive(false); 
            resetLegCam(); 
            resetOffCam();
            resetFrontCam();
            resetBowlerCam();
        }

        if(GameStateManager.gsm.CurrentState == STATES.UMPIRE_DECISIONS)
        {
            bowlerCamera.SetActive(false);
            umpireCamera.SetActive(true);
            offsideCamera.SetActive(false);
            legsideCamera.SetActive(false);
            frontCamera.SetActive(false);
            resetLegCam();
            resetOffCam();
            resetFrontCam();
            resetBowlerCam();
        }

        // Picks a camera by the ball's position: beyond ±4 on X uses a side camera, otherwise Z
        // chooses between the bowler camera (z > -10) and the front camera. Cameras left off are
        // reset so they start from their home pose when next used.
        if(GameStateManager.gsm.CurrentState == STATES.BALL_TRAVELLING_BACK || GameStateManager.gsm.CurrentState == STATES.BALL_HITTED_TRAVELLING)
        {
            NGUICamera.depth = 0.0f;
            if (ball.position.x > 4.0f)
            {
                bowlerCamera.SetActive(false);
                umpireCamera.SetActive(false);
                frontCamera.SetActive(false);
                offsideCamera.SetActive(true);
                lerpCamAtDistance(offsideCamera, ball.gameObject, 30.0f, 5.0f, true, 1.5f);
                legsideCamera.SetActive(false);
                resetLegCam();
                resetFrontCam();
                offsideCamera.transform.LookAt(ball);
            }
            else
                if (ball.position.x < -4.0f)
                {
                    bowlerCamera.SetActive(false);
                    umpireCamera.SetActive(false);
                    frontCamera.SetActive(false);
                    offsideCamera.SetActive(false);
                    resetOffCam();
                    resetFrontCam();
                    legsideCamera.SetActive(true);
                    lerpCamAtDistance(legsideCamera, ball.gameObject, 30.0f, 5.0f, true, 1.5f);
                    legsideCamera.transform.LookAt(ball);
                }
                else
                {
                    if (ball.position.z > -10.0f)
                    {
                        bowlerCamera.SetActive(true);
                        // The bowler camera stays 70 units behind the ball on Z and at least 8
                        // high, instead of following its own bearing.
                        lerpCamInZAtDistance(bowlerCamera, ball.gameObject, 70.0f, 8.0f);
                        bowlerCamera.transform.LookAt(ball);
                        frontCamera.SetActive(false); 
                        resetFrontCam();
                    }
                    else
                    {
                        frontCamera.SetActive(true);
                        lerpCamAtDistance(frontCamera, ball.gameObject, 30.0f, 5.0f, true, 1.5f);
                        frontCamera.transform.LookAt(ball);
                        bowlerCamera.SetActive(false);
                        resetBowlerCam();
                    }
                    umpireCamera.SetActive(false);
                    offsideCamera.SetActive(false);
                    legsideCamera.SetActive(false);
                    resetLegCam();
                    resetOffCam();
               }
        }

        // This is applied after all the state logic above, so it wins over those activations in
        // the same frame.
        if (turnoffAllCameras)
        {
                bowlerCamera.SetActive(false);
                umpireCamera.SetActive(false);
                offsideCamera.SetActive(false);
                legsideCamera.SetActive(false);
                frontCamera.SetActive(false);
        }
	}

    /// <summary>
    /// Nearer than maxFieldOfviewAtDistance it returns the wide maxFieldOfView; farther than
    /// minFieldOfViewAtDistance it returns minFieldOfView.
    /// </summary>
    float getFieldOfView(Vector3 cameraPos,Vector3 ballPos)
    {
        // distance between the camera and the ball
        float distance = (cameraPos - ballPos).magnitude;
       
        // now if the distance is below a minimum level return max fov
       if(distance < maxFieldOfviewAtDistance) return maxFieldOfView;

        // if the distance is more than max distance return min fov value

        if (distance > minFieldOfViewAtDistance) return minFieldOfView;

        return 1.0f;
    }

    void CameraReset()
    {
        bowlerCamera.SetActive(true);
        umpireCamera.SetActive(false);
        offsideCamera.SetActive(false);
        legsideCamera.SetActive(false); 
    }
}
