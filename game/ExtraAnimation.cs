/*
 * Plays a one-time walk-in sequence. The walker is moved to its scene start and its animation
 * plays at 0.7 speed, while a separate camera follows a four-point path for the same stretched
 * time and the gameplay cameras are switched off. When the path ends, iTween calls
 * WalkinCompleted. A caller must keep calling updateFirstWalkin, which then ends the sequence,
 * puts the objects back and hands control to GameStateManager. Awake sets the shared instance ea.
 */
using UnityEngine;
 
public class ExtraAnimation : MonoBehaviour
{
 
	public static ExtraAnimation ea;
	private float speed;
	public Animation firstWalkinAnim;
	public GameObject firstWalkinGO;
	public Transform walkinCamTransform;
 
	public Material batsmanMaterial;
 
	public Vector3 FirstWalkinCachedPosition;
	public Transform cameraWaypoint1,cameraWaypoint2;
 
	private Vector3 performWalkinAt;
	bool walkinAnimCompleted;
 
	void Awake()
	{
		ea = this;
	}
 
	void Start()
	{
	    // Stored once so that every replay starts from the scene placement, not from where
	    // endFirstWalkin left the object.
	    performWalkinAt = firstWalkinGO.transform.position;
		speed = 0.7f;
		firstWalkinAnim["firstWalkinAnim"].speed = speed;
	}
 
	public void startFirstWalkinAnim()
	{
		walkinAnimCompleted = false;
		SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.FirstWalkin);
		firstWalkinGO.transform.position = performWalkinAt;
		walkinCamTransform.position = cameraWaypoint1.position;
		GameplayCamera.gpc.turnoffAllCameras = true;
		walkinCamTransform.gameObject.SetActive(true);
 
			 // The two inner points sit 30% and 70% of the way along the straight line from
			 // waypoint 1 to waypoint 2. The time is clip length divided by speed, so a 3.5 s clip
			 // at 0.7 takes 5 s and matches the slowed animation.
			 iTween.MoveTo(walkinCamTransform.gameObject, iTween.Hash("path",
			                                                          new Vector3[]{cameraWaypoint1.position, cameraWaypoint1.position * 0.7f + cameraWaypoint2.position * 0.3f,  cameraWaypoint1.position * 0.3f + cameraWaypoint2.position * 0.7f, cameraWaypoint2.position},
			                                                          "time",firstWalkinAnim.clip.length / speed,
			                                                          "easetype",iTween.EaseType.linear,
			                                                          "onComplete", "WalkinCompleted",
			                                                          "onCompleteTarget",this.gameObject));
 
		Debug.Log("ANIMATION::::::::::"+firstWalkinAnim.clip.length);
		firstWalkinAnim.Play();
	}
 
	public void WalkinCompleted()
	{
		walkinAnimCompleted = true;
	}
 
	public void updateFirstWalkin()
	{
		// Polled: it does nothing until the iTween callback sets the flag, so the sequence ends on
		// the first poll after the path finishes.
		if(!walkinAnimCompleted)
			return;
		endFirstWalkin();
	}
 
	void endFirstWalkin()
	{
		GameplayCamera.gpc.turnoffAllCameras = false;
		walkinCamTransform.gameObject.SetActive(false);
		firstWalkinGO.transform.position = FirstWalkinCachedPosition;
		firstWalkinAnim.Stop();
		// Stops any tween still running on the camera before the camera is parked at the cached
		// position.
		iTween.Stop(walkinCamTransform.gameObject);
		walkinCamTransform.position = FirstWalkinCachedPosition;
		// The tutorial opens only while it has never been shown; after that play goes straight on.
		if (Prefences.p.getTutorialCount () == 0)
			GameStateManager.gsm.changeState_FirstWalkin_TutorialScreen();
		else
			GameStateManager.gsm.changeState_FirstWalkin_ControlUpdate();
	}
}
