/*
 * Builds three shared difficulty modes, numbered 0 to 2, as static fields and in an array, then on
 * Awake gives each one the curve assigned in the inspector.
 */
using UnityEngine;
 
public class AllDifficultyMode : MonoBehaviour {
	public static DifficultyMode EASY;
	public static DifficultyMode MEDIUM;
	public static DifficultyMode HARD;
	public static DifficultyMode[] allDifficultyModes;
	/// <summary>
	/// Index into allDifficultyModes, so 1 selects MEDIUM.
	/// </summary>
	public static int defaultDifficultyIndex = 1;
	public AnimationCurve easyCurve;
	public AnimationCurve mediumCurve;
	public AnimationCurve hardCurve;

	public static void Initialise()
	{
		EASY = new DifficultyMode ();
		EASY.indexNo = 0;
		EASY.modeName = "Easy";
		
		MEDIUM = new DifficultyMode ();
		MEDIUM.indexNo = 1;
		MEDIUM.modeName = "Medium";
		
		HARD = new DifficultyMode ();
		HARD.indexNo = 2;
		HARD.modeName = "Hard";
		
		allDifficultyModes = new DifficultyMode[3];
		allDifficultyModes[0] = EASY;
		allDifficultyModes[1] = MEDIUM;
		allDifficultyModes[2] = HARD;
	}

	void Awake () {
		// Initialise makes new mode objects, so the curves are set only after it; set any earlier,
		// they would sit on the replaced objects.
		Initialise();
		EASY.difficultyCurve = easyCurve;
		MEDIUM.difficultyCurve = mediumCurve;
		HARD.difficultyCurve = hardCurve;
	}
}
