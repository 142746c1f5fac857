using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TeamFlag : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector; TeamSelection fills it in on the template and each cloned flag.
    /// </summary>
    [HideInInspector]
    public RectTransform rectTransform;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
