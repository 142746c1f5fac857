/*
 * Start decides the toss at random, and Update then shows the result once: a win reveals both the
 * batting and bowling choices, and a loss applies a second random pick that shows only batting or
 * only bowling, writing the outcome to MatchMakingData.
 */
using UnityEngine;

public class Toss_Controller : MonoBehaviour {

	public GameObject toss_lost_image;
	public GameObject toss_won_image;
	public Transform batting;
	public Transform bowling;

	private int tossindex;
	private int decision_after_toss_lost;
	private bool toss_done;
	
	// Use this for initialization
	void Start () {
		tossindex = 5;
		decision_after_toss_lost = 5;
		batting.gameObject.SetActive(false);
		bowling.gameObject.SetActive(false);
		toss_lost_image.SetActive (false);
		toss_won_image.SetActive (false);
		selectRandom_for_Toss();
		selectRandom_After_Toss_Lost();
	}
	
	// Update is called once per frame
	void Update () {

		// Each branch clears toss_done, so the result is applied only once; a win leaves
		// userBatsFirst unset.
		if(tossindex == 0 && toss_done){
			Debug.Log("WON THE TOSS");
			batting.gameObject.SetActive(true);
			bowling.gameObject.SetActive(true);
			toss_won_image.SetActive (true);
			MatchMakingData.mmd.tossWon = true;
			toss_done = false;
		}

		if(tossindex == 1 && toss_done){
			Debug.Log ("LOST THE TOSS");
			toss_lost_image.SetActive (true);
			toss_done = false;
			if(decision_after_toss_lost == 0){
				Debug.Log("BaTTing after Lost of Toss");
				batting.gameObject.SetActive(true);
				MatchMakingData.mmd.tossWon = false;
				MatchMakingData.mmd.userBatsFirst = true;
			}else if(decision_after_toss_lost == 1){
				Debug.Log("Bowling after Lost of Toss");
				bowling.gameObject.SetActive(true);
				MatchMakingData.mmd.tossWon = false;
				MatchMakingData.mmd.userBatsFirst = false;
			}	
		}
	}
	
	void selectRandom_for_Toss(){
		//Decides Toss of the match to be won or lost
		tossindex = (int)Random.Range(0.0f,1.5f);
		toss_done = true;
	}

	void selectRandom_After_Toss_Lost(){
		// Same truncation over [0, 1.6]: 0 (bat) about 62.5% of the time, otherwise 1 (bowl).
		decision_after_toss_lost = (int)Random.Range(0.0f,1.6f);
	}
}
