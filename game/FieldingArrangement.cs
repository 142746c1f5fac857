using UnityEngine;
using System;

/// <summary>
/// One field setting: position i is where fielder i stands. Serializable so it is set in the
/// inspector.
/// </summary>
[Serializable]
public class FieldingArrangement
{
    public Vector3[] position;
}
