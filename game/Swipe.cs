/// <summary>
/// Carried by BattingUIControls.OnSwipeDetected, which nothing raises; swipes are read in place.
/// </summary>
public enum Swipe
{
}
