using UnityEngine;

/// <summary>
/// The player's settings and special-shot stocks, kept in PlayerPrefs so they outlive a run.
/// Reached through the static p set in Awake.
/// </summary>
public class Prefences : MonoBehaviour {

	public static Prefences p;

	void Awake(){
		p = this;
	}

	// A setting never saved reads as its default: sound and vibration on, swipe and movement
	// assist off.
	public bool IsSoundActive(){
		return PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	public void setSound(bool state){
		PlayerPrefs.SetInt("Sound", state ? 1 : 0);
	}

	public bool IsSwipeActive(){
		return PlayerPrefs.GetInt("Swipe", 0) == 1;
	}

	public void setSwipe(bool state){
		PlayerPrefs.SetInt("Swipe", state ? 1 : 0);
	}

	public bool IsVibrationActive(){
		return PlayerPrefs.GetInt("Vibration", 1) == 1;
	}

	public void setVibration(bool state){
		PlayerPrefs.SetInt("Vibration", state ? 1 : 0);
	}

	public bool IsMovementAssistActive(){
		return PlayerPrefs.GetInt("MovementAssist", 0) == 1;
	}

	public void setMovementAssist(bool state){
		PlayerPrefs.SetInt("MovementAssist", state ? 1 : 0);
	}

	// How many times the tutorial has been shown; 0 until the first match's walk-in ends.
	public int getTutorialCount(){
		return PlayerPrefs.GetInt("TutorialCount", 0);
	}

	public void setTutorialCount(int count){
		PlayerPrefs.SetInt("TutorialCount", count);
	}

	// The shot stocks live under the keys that splash seeds and the store fills.
	public int getPowerHit(){
		return PlayerPrefs.GetInt("PowerShot", 0);
	}

	public void setPowerHit(int count){
		PlayerPrefs.SetInt("PowerShot", count);
	}

	public void addPowerHits(int count){
		setPowerHit(getPowerHit() + count);
	}

	public int getUpperCut(){
		return PlayerPrefs.GetInt("UpperShot", 0);
	}

	public void setUpperCut(int count){
		PlayerPrefs.SetInt("UpperShot", count);
	}

	public void addUpperCuts(int count){
		setUpperCut(getUpperCut() + count);
	}

	public int getHelicopterShot(){
		return PlayerPrefs.GetInt("HelicopterShot", 0);
	}

	public void setHelicopterShot(int count){
		PlayerPrefs.SetInt("HelicopterShot", count);
	}

	public void addHelicopterShots(int count){
		setHelicopterShot(getHelicopterShot() + count);
	}

	public int getScoopShot(){
		return PlayerPrefs.GetInt("ScoopShot", 0);
	}

	public void setScoopShot(int count){
		PlayerPrefs.SetInt("ScoopShot", count);
	}

	public void addScoopShots(int count){
		setScoopShot(getScoopShot() + count);
	}

	// Power balls are neither seeded nor sold, so a player starts with two, as with the shots.
	public int getPowerBall(){
		return PlayerPrefs.GetInt("PowerBall", 2);
	}

	public void addPowerBalls(int count){
		PlayerPrefs.SetInt("PowerBall", getPowerBall() + count);
	}
}
