/*
 * Reads the mouse each frame for a bowling control panel. A released click whose ray from
 * ballspeed_cam hits a collider tagged BowlingBttn_Controle toggles isRotating, and while it is
 * set ArrowRotation turns arrow_rotation about y at rotation_Speed degrees per second. A pressed
 * click on Side_change flips bolwer_LR_position and points Bowler_position at the right or left
 * transform. Presses on the five delivery textures only log a message.
 */
using UnityEngine;

public class BowlingControl : MonoBehaviour {
    public GUITexture ball_straight, ball_outSwing1, ball_outSwing2, ball_inSwing1, ball_inSwing2, Side_change, Ready_Bttn,ball_powerBttn;
    public bool isStartbttnClicked, isSpeedControleClicked, isMovementofballClicked;
    public Transform arrow_rotation;
    public float rotation_Speed;
    public bool isRotating;
    public float y_rotation;
    public Camera ballspeed_cam;

    public Transform Bowler_position;
    public Transform Bowler_leftPosition, Bowler_rightPosition;
    public bool bolwer_LR_position;

    void Start() {

    }
    // Update is called once per frame
    void Update() {
        // The ray is built every frame, but it is cast only on the frame the button is released.
        Ray ray = ballspeed_cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;

            // Physics.Raycast reports only the nearest collider, so the control is toggled only
            // when nothing else lies in front of it.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "BowlingBttn_Controle")
                {
                    isRotating = !isRotating;
                }
            }
        }

        // The arrow turns only while a tap on the speed control has set isRotating.
        if (isRotating)
            ArrowRotation();

        if (Input.GetMouseButtonDown(0))
        {
            if (Side_change.HitTest(Input.mousePosition))
            {
                // Starting from false, the first tap selects the right position and the second
                // selects the left.
                bolwer_LR_position = !bolwer_LR_position;

                if(bolwer_LR_position)
                {
                    Bowler_position = Bowler_rightPosition;                              
                }
                else
                {
                    Bowler_position = Bowler_leftPosition;                                   
                }
            }
            // These are separate ifs, so overlapping textures each log on the same press.
            if (ball_straight.HitTest(Input.mousePosition))
            {
                Debug.Log("Ball Straight");

            }
            if (ball_outSwing1.HitTest(Input.mousePosition))
            {
                Debug.Log("Ball Out Swing with min value");
            }
            if (ball_outSwing2.HitTest(Input.mousePosition))
            {
                Debug.Log("Ball Out Swing with max value");

            }
            if (ball_inSwing1.HitTest(Input.mousePosition))
            {
                Debug.Log("Ball In Swing with min value");
            }
            if (ball_inSwing2.HitTest(Input.mousePosition))
            {
                Debug.Log("Ball In Swing with max value");
            }
        }

    }

    void ArrowRotation() {
        

        // y_rotation keeps growing, and Quaternion.Euler wraps it, so 370 looks the same as 10. At
        // rotation_Speed 90 and 60 frames per second, each frame adds 1.5 degrees.
        y_rotation += rotation_Speed * Time.deltaTime;
        // y_rotation is the arrow's turn about y in degrees.
        arrow_rotation.localRotation = Quaternion.Euler(0, y_rotation, 0);

    }
}
