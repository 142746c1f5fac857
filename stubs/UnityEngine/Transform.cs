// Stand-in for the Unity engine (UnityEngine.Transform/RectTransform): local values with a parent chain.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => (object)parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = (object)parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => (object)parentT == null ? lr : parentT.rotation * lr;
            set => lr = (object)parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        internal Vector3 lossyScale => (object)parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        internal Transform root
        {
            get
            {
                var t = this;
                while ((object)t.parentT != null)
                    t = t.parentT;
                return t;
            }
        }
        public int childCount => kids.Count;
        /// <summary>
        /// An index out of range throws the List's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int i) => kids[i];
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT))
                return;
            Vector3 wp = position, sc = lossyScale;
            Quaternion wr = rotation;
            parentT?.kids.Remove(this);
            parentT = p;
            p?.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                if ((object)p != null)
                {
                    var ps = p.lossyScale;
                    ls = new Vector3(Divide(sc.x, ps.x), Divide(sc.y, ps.y), Divide(sc.z, ps.z));
                }
                else
                    ls = sc;
            }
            if ((object)go != null)
                Engine.RefreshTree(go);
        }
        static float Divide(float a, float b) => b == 0 ? a : a / b;

        internal Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0)
                    continue;
                t = part == ".." ? t.parentT : t.kids.Find(k => k.go.name == part && !k.dead);
                if ((object)t == null)
                    return null;
            }
            return t;
        }

        Vector3 TransformPoint(Vector3 p)
        {
            var l = lp + lr * Vector3.Scale(ls, p);
            return (object)parentT == null ? l : parentT.TransformPoint(l);
        }
        Vector3 InverseTransformPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(lr) * (((object)parentT == null ? w : parentT.InverseTransformPoint(w)) - lp);
            return new Vector3(Divide(l.x, ls.x), Divide(l.y, ls.y), Divide(l.z, ls.z));
        }

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f)
                rotation = Quaternion.LookRotation(d, worldUp);
        }
        public void RotateAround(Vector3 axis, float radians) =>
            rotation = Quaternion.AngleAxis(radians * Mathf.Rad2Deg, axis) * rotation;
    }

    /// <summary>
    /// The body is empty, so it only marks the object as a rect transform. Unity's RectTransform
    /// adds anchors, pivot, sizeDelta and rect on top of Transform.
    /// </summary>
    public sealed class RectTransform : Transform
    {
    }
}
