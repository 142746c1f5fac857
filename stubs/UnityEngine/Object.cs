// Stand-in for the Unity engine (UnityEngine.Object/GameObject/Component/Behaviour): objects, components, find,
// destroy, clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal Object Copy()
        {
            var o = (Object)MemberwiseClone();
            o.id = ++nextId;
            return o;
        }
        internal bool dead, doomed;
        string objName = "";
        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && dead);
        public override int GetHashCode() => id;
        static bool IsNull(Object o) => (object)o == null || o.dead;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static void Destroy(Object o) => Destroy(o, 0f);
        static void Destroy(Object o, float t)
        {
            if (!IsNull(o))
                Engine.QueueDestroy(o, t);
        }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if ((object)g != null)
                g.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool selfActive = true, keep;
        internal long serial;
        public Transform transform { get; internal set; }
        /// <summary>
        /// Any string is taken as a tag here and never checked against a tag list; Unity throws
        /// when a tag that is not defined in the project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.Register(this);
            transform = (Transform)Attach(
                components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t))
                    AddComponent(t);
        }
        internal Component Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
            Engine.comps.Add(c);
            return c;
        }

        public bool activeSelf => selfActive;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; (object)t != null; t = t.parentT)
                    if (!t.go.selfActive)
                        return false;
                return !dead;
            }
        }
        public void SetActive(bool value)
        {
            if (selfActive == value || dead)
                return;
            selfActive = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform) && !(transform is RectTransform))
            {
                Engine.SwapToRect(this);
                return transform;
            }
            var c = Attach((Component)Activator.CreateInstance(t, true));
            Engine.RefreshTree(this, c);
            return c;
        }

        internal Component GetComponent(Type t) => comps.FirstOrDefault(c => !c.dead && t.IsInstanceOfType(c));
        public T GetComponent<T>()
        {
            var c = GetComponent(typeof(T));
            return c == null ? default : (T)(object)c;
        }
        Component[] GetComponents(Type t) => comps.Where(c => !c.dead && t.IsInstanceOfType(c)).ToArray();
        public T[] GetComponents<T>() => comps.Where(c => !c.dead && c is T).Cast<T>().ToArray();
        internal IEnumerable<GameObject> Tree(bool inactive)
        {
            if (!inactive && !activeInHierarchy)
                yield break;
            yield return this;
            foreach (var ch in transform.kids.ToArray())
                foreach (var g in ch.go.Tree(inactive))
                    yield return g;
        }
        Component[] GetComponentsInChildren(Type t, bool includeInactive = false) =>
            Tree(includeInactive).SelectMany(g => g.GetComponents(t)).ToArray();
        T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) =>
            GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        internal void SendMessage(string methodName, object value) =>
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) =>
            SendMessage(methodName, null, options);
        internal void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
                return;   // as in Unity: inactive objects get no messages
            bool any = false;
            foreach (var c in comps.ToArray())
                if (!c.dead)
                    any |= Engine.Call(c, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                int i = path.IndexOf('/');
                foreach (var r in Engine.all
                    .Where(g => !g.dead && ((object)g.transform.parentT == null || name[0] != '/')
                        && g.name == path.Substring(0, i))
                    .ToArray())
                {
                    var t = r.transform.Find(path.Substring(i + 1));
                    if ((object)t != null && t.gameObject.activeInHierarchy)
                        return t.gameObject;
                }
                return null;
            }
            return Engine.all.FirstOrDefault(g => !g.dead && g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that no object carries gives an empty array here, and so null from
        /// FindGameObjectWithTag, unlike Unity, which throws for a tag that is not defined in the
        /// project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.all.Where(g => !g.dead && g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, live;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name
        {
            get => go?.name;
            set
            {
                if ((object)go != null)
                    go.name = value;
            }
        }
        public string tag { get => go.tag; set => go.tag = value; }
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        internal T GetComponentInChildren<T>(bool includeInactive = false) =>
            go.GetComponentInChildren<T>(includeInactive);
        internal virtual bool IsOn => true;
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                if ((object)go != null)
                    Engine.Refresh(this);
            }
        }
        internal override bool IsOn => on;
    }
}
