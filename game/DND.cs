/*
 * Keeps its whole GameObject alive across scene loads from its first Start onward.
 */
using UnityEngine;
 
public class DND : MonoBehaviour {
 
void Start () {
 
	DontDestroyOnLoad(this.transform.gameObject);
 
}
 
void Update () {
 
 
}
}
