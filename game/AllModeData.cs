using UnityEngine;
 
/// <summary>
/// The match formats, as static Mode values the format buttons put on MatchMakingData. Both Unity
/// callbacks are empty.
/// </summary>
public class AllModeData : MonoBehaviour
{
	// The over arrows step through allowedOvers; game settings opens on defaultOverIndex.
	public static Mode quickPlay = new Mode { name = "Quick Play", allowedOvers = new int[] { 1, 2, 5 }, defaultOverIndex = 0 };
	public static Mode t20 = new Mode { name = "T20", allowedOvers = new int[] { 2, 5, 10, 20 }, defaultOverIndex = 3 };
	public static Mode oneDay = new Mode { name = "One Day", allowedOvers = new int[] { 5, 10, 20, 50 }, defaultOverIndex = 3 };
	public static Mode ipl = new Mode { name = "IPL", allowedOvers = new int[] { 2, 5, 10, 20 }, defaultOverIndex = 3 };
 
	// Use this for initialization
	void Start ()
	{
	 
 
	}
 
	// Update is called once per frame
	void Update ()
	{
	 
	}
}
