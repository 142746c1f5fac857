// Working replacement for LeanTween: event listeners (addListener/dispatchEvent) and value/rotateAround/move tweens
// run frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LTEvent
{
    public object data;
    internal LTEvent(int id, object data) { this.data = data; }
}

/// <summary>
/// One tween: after its delay it runs legs of `time` seconds; a leg's eased ratio (0..1, or
/// through the AnimationCurve) is handed to the tween's action. One leg by default; setRepeat(n)
/// runs n legs (n &lt; 0: endless; a loop type alone is endless too); ping-pong runs every other
/// leg backwards, clamp restarts each leg from the start.
/// </summary>
public class LTDescr
{
    internal GameObject target;
    internal float time, delay, passed;
    internal int legs, legsDone; // legs 0: once
    internal bool pingPong, begun, done;
    internal AnimationCurve curve;
    internal Action begin;
    internal Action<float> apply;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setRepeat(int repeat)
    {
        legs = repeat;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        if (legs == 0)
            legs = -1;
        return this;
    }

    public LTDescr setLoopClamp()
    {
        pingPong = false;
        if (legs == 0)
            legs = -1;
        return this;
    }

    public LTDescr setEase(AnimationCurve curve)
    {
        this.curve = curve;
        return this;
    }

    float Value(float ratio)
    {
        if (pingPong && legsDone % 2 == 1)
            ratio = 1f - ratio;
        return curve != null ? curve.Evaluate(ratio) : ratio;
    }

    internal void Tick(float dt)
    {
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0)
                return;
            dt = -delay;
            delay = 0;
        }
        if (!begun)
        {
            begun = true;
            if (begin != null)
                begin();
        }
        passed += dt;
        while (time <= 0 || passed >= time)
        {
            apply(Value(1f));
            legsDone++;
            if (time <= 0 || legs >= 0 && legsDone >= Math.Max(legs, 1))
            {
                done = true;
                return;
            }
            passed -= time;
        }
        apply(Value(passed / time));
    }
}

public static class LeanTween
{
    public static int EVENTS_MAX = 10;
    public static int LISTENERS_MAX = 10;

    static readonly Dictionary<int, List<KeyValuePair<GameObject, Action<LTEvent>>>> listeners =
        new Dictionary<int, List<KeyValuePair<GameObject, Action<LTEvent>>>>();
    static LeanTweenRunner runner;

    static LeanTween()
    {
        Engine.Resetting += () =>
        {
            listeners.Clear();
            runner = null;
            EVENTS_MAX = LISTENERS_MAX = 10;
        };
    }

    /// <summary>Listens for an event id while the caller object lives; the same pair is kept once.</summary>
    public static void addListener(GameObject caller, int eventId, Action<LTEvent> callback)
    {
        if (eventId < 0 || eventId >= EVENTS_MAX)
        {
            Debug.LogError("LeanTween: event id " + eventId + " is not below EVENTS_MAX " + EVENTS_MAX);
            return;
        }
        List<KeyValuePair<GameObject, Action<LTEvent>>> list;
        if (!listeners.TryGetValue(eventId, out list))
            listeners[eventId] = list = new List<KeyValuePair<GameObject, Action<LTEvent>>>();
        list.RemoveAll(l => l.Key == null);
        if (list.Exists(l => l.Key == caller && l.Value == callback))
            return;
        if (list.Count >= LISTENERS_MAX)
        {
            Debug.LogError("LeanTween: more than LISTENERS_MAX " + LISTENERS_MAX + " listeners for event " + eventId);
            return;
        }
        list.Add(new KeyValuePair<GameObject, Action<LTEvent>>(caller, callback));
    }

    public static void dispatchEvent(int eventId) { dispatchEvent(eventId, null); }

    /// <summary>Calls every listener of the id whose object still exists, in the order they were added.</summary>
    public static void dispatchEvent(int eventId, object data)
    {
        List<KeyValuePair<GameObject, Action<LTEvent>>> list;
        if (!listeners.TryGetValue(eventId, out list))
            return;
        foreach (var l in list.ToArray())
        {
            if (l.Key != null)
                l.Value(new LTEvent(eventId, data));
        }
    }

    public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to,
        float time)
    {
        return Add(gameObject, time, r => callOnUpdate(from + (to - from) * r));
    }

    /// <summary>Turns the object about a world axis through its own position by `degrees` over `time`.</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float degrees, float time)
    {
        float last = 0;
        LTDescr d = Add(gameObject, time, null);
        d.apply = r =>
        {
            float angle = degrees * r;
            Transform t = gameObject.transform;
            t.rotation = Quaternion.AngleAxis(angle - last, axis) * t.rotation;
            last = angle;
        };
        return d;
    }

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float degrees, float time,
        Hashtable optional)
    {
        return Options(rotateAround(gameObject, axis, degrees, time), optional);
    }

    /// <summary>Moves the object in a straight line from where it is when the tween starts (after its delay).</summary>
    public static LTDescr move(GameObject gameObject, Vector3 to, float time, params object[] optional)
    {
        Vector3 from = Vector3.zero;
        LTDescr d = Add(gameObject, time, r => gameObject.transform.position = from + (to - from) * r);
        d.begin = () => from = gameObject.transform.position;
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < optional.Length; i += 2)
            h[optional[i]] = optional[i + 1];
        return Options(d, h);
    }

    static LTDescr Options(LTDescr d, Hashtable optional)
    {
        foreach (DictionaryEntry e in optional)
        {
            if (e.Key.ToString() == "delay")
                d.setDelay(Convert.ToSingle(e.Value));
            else
                Debug.LogError("LeanTween: option " + e.Key + " is not supported");
        }
        return d;
    }

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTweenRunner>();
        }
        LTDescr d = new LTDescr { target = target, time = time, apply = apply };
        runner.tweens.Add(d);
        return d;
    }
}

/// <summary>The hidden object that advances every tween once a frame by the scaled frame time.</summary>
internal class LeanTweenRunner : MonoBehaviour
{
    internal readonly List<LTDescr> tweens = new List<LTDescr>();

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.target == null)
                d.done = true;
            if (!d.done)
                d.Tick(Time.deltaTime);
        }
        tweens.RemoveAll(d => d.done);
    }
}
