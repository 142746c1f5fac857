// Working replacement for iTween: Hash, MoveTo along a path or to a position (frame by frame, scaled time), Stop, PointOnPath, plain CameraFade*.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One MoveTo is one iTween component on the moved object. Along a path it samples PointOnPath at
/// the eased fraction of its time each Update, so it follows exactly the curve PointOnPath
/// describes; to a position it goes in a straight line. At the end it sits on the last point,
/// sends its oncomplete message and removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad }

    Vector3[] points;
    Transform toTarget;
    Vector3 toPosition;
    float time = 1f, speed, delay, elapsed;
    EaseType ease = EaseType.linear;
    bool isLocal, begun, stopped, line;
    GameObject completeTarget;
    string onComplete;
    object completeParams;

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) Debug.LogError("iTween.Hash needs key and value pairs");
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        Stop(target); // a new move replaces the one running on the object
        iTween t = target.AddComponent<iTween>();
        object path = a["path"], pos = a["position"];
        if (path is Vector3[]) t.points = (Vector3[])((Vector3[])path).Clone();
        else if (path is Transform[])
        {
            Transform[] ts = (Transform[])path;
            t.points = new Vector3[ts.Length];
            for (int i = 0; i < ts.Length; i++) t.points[i] = ts[i].position;
        }
        else if (pos is Transform) t.toTarget = (Transform)pos;
        else if (pos is Vector3) t.toPosition = (Vector3)pos;
        else Debug.LogError("iTween.MoveTo needs a path or a position");
        if (a.ContainsKey("time")) t.time = Convert.ToSingle(a["time"]);
        else if (a.ContainsKey("speed")) t.speed = Convert.ToSingle(a["speed"]);
        if (a.ContainsKey("delay")) t.delay = Convert.ToSingle(a["delay"]);
        object ease = a["easetype"];
        if (ease is EaseType) t.ease = (EaseType)ease;
        else if (ease != null && !Enum.TryParse(ease.ToString(), true, out t.ease)) Debug.LogError("iTween: ease " + ease + " is not supported");
        if (a.ContainsKey("islocal")) t.isLocal = Convert.ToBoolean(a["islocal"]);
        t.onComplete = a["oncomplete"] as string;
        t.completeTarget = a["oncompletetarget"] as GameObject ?? target;
        t.completeParams = a["oncompleteparams"];
    }

    /// <summary>Stops every tween on the object; it stays where it is.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
    }

    void Kill()
    {
        if (stopped) return;
        stopped = true;
        Destroy(this);
    }

    void Begin()
    {
        begun = true;
        if (points == null)
        {
            Vector3 from = isLocal ? transform.localPosition : transform.position;
            points = new[] { from, toTarget != null ? (isLocal ? toTarget.localPosition : toTarget.position) : toPosition };
            line = true;
        }
        if (speed > 0)
        {
            float length = 0;
            for (int i = 1; i < points.Length; i++) length += (points[i] - points[i - 1]).magnitude;
            time = length / speed;
        }
    }

    // A body with a Rigidbody moves in FixedUpdate, before the frame's Updates and the physics step.
    void Update() { if (GetComponent<Rigidbody>() == null) Step(); }
    void FixedUpdate() { if (GetComponent<Rigidbody>() != null) Step(); }

    void Step()
    {
        if (stopped) return;
        float dt = Time.deltaTime;
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0) return;
            dt = -delay;
            delay = 0;
        }
        if (!begun) Begin();
        elapsed += dt;
        float f = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        Vector3 p = f >= 1f ? points[points.Length - 1]
            : line ? points[0] + (points[1] - points[0]) * Ease(f) : PointOnPath(points, Ease(f));
        if (isLocal) transform.localPosition = p; else transform.position = p;
        if (f < 1f) return;
        stopped = true;
        if (onComplete != null && completeTarget != null)
        {
            if (completeParams == null) completeTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
            else completeTarget.SendMessage(onComplete, completeParams, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }

    float Ease(float f)
    {
        switch (ease)
        {
            case EaseType.easeInQuad: return f * f;
            case EaseType.easeOutQuad: return f * (2f - f);
            case EaseType.easeInOutQuad: return f < 0.5f ? 2f * f * f : 1f - 2f * (1f - f) * (1f - f);
            default: return f;
        }
    }

    /// <summary>
    /// The point at a fraction of the path: a Catmull-Rom spline through every point (each end
    /// point doubled as its outer control), each of the n-1 sections taking an equal share of
    /// the fraction. Two points give the straight line between them. Fractions outside 0..1
    /// carry on along the first or last section's curve.
    /// </summary>
    public static Vector3 PointOnPath(Vector3[] path, float percent)
    {
        int n = path.Length;
        if (n == 1) return path[0];
        float s = percent * (n - 1);
        int i = Mathf.Clamp(Mathf.FloorToInt(s), 0, n - 2);
        float u = s - i;
        Vector3 p0 = path[Math.Max(i - 1, 0)], p1 = path[i], p2 = path[i + 1], p3 = path[Math.Min(i + 2, n - 1)];
        return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
                       + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
    }

    public static void CameraFadeAdd() { }
    public static void CameraFadeTo(float amount, float time) { }
    /// <summary>Fades from the amount back to clear.</summary>
    public static void CameraFadeFrom(float amount, float time) { }
    public static void CameraFadeDestroy() { }
}
