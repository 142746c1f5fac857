/// <summary>
/// Kind of delivery a BallChar carries; the bowlers only send spin.
/// </summary>
public enum BallType
{
    SPIN
}
