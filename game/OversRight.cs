using UnityEngine;

public class  OversRight :MonoBehaviour
{
	
	/// <summary>
	/// Set on click; whoever reads it is expected to clear it.
	/// </summary>
	public static bool overR =false;
	// Use this for initialization
	void Start ()
	{
		overR = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	// Called when the object is clicked on
	void OnClick()
	{
		Debug.Log (" Next Over");
		overR=true;
	}
	
}
