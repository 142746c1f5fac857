// Stand-in for the Unity engine (the player loop): scenes, life cycle, frames, destroy and clone. Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 45f;
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(int index, bool additive)> loads = new List<(int, bool)>();
        static readonly List<(Object o, double at)> doomedList = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods =
            new Dictionary<(Type, string, int), MethodInfo>();
        static bool building, loading;
        static long serial;

        public static bool QuitRequested { get; internal set; }
        public static string LoadedScene { get; private set; }
        public static IEnumerable<GameObject> Objects => all.Where(g => !g.dead).ToArray();
        // Exceptions thrown by game code called from the engine (logged and swallowed, as Unity does).
        public static readonly List<Exception> Exceptions = new List<Exception>();
        internal static event Action Resetting;

        public static void Reset()
        {
            foreach (var g in all)
                g.dead = true;
            foreach (var c in comps)
                c.dead = true;
            all.Clear();
            comps.Clear();
            routines.Clear();
            scenes.Clear();
            loads.Clear();
            doomedList.Clear();
            Exceptions.Clear();
            building = loading = false;
            QuitRequested = false;
            LoadedScene = null;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Screen.Reset();
            PlayerPrefs.Invalidate();
            Resetting?.Invoke();
        }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static void LoadScene(int index)
        {
            if (index >= 0 && index < scenes.Count)
            {
                loads.Add((index, false));
                DrainLoads();
            }
        }
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static void RequestLoad(int index, bool additive)
        {
            if (index < 0 || index >= scenes.Count)
            {
                if (index != int.MinValue)
                    Debug.LogError("Scene " + index + " couldn't be loaded: it is not registered.");
                return;
            }
            loads.Add((index, additive)); // performed at the end of the frame (a tap between frames: of the next one)
        }
        static void DrainLoads()
        {
            if (loading)
                return;
            loading = true;
            try
            {
                while (loads.Count > 0)
                {
                    var l = loads[0];
                    loads.RemoveAt(0);
                    DoLoad(l.index, l.additive);
                }
            }
            finally
            {
                loading = false;
            }
        }
        static void DoLoad(int index, bool additive)
        {
            if (!additive)
            {
                foreach (var g in all.ToArray())
                    if (!g.dead && (object)g.transform.parentT == null && !g.keep)
                        DestroyNow(g, true);
                doomedList.RemoveAll(d => d.o.dead);
                LoadedScene = scenes[index].name;
            }
            long first = serial + 1;
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (var g in all.ToArray())
                if (g.serial >= first && !g.dead && g.activeInHierarchy)
                    foreach (var c in g.comps.ToArray())
                        Refresh(c);
        }

        public static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            foreach (var c in comps.ToArray())
                if (!c.dead && !c.doomed && c.live && !c.started)
                {
                    c.started = true;
                    Life(c, "Start");
                }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame, with that frame's
                // deltaTime, whenever timeScale is above zero. Unity runs them on their own fixed
                // timestep instead, so they can run zero, one or several times in a frame.
                Phase("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            Phase("Update");
            foreach (var r in routines.ToArray())
            {
                if (r.done)
                    continue;
                if (r.owner.dead || !r.owner.go.activeInHierarchy)
                {
                    r.done = true;
                    continue;
                }
                if (r.frame != Time.frameCount && r.Ready())
                    r.Step();
            }
            routines.RemoveAll(r => r.done);
            Phase("LateUpdate");
            // OnGUI is called once per frame here. Unity calls it once for each GUI event, which
            // is usually several times per frame.
            Phase("OnGUI");
            foreach (var d in doomedList.ToArray())
                if (d.at <= Time.timeD + 1e-6)
                {
                    doomedList.Remove(d);
                    DestroyNow(d.o, true);
                }
            Input.EndFrame();
            DrainLoads();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < n && !QuitRequested; i++)
                Frame();
        }

        // Calls a method by name (with arg when it takes one) on every component of every active object.
        public static void SendToAll(string message, object arg)
        {
            foreach (var c in comps.ToArray())
                if (!c.dead && c.awoken && c.go.activeInHierarchy)
                    Call(c, message, arg);
        }

        static void Phase(string name)
        {
            foreach (var c in comps.ToArray())
                if (!c.dead && !c.doomed && c.live && c.started && FindMethod(c.GetType(), name, 0) != null)
                    Life(c, name);
        }

        internal static void Register(GameObject g)
        {
            g.serial = ++serial;
            all.Add(g);
        }

        // Brings a component's Awake/OnEnable/OnDisable up to date with its object's activity.
        internal static void Refresh(Component c)
        {
            if (building || c.dead || (object)c.go == null)
                return;
            bool act = c.go.activeInHierarchy;
            if (act && !c.awoken)
            {
                c.awoken = true;
                Life(c, "Awake");
                if (c.dead)
                    return;
                act = c.go.activeInHierarchy;
            }
            bool want = act && c.awoken && c.IsOn;
            if (want != c.live)
            {
                c.live = want;
                Life(c, want ? "OnEnable" : "OnDisable");
            }
            if (!act && c is MonoBehaviour mb)
                StopRoutines(mb);
        }
        internal static void RefreshTree(GameObject g, Component only = null)
        {
            if (building)
                return;
            if ((object)only != null)
            {
                Refresh(only);
                return;
            }
            foreach (var o in g.Tree(true).ToArray())
                foreach (var c in o.comps.ToArray())
                    Refresh(c);
        }
        internal static void StopRoutines(MonoBehaviour mb)
        {
            foreach (var r in routines)
                if (r.owner == (object)mb)
                    r.done = true;
        }

        static void Life(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name, 0);
            if (m == null)
                return;
            try
            {
                if (m.Invoke(c, null) is IEnumerator e && c is MonoBehaviour mb)
                    mb.StartCoroutine(e);
            }
            catch (Exception ex)
            {
                Report(ex is TargetInvocationException t ? t.InnerException : ex);
            }
        }

        // Calls a method by name on one component; true when the component has it.
        internal static bool Call(Component c, string name, object arg)
        {
            var m = FindMethod(c.GetType(), name, arg != null ? 1 : 2);
            if (m == null)
                return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[]
            {
                arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null)
            };
            try
            {
                if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb && mb.go.activeInHierarchy)
                    mb.StartCoroutine(e);
            }
            catch (Exception ex)
            {
                Report(ex is TargetInvocationException t ? t.InnerException : ex);
            }
            return true;
        }

        // mode 0: no parameters (life cycle); 1: prefers one parameter; 2: prefers none.
        internal static MethodInfo FindMethod(Type type, string name, int mode = 2)
        {
            if (methods.TryGetValue((type, name, mode), out var found))
                return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    .ToArray();
                found = ms.FirstOrDefault(m => m.GetParameters().Length == (mode == 1 ? 1 : 0))
                    ?? (mode == 0 ? null : ms.FirstOrDefault());
            }
            return methods[(type, name, mode)] = found;
        }

        internal static void Report(Exception ex)
        {
            Exceptions.Add(ex);
            Debug.LogError(ex.ToString());
        }

        internal static void QueueDestroy(Object o, float t)
        {
            if (t <= 0)
            {
                o.doomed = true;
                if (o is GameObject g)
                    foreach (var x in g.Tree(true))
                    {
                        x.doomed = true;
                        foreach (var c in x.comps)
                            c.doomed = true;
                    }
            }
            doomedList.Add((o, Time.timeD + t));
        }

        internal static void DestroyNow(Object o, bool callbacks)
        {
            if (o.dead)
                return;
            if (o is GameObject g)
            {
                var tree = g.Tree(true).ToList();
                if (callbacks)
                {
                    foreach (var x in tree)
                        foreach (var c in x.comps.ToArray())
                            if (c.live && !c.dead)
                            {
                                c.live = false;
                                Life(c, "OnDisable");
                            }
                    foreach (var x in tree)
                        foreach (var c in x.comps.ToArray())
                            if (c.awoken && !c.dead)
                                Life(c, "OnDestroy");
                }
                g.transform.parentT?.kids.Remove(g.transform);
                g.transform.parentT = null;
                foreach (var x in tree)
                {
                    x.dead = true;
                    all.Remove(x);
                    foreach (var c in x.comps)
                        Kill(c);
                }
            }
            else if (o is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
                    return;
                }
                if (callbacks && c.live)
                {
                    c.live = false;
                    Life(c, "OnDisable");
                }
                if (callbacks && c.awoken)
                    Life(c, "OnDestroy");
                c.go.comps.Remove(c);
                Kill(c);
            }
            else
                o.dead = true;
        }
        static void Kill(Component c)
        {
            c.dead = true;
            comps.Remove(c);
            if (c is MonoBehaviour mb)
                StopRoutines(mb);
        }

        internal static void SwapToRect(GameObject g)
        {
            var old = g.transform;
            var r = new RectTransform { go = g, lp = old.lp, lr = old.lr, ls = old.ls, parentT = old.parentT };
            r.kids.AddRange(old.kids);
            foreach (var k in r.kids)
                k.parentT = r;
            if ((object)old.parentT != null)
                old.parentT.kids[old.parentT.kids.IndexOf(old)] = r;
            g.comps[g.comps.IndexOf(old)] = r;
            comps[comps.IndexOf(old)] = r;
            old.dead = true;
            g.transform = r;
        }

        // Instantiate: copies the whole hierarchy, then points references into the original at the copy.
        internal static Object Clone(Object original)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if ((object)src == null)
            {
                var o = original.Copy();
                o.dead = o.doomed = false;
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            bool wasBuilding = building;
            building = true;
            GameObject root;
            try
            {
                root = CopyTree(src, map, pairs);
                foreach (var (f, t) in pairs)
                    CopyFields(f, t, map);
                root.name = src.name + "(Clone)";
                var rt = root.transform;
                var st = src.transform;
                rt.lp = st.position;
                rt.lr = st.rotation;
                rt.ls = st.lossyScale;
            }
            finally
            {
                building = wasBuilding;
            }
            RefreshTree(root);
            return original is GameObject ? root : (Object)map[original];
        }
        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var d = new GameObject(s.name) { tag = s.tag, layer = s.layer };
            d.selfActive = s.selfActive;
            if (s.transform is RectTransform)
                SwapToRect(d);
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.lp = s.transform.lp;
            d.transform.lr = s.transform.lr;
            d.transform.ls = s.transform.ls;
            pairs.Add((s.transform, d.transform));
            foreach (var c in s.comps.ToArray())
            {
                if (c is Transform || c.dead)
                    continue;
                var n = d.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var k in s.transform.kids.ToArray())
            {
                var kd = CopyTree(k.go, map, pairs);
                kd.transform.parentT = d.transform;
                d.transform.kids.Add(kd.transform);
            }
            return d;
        }
        static readonly Type[] bookkeeping =
            { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb)
                ((Behaviour)to).enabled = fb.enabled;
            var stub = typeof(Engine).Assembly;
            for (var t = from.GetType(); t != null && t != typeof(Behaviour) && !bookkeeping.Contains(t);
                    t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0)
                        continue;
                    // Stub-assembly types have all their non-NonSerialized fields copied, private
                    // ones included. Other types have only public fields and [SerializeField]
                    // fields copied, whatever the field's type.
                    if (t.Assembly != stub && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                        continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null)
                return null;
            if (map.TryGetValue(v, out var m))
                return m;
            object M(object x) => x != null && map.TryGetValue(x, out var y) ? y : x;
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < c.Length; i++)
                        c.SetValue(M(c.GetValue(i)), i);
                return c;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var c = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l)
                    c.Add(M(x));
                return c;
            }
            // Any value that is not null, not mapped, not an array and not a List<T> is copied by
            // reference. A field holding a [Serializable] class or a Dictionary therefore ends up
            // sharing one instance between the original and the clone. Unity instead gives the
            // clone its own deep copy of a serializable class, and it does not copy a Dictionary
            // field at all.
            return v;
        }
    }
}
