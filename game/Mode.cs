/*
 * Plain settings for one match mode, including a batting-only flag.
 */
using UnityEngine;

public class Mode {
    public string name;
    public int[] allowedOvers;
    public int defaultOverIndex;
    public bool isBattingOnly;
}
