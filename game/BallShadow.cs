using UnityEngine;

public class BallShadow : MonoBehaviour
{

    Transform myTransform;
    public Transform target;
    private Vector3 shadowPosition;
    public float atHeight;
   
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {

        // Follows the target on the horizontal plane only, at a fixed height.
        shadowPosition = target.position;
        shadowPosition.y = atHeight;
        myTransform.position = shadowPosition;
      
    }
}
