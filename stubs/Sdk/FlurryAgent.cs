// Stand-in for the Flurry Analytics plug-in (FlurryAgent): records the session state and the events it is given.
using System.Collections.Generic;

public class FlurryAgent
{
    public static FlurryAgent Instance = new FlurryAgent();

    public string apiKey;
    public bool sessionActive;
    public int sessionsStarted, sessionsEnded;
    public List<string> events = new List<string>();

    public void init(string key) { apiKey = key; }
    public void onStartSession(string key)
    {
        apiKey = key;
        sessionActive = true;
        sessionsStarted++;
    }
    public void onEndSession()
    {
        if (sessionActive)
            sessionsEnded++;
        sessionActive = false;
    }
    public void logEvent(string name) { events.Add(name); }
}
