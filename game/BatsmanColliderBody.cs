using UnityEngine;

/// <summary>
/// Trigger on the batsman's body. isHit turns true when the ball enters it; GameStateManager
/// clears it for each new ball and BattingTrigger reads it for LBW.
/// </summary>
public class BatsmanColliderBody : MonoBehaviour {

	public static BatsmanColliderBody bcb;
	public bool isHit;

	void Awake(){
		bcb = this;
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "ball")
			isHit = true;
	}
}
