using UnityEngine;
using System;
 
/// <summary>
/// Serializable so Unity can show and store it in the inspector.
/// </summary>
[System.Serializable]
public class DifficultyMode { 
	/// <summary>
	/// Matches this mode's slot in AllDifficultyMode.allDifficultyModes.
	/// </summary>
	public int indexNo; //this will be used as the mode number
	public string modeName;
	public AnimationCurve difficultyCurve;
}
