/*
 * Integer screen codes stored in ReturnButtonHandeller.CurrentScreen. They are const so they can
 * serve as switch case labels, and the negative values mark the splash screen and the quit dialog.
 */
using UnityEngine;

public class ScreenStates  {

	public const int QuitDialog = -2;
	public const int Splash = -1;
	public const int Menu = 0;
	public const int Settings = 1;
	public const int Store = 2;
	public const int TeamSelection = 3;
	public const int StadiumSelection = 4;
	public const int TargetScreen = 5;
	public const int BattingScoreCard = 6;
	public const int BowlingScoreCard = 7;
	public const int MatchOver = 8;
	public const int NOPROCESSING = 9;
}
