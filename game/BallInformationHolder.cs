using UnityEngine;

public class BallInformationHolder : MonoBehaviour {
    
    public static BallInformationHolder ballInfo;
    public BallChar ballchar;
    public Transform myTransform;
    private Vector3 lastPosition;
    TrailRenderer trail;
    public Vector3 direction;

    private Ray ray = new Ray();
    private RaycastHit hitInfo = new RaycastHit();


    void Awake()
    {
        myTransform = transform;
        trail = GetComponent<TrailRenderer>();
        lastPosition = transform.position;
        ballInfo = this;
    }
    
    void Update()
    {
        // The ray follows last frame's movement and starts slightly ahead of the ball, so it only
        // sees what lies in the ball's path.
        ray.direction =  transform.position - lastPosition ;
        direction = ray.direction;
        ray.origin = transform.position + ray.direction * 0.1f;

        if (Physics.Raycast(ray,out hitInfo, 0.5f))
        {   
            if (hitInfo.collider.tag == "wicket")        // Specifically used to detect hit on Wicket A.K.A being bold
            {
                Wicket.wicket.wicketIsHit(ray.origin, ray.direction);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("NAME:::::::::::::::::::::::::::::::::::::::::::" + collision.gameObject.name);
        // Bounces count only after the ball has been struck, which is what separates a four from a
        // six.
        if (GameStateManager.gsm.CurrentState == STATES.BALL_HITTED_TRAVELLING && collision.gameObject.tag == "ground")
        {
            ballchar.hasBounced = true;
            Debug.Log("Ball__HAS_BOUNCED");
        }
    }
    
    /// <summary>
    /// Runs after Update, so the next frame's direction spans exactly one frame of movement.
    /// </summary>
    void LateUpdate()
    {
        lastPosition = transform.position;
        
    }

    /// <summary>
    /// Function Checks If The Ball Is Leading To A LBW
    /// </summary>
    /// <returns>
    /// True Or False Depending Upon Wether Ball Continues To WicketArea
    /// </returns>
    public bool checkIfWicketWillHitOnCurrentPath()
    {
    // Looks up to 4 units along the current travel direction. It relies on direction having been
    // set in Update before the body hit.
    RaycastHit[] hits = Physics.RaycastAll(transform.position, direction, 4f);
        if (hits.Length > 0)
        {
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "wicket")        // Logic  To check If Ball Is Continued It Will Hit Wicket Are Then Ball Had Hit If Case Of LBW
                {
                    Debug.Log(":>>>>>>>>> LBW HIT DETECTED ::"+hit.collider.tag);
                   return true;
                }

                Debug.Log(hit.collider.tag + "<<<");
            }
        }
        return false;
    }
    
    public void resetRigidBall()
    {
        // Not kinematic and without gravity, the ball stays at rest until something moves it
        // again.
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().rotation =Quaternion.identity;

    }

}
