/*
 * Holds three scene object references in public fields; its Start and Update do nothing.
 */
using UnityEngine;
 
public class Admanager : MonoBehaviour
{
    public GameObject ad1, ad2, mainscene;
    void Start()
    {
    }
    void Update()
    {
    }
     
}
