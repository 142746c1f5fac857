using UnityEngine;

public class Fielderfollowball : MonoBehaviour
{

    public static Fielderfollowball ffd;
    public static float dist = 10;
    public float speed = 7;
    GameObject[] gos;
    public Transform ballTransform;
    public GameObject closest;
    public bool follow;
    public float distance;

    void Start()
    {
        // The fielder list is fixed at Start. Objects tagged "fielder" later are not included.
        gos = GameObject.FindGameObjectsWithTag("fielder");
    }

    void Awake()
    {
        ffd = this;
    }


    public void FindClosestPlayer()
    {
    }

    Vector3 temp;
    public void UpdateFollow()
    {
        // If the list is empty, closest keeps its previous value.
        distance = Mathf.Infinity;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - ballTransform.position;

            float curDistance = Vector3.Distance(go.transform.position, ballTransform.position);
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }

        temp = ballTransform.position;
        // The target is pinned near the ground so the fielder does not tilt toward a ball in the
        // air.
        temp.y = 0.18f;

        dist = Vector3.Distance(closest.transform.position, temp);
        // Movement stops within 1 unit of the ball, at speed units per second.
        if (dist > 1f)
        {
            closest.transform.LookAt(temp);
            closest.transform.position += closest.transform.forward * speed * Time.deltaTime;
        }


    }
}
