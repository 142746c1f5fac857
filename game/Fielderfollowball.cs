/*
 * Each call of UpdateFollow moves whichever object tagged fielder is nearest the ball toward the
 * ball's ground point. It also publishes that object as closest, which FielderAI reads. The
 * fielder list is gathered once in Start, so fielders added later are not considered.
 */
using UnityEngine;

public class Fielderfollowball : MonoBehaviour
{

    public static Fielderfollowball ffd;
    public static float dist = 10;
    public float speed = 7;
    GameObject[] fielders;
    public Transform ballTransform;
    public GameObject closest;
    public bool follow;
    public float distance;

    void Start()
    {
        fielders = GameObject.FindGameObjectsWithTag("fielder");
    }

    void Awake()
    {
        ffd = this;
    }


    public void FindClosestPlayer()
    {
    }

    Vector3 target;
    public void UpdateFollow()
    {
        // Starting at infinity makes the first fielder a candidate. On ties, the earlier fielder
        // in the list stays closest.
        distance = Mathf.Infinity;
        foreach (GameObject fielder in fielders)
        {
            float curDistance = Vector3.Distance(fielder.transform.position, ballTransform.position);
            if (curDistance < distance)
            {
                closest = fielder;
                distance = curDistance;
            }
        }

        target = ballTransform.position;
        // The target is held at height 0.18, so the fielder moves along the ground toward the
        // ball's ground point.
        target.y = 0.18f;

        dist = Vector3.Distance(closest.transform.position, target);
        // Movement stops within 1 unit of the target. At speed 7, a fielder covers 7 units per
        // second.
        if (dist > 1f)
        {
            closest.transform.LookAt(target);
            closest.transform.position += closest.transform.forward * speed * Time.deltaTime;
        }


    }
}
