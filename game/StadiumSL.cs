/*
 * Left-arrow control of the stadium picker. Exactly one of four stadium objects is kept active,
 * chosen by the shared index i, which runs from 1 to 4. Start shows stadium1 and sets i to 1.
 */
using UnityEngine;

public class StadiumSL : MonoBehaviour {

	public GameObject stadium1;
	public GameObject stadium2;
	public GameObject stadium4;
	public GameObject stadium3;
	
	
	/// <summary>
	/// Static, so the value is shared by every instance of this script. Start resets it to 1.
	/// </summary>
	public static int i;
	// Use this for initialization
	void Start () {
		
		stadium1.SetActive(true);
		stadium2.SetActive(false);
		stadium3.SetActive(false);
		stadium4.SetActive(false);
		
		i = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Called when the object is clicked on
	void OnClick(){
		
		// The index never goes below 1. For example, i of 3 becomes 2 and shows stadium2. At 1, a
		// click just shows stadium1 again. A value outside 1 to 4 matches no branch, and nothing
		// changes.
		if(i>1){
			i--;
		}
		if(i==1){
			Debug.Log("left stadium1");
			stadium1.SetActive(true);
			stadium2.SetActive(false);
			stadium3.SetActive(false);
			stadium4.SetActive(false);
			
		}
		if(i==2){
			Debug.Log("left stadium2");
			stadium1.SetActive(false);
			stadium2.SetActive(true);
			stadium3.SetActive(false);
			stadium4.SetActive(false);
		}
		if(i==3){
			Debug.Log("left stadium3");
			stadium1.SetActive(false);
			stadium2.SetActive(false);
			stadium3.SetActive(true);
			stadium4.SetActive(false);
		}
		if(i==4){
			Debug.Log("left stadium4");
			stadium1.SetActive(false);
			stadium2.SetActive(false);
			stadium3.SetActive(false);
			stadium4.SetActive(true);
			
		}
		
	}
}
