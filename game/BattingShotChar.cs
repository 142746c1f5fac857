/*
 * Describes one batting shot: where the batsman stood, where the ball was when the shot began, its
 * direction, whether it is a power hit, and a timing offset that BattingTrigger adds when judging
 * how early or late it was played.
 */
using UnityEngine;
using System;

[Serializable]
public class BattingShotChar
{
    public Vector3 batsmanPosition;
    public Vector3 ballPosWhenShotStarted;
    public Vector3 shotDirection;

    public string shotName;
    public float shotTimingAdjustmentValue;

    public bool isPowerHit;
    public BattingShotChar(Vector3 batsmanPosition,Vector3 ballPosWhenShotStarted,Vector3 shotDirection , bool isPowerHit)
    {
        this.batsmanPosition = batsmanPosition;
        this.ballPosWhenShotStarted = ballPosWhenShotStarted;
        this.shotDirection = shotDirection;
        this.isPowerHit = isPowerHit;
    }

    public BattingShotChar()
    {
        batsmanPosition = Vector3.zero;
        ballPosWhenShotStarted = Vector3.zero;
        shotDirection = Vector3.zero;
        this.isPowerHit = false;
        this.shotName = string.Empty;
    }
}
