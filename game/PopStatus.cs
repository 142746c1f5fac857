using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a three-line status message for a few seconds, reached through the static popStatus set
/// in Awake.
/// </summary>
public class PopStatus : MonoBehaviour {

	public static PopStatus popStatus;

	public UILabel firstLine;
	public UILabel secondLine;
	public UILabel thirdLine;
	public float showTime = 3f;

	private int popCount;

	void Awake(){
		popStatus = this;
	}

	public void pop(string first, string second, string third){
		StartCoroutine(showPop(first, second, third));
	}

	/// <summary>
	/// Only the latest pop clears the lines, so an older one cannot cut a newer message short.
	/// </summary>
	IEnumerator showPop(string first, string second, string third){
		int thisPop = ++popCount;
		firstLine.text = first;
		secondLine.text = second;
		thirdLine.text = third;
		yield return new WaitForSeconds(showTime);
		if(thisPop == popCount){
			firstLine.text = string.Empty;
			secondLine.text = string.Empty;
			thirdLine.text = string.Empty;
		}
	}
}
