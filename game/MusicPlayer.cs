using UnityEngine;

/// <summary>
/// Background music on one AudioSource on this object, reached through the static mp set in
/// Awake.
/// </summary>
public class MusicPlayer : MonoBehaviour {

	public static MusicPlayer mp;

	public AudioClip MenuBg;
	public AudioClip GamePlayBg;

	private AudioSource audioSource;

	void Awake(){
		mp = this;
		audioSource = GetComponent<AudioSource>();
		if(audioSource == null)
			audioSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Loops the clip only while sound is on, and leaves it alone if it is already playing, so a
	/// track is never started twice.
	/// </summary>
	public void PlayOnlyOneInstance(AudioClip clip){
		if(!Prefences.p.IsSoundActive())
			return;
		if(audioSource.clip == clip && audioSource.isPlaying)
			return;
		audioSource.clip = clip;
		audioSource.loop = true;
		audioSource.Play();
	}

	public void StopMusic(){
		audioSource.Stop();
	}

	// Stops only if this clip is the one playing.
	public void StopMusic(AudioClip clip){
		if(audioSource.clip == clip)
			audioSource.Stop();
	}
}
