/*
 * Moves the batsman and runner figures between their crease markers when a run is taken.
 * runButtonPressed starts a run: it sets isRunning, turns both figures and plays the running clip.
 * UpdateRunning must then be called every frame with the current ball. It interpolates both
 * figures with t, and when a run finishes it adds to runs and to bc.runScore. The parity of runs
 * decides which way each figure travels. resetPositionsForNextBall puts everything back and clears
 * this state between deliveries.
 */
using UnityEngine;

public class Running : MonoBehaviour
{
	public AnimationClip runnerIdleClip;
	public AnimationClip batsmanIdleClip;
	public AnimationClip runningClip;
	public static Running r;
	public GameObject RunningUI;
	public bool isLeft;
	public Transform runner;
	public Transform batsman;
	public Animation runnerAnimation;
	public Animation batsmanAnimation;
	public Transform runnerPosLeft;
	public Transform runnerPosRight;
	public Transform batsmasPos;
	public bool isRunning;
	/// <summary>
	/// Progress of the current run, from 0 at the start marker to just above 1 when the run ends.
	/// </summary>
	float t;
	/// <summary>
	/// Runs completed in this delivery; even means both figures are at their starting ends, odd
	/// means they have swapped.
	/// </summary>
	int runs;

	void Awake ()
	{
		r = this;
	}

	void Start ()
	{
		batsman.position = batsmasPos.position;
		runner.position = runnerPosLeft.position;
		runnerAnimation[runnerIdleClip.name].speed = 1.5f;
		runnerAnimation[batsmanIdleClip.name].speed = 1.5f;
		runnerAnimation[runningClip.name].speed = 1.5f;
		batsmanAnimation[runnerIdleClip.name].speed = 1.5f;
		batsmanAnimation[batsmanIdleClip.name].speed = 1.5f;
		batsmanAnimation[runningClip.name].speed = 1.5f;

	}

	public void UpdateRunning (BallChar bc)
	{
		if (isRunning) {
			// deltaTime is capped at 0.05 so a frame hitch cannot skip ahead, which makes a run
			// last at least 2.22 s; at 60 fps t grows about 0.0075 per frame, so a run takes about
			// 133 frames.
			t += (Time.deltaTime > 0.05f ? 0.05f : Time.deltaTime) / 2.22f;
			// On even runs the batsman heads to the marker the runner is not standing on, and the
			// runner heads to batsmasPos; on odd runs both paths are reversed.
			if (runs % 2 == 0) {
				batsman.position = Vector3.Lerp (batsmasPos.position, isLeft == false ? runnerPosLeft.position : runnerPosRight.position, t);
				runner.position = Vector3.Lerp (isLeft == true ? runnerPosLeft.position : runnerPosRight.position, batsmasPos.position, t);
			} else {
				batsman.position = Vector3.Lerp (isLeft == false ? runnerPosLeft.position : runnerPosRight.position, batsmasPos.position, t);
				runner.position = Vector3.Lerp (batsmasPos.position, isLeft == true ? runnerPosLeft.position : runnerPosRight.position, t);
			}

			// Vector3.Lerp clamps t to 1, so an overshoot leaves both figures exactly on their
			// markers; isRunning is cleared, so every further run needs another button press.
			if (t > 1f) {
				runs++;
				runnerAnimation.Play (runnerIdleClip.name);
				batsmanAnimation.Play (runnerIdleClip.name);
				bc.runScore++;
				isRunning = false;
				t = 0;
			}
		}
	}

	public void resetPositions ()
	{
		batsman.position = batsmasPos.position;
		setRunnerPosLeft (isLeft);
		runnerAnimation.Play (runnerIdleClip.name);
		batsmanAnimation.Play (batsmanIdleClip.name);
		batsman.rotation = Quaternion.Euler (0, 270, 0);
		runner.rotation = Quaternion.Euler (0, 270, 0);
	}

	public void resetPositionsForNextBall ()
	{
		resetPositions ();
		// runs is cleared so the next delivery starts again with even parity and the original
		// directions.
		runs = 0;
		isRunning = false;
		t = 0;
	}

	public void setRunnerPosLeft (bool isLeft)
	{
		this.isLeft = isLeft;
		runner.transform.position = isLeft == true ? runnerPosLeft.position : runnerPosRight.position;
	}

	public void runButtonPressed ()
	{
		isRunning = true;
		batsman.rotation = Quaternion.Euler (0, 180, 0);
		runner.rotation = Quaternion.Euler (0, 0, 0);
		// On odd runs the figures stand at swapped ends, so their facing is reversed as well.
		if (runs % 2 == 0) {
			batsman.rotation = Quaternion.Euler (0, 180, 0);
			runner.rotation = Quaternion.Euler (0, 0, 0);
		} else {
			batsman.rotation = Quaternion.Euler (0, 0, 0);
			runner.rotation = Quaternion.Euler (0, 180, 0);
		}
		runnerAnimation.Play (runningClip.name);
		batsmanAnimation.Play (runningClip.name);
	}

	public void ShowUI ()
	{
		Debug.Log ("Show Run Button");
		// The run count is reset each time the button is shown, and the button only appears while
		// the batting UI is on.
		runs = 0;
		if (GameStateManager.gsm.isBattingUIOn) {
			RunningUI.SetActive (true);
		}
	}

	public void HideUI ()
	{
		Debug.Log ("Hide Run Button");
		runs = 0;
		RunningUI.SetActive (false);
	}
}
