// Stand-in for the Unity engine (UnityEngine.MonoBehaviour, coroutines, yield instructions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        double wakeAt;
        internal int frame;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator e, string methodName) { this.owner = owner; routine = e; this.methodName = methodName; stack.Push(e); }

        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.timeD >= wakeAt - 1e-6;
                case Coroutine c: return c.done;
                case WWW w: w.Await(); return w.isDone;
                default: return true;
            }
        }

        // Runs until the next yield; false when the routine has ended.
        internal void Step()
        {
            frame = Time.frameCount;
            while (stack.Count > 0 && !done)
            {
                var e = stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Engine.Report(ex); done = true; break; }
                if (!moved) { stack.Pop(); continue; }
                wait = e.Current;
                if (wait is IEnumerator inner) { stack.Push(inner); continue; }
                if (wait is WaitForSeconds ws) wakeAt = Time.timeD + ws.seconds;
                return;
            }
            done = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
            return Begin(e, methodName);
        }
        Coroutine Begin(IEnumerator e, string n)
        {
            if (e == null) return null;
            if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
            var c = new Coroutine(this, e, n);
            Engine.routines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.routines) if (c.owner == this && c.methodName == methodName) c.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.routines) if (c.owner == this && c.routine == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
        public void StopAllCoroutines() => Engine.StopRoutines(this);

    }
}
