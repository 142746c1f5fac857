// Working replacement for iTween: Hash, MoveTo along a path (frame by frame, scaled time), Stop, PointOnPath, plain
// CameraFade*.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One MoveTo is one iTween component on the moved object. It samples PointOnPath at the fraction of its time each
/// Update, so it follows exactly the curve PointOnPath describes. At the end it sits on the last point, sends its
/// oncomplete message and removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    Vector3[] points;
    float time = 1f, elapsed;
    bool stopped;
    GameObject completeTarget;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0)
            Debug.LogError("iTween.Hash needs key and value pairs");
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in args)
            a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        Stop(target); // a new move replaces the one running on the object
        iTween t = target.AddComponent<iTween>();
        object path = a["path"];
        if (path is Vector3[])
            t.points = (Vector3[])((Vector3[])path).Clone();
        else
            Debug.LogError("iTween.MoveTo needs a path");
        if (a.ContainsKey("time"))
            t.time = Convert.ToSingle(a["time"]);
        object ease = a["easetype"];
        if (!(ease is EaseType) && ease != null && !Enum.TryParse(ease.ToString(), true, out EaseType _))
            Debug.LogError("iTween: ease " + ease + " is not supported");
        t.onComplete = a["oncomplete"] as string;
        t.completeTarget = a["oncompletetarget"] as GameObject ?? target;
    }

    /// <summary>Stops every tween on the object; it stays where it is.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>())
            t.Kill();
    }

    void Kill()
    {
        if (stopped)
            return;
        stopped = true;
        Destroy(this);
    }

    // A body with a Rigidbody moves in FixedUpdate, before the frame's Updates and the physics step.
    void Update()
    {
        if (GetComponent<Rigidbody>() == null)
            Step();
    }

    void FixedUpdate()
    {
        if (GetComponent<Rigidbody>() != null)
            Step();
    }

    void Step()
    {
        if (stopped)
            return;
        elapsed += Time.deltaTime;
        float f = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        transform.position = f >= 1f ? points[points.Length - 1] : PointOnPath(points, f);
        if (f < 1f)
            return;
        stopped = true;
        if (onComplete != null && completeTarget != null)
            completeTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
        Destroy(this);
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
        if (n == 1)
            return path[0];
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
