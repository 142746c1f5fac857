/*
 * Holds the auto-caching flag in a static field for the process's lifetime, without persisting it.
 */
using UnityEngine;
 
public class Storage
{
    private static bool autoCaching;

    public static void setAutoCaching(bool autoCaching)
    {
        Storage.autoCaching = autoCaching;
    }

    public static bool getAutoCaching()
    {
        return Storage.autoCaching;
    }
}
