/// <summary>
/// How a batsman is out. RUNOUT stands first, so a wicket set without an outType (a batsman caught
/// running) reads as a run out.
/// </summary>
public enum OUT_TYPE
{
    RUNOUT,
    BOLD,
    CATCH,
    LBW,
    BOLD_CATCH_LBW
}
