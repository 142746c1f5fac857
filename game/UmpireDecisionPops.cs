/*
 * Shows the on-screen decision labels (out, six, four, no-ball, wide, free hit). Each public
 * method passes its label's Transform to pop, which activates it and replays its Animation from
 * the beginning.
 */
using UnityEngine;

public class UmpireDecisionPops : MonoBehaviour
{
	public static UmpireDecisionPops instance;
	public Transform OUT;
	public Transform SIX;
	public Transform FOUR;
	public Transform NOBALL;
	public Transform WIDE;
	public Transform FREEHIT;

	void Awake ()
	{
		instance = this;
	}

	void pop (Transform t, float duration)
	{
		t.gameObject.SetActive (true);
		// Stop rewinds the animation, so a label popped while it is still playing starts again
		// from its first frame.
		t.GetComponent<Animation> ().Stop ();
		t.GetComponent<Animation> ().Play ();
	}

	public void popOUT (float duration)
	{
		pop (OUT, duration);
	}

	public void popSIX (float duration)
	{
		pop (SIX, duration);
	}

	public void popFOUR (float duration)
	{
		pop (FOUR, duration);
	}

	public void popNOBALL (float duration)
	{
		pop (NOBALL, duration);
	}

	public void popWIDE (float duration)
	{
		pop (WIDE, duration);
	}

	public void popFREEHIT (float duration)
	{
		pop (FREEHIT, duration);
	}


}
