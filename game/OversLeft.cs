using UnityEngine;

public class  OversLeft :MonoBehaviour
{
	
	/// <summary>
	/// Set on click; whoever reads it is expected to clear it.
	/// </summary>
	public static bool overL =false;
	// Use this for initialization
	void Start ()
	{
		overL = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	// Called when the object is clicked on
	void OnClick()
	{
		Debug.Log (" Previous Over");
		overL=true;
	}
	
}
