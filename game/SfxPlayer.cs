using UnityEngine;

/// <summary>
/// Plays one-shot effects round-robin over a pool of AudioSources so overlapping sounds do not cut
/// each other off.
/// </summary>
public class SfxPlayer : MonoBehaviour {

	public static SfxPlayer sfxPlayer;

	public AudioClip Four;
	public AudioClip Six;
	public AudioClip Out;
	public AudioClip Catch;
	public AudioClip Bowled;
	public AudioClip BatHit;
	public AudioClip BodyHit;
	public AudioClip Missed;
	public AudioClip PowerFulMagnitudeHitCouldBeSixOrFour;
	
	public AudioClip noBallSignal;
	public AudioClip wide;
	public AudioClip FirstWalkin;
	public AudioClip FielderCatch;
	
	
	public AudioSource[] aS;
	public int AudioSourceCacheSize;
	
	private int size;
	private int activeIndex;
	
	private float volume = 1.0f;
	// Use this for initialization
	
	void Awake(){
		
		sfxPlayer = this;
	}
	void Start ()
	{
		// AudioSourceCacheSize must be at least 1, because playSound wraps at size minus 1.
		aS = new AudioSource[AudioSourceCacheSize];
		size = aS.Length;
		
		for(int i = 0; i<size ; i++)
		{
			aS[i] = gameObject.AddComponent<AudioSource>();
			aS[i].loop = false;
			aS[i].playOnAwake = false;
			aS[i].volume = 1.0f;
		}
		
	}
	
	public void playSound(AudioClip ac) {
		Debug.Log("sfxPlayer PLAYED >>>>> "+ac.name);
		// When sound is off, the clip is skipped and the pool index does not advance.
		if(Prefences.p.IsSoundActive()){
			// With a pool of 4 the index cycles 1, 2, 3, 0, 1, so every source is used in turn.
			if((++activeIndex)> (size - 1))
			{
				activeIndex = 0 ;
			}
			aS[activeIndex].PlayOneShot(ac,volume);
			Debug.Log("sfxPlayer PLAY Successful ");
		}
	}
}
