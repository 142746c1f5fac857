// Stand-in for the Unity engine (UnityEngine.AnimationCurve/Keyframe/Animation/AnimationState/AnimationClip/Animator):
// curves evaluate through their keys; animations are named states that run for clip length / speed in game time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public struct Keyframe
    {
        internal float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyframes;

        public AnimationCurve(params Keyframe[] keys)
        {
            keyframes = (keys ?? new Keyframe[0]).OrderBy(x => x.time).ToList();
        }

        /// <summary>Unity's Hermite curve through the keys, whose tangents (time, value) leaves flat; clamped outside
        /// the keys.</summary>
        public float Evaluate(float t)
        {
            if (keyframes.Count == 0)
                return 0;
            if (t <= keyframes[0].time)
                return keyframes[0].value;
            if (t >= keyframes[keyframes.Count - 1].time)
                return keyframes[keyframes.Count - 1].value;
            int i = 0;
            while (t > keyframes[i + 1].time)
                i++;
            Keyframe a = keyframes[i], b = keyframes[i + 1];
            float dt = b.time - a.time, u = (t - a.time) / dt, u2 = u * u, u3 = u2 * u;
            return (2 * u3 - 3 * u2 + 1) * a.value + (-2 * u3 + 3 * u2) * b.value;
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        // game time of the last update
        internal float last;
        float t, sp = 1f;
        internal string name { get; set; }
        public AnimationClip clip { get; internal set; }
        internal float length => clip != null ? clip.length : 0f;

        public float speed
        {
            get
            {
                owner?.Sync();
                return sp;
            }
            set
            {
                owner?.Sync();
                sp = value;
            }
        }

        internal float Raw { get => t; set => t = value; }
        internal float RawSpeed => sp;
    }

    /// <summary>The legacy animation player. Time is read lazily from Time.time: a state that does not loop
    /// stops when its time reaches the clip's length, and the next queued state starts where it ended.</summary>
    public class Animation : Behaviour
    {
        class States
        {
            public Animation owner;
            public List<AnimationState> list = new List<AnimationState>();
            public List<AnimationState> queue = new List<AnimationState>();
        }

        States states;
        public AnimationClip clip { get; set; }

        List<AnimationState> List
        {
            get
            {
                Own();
                return states.list;
            }
        }

        void Own()
        {
            // a copy made by Instantiate gets states of its own
            if (states != null && states.owner == this)
                return;
            var old = states;
            states = new States { owner = this };
            if (old != null)
                foreach (var o in old.list)
                {
                    var n = AddClipState(o.clip, o.name);
                    n.speed = o.RawSpeed;
                }
        }

        AnimationState Find(string n)
        {
            var st = List.FirstOrDefault(x => x.name == n);
            if (st == null && clip != null && clip.name == n)
                st = AddClipState(clip, n);
            return st;
        }

        public void AddClip(AnimationClip c, string newName) => AddClipState(c, newName);

        AnimationState AddClipState(AnimationClip c, string n)
        {
            var st = List.FirstOrDefault(x => x.name == n);
            if (st == null)
                List.Add(st = new AnimationState { owner = this, name = n });
            st.clip = c;
            return st;
        }

        public AnimationClip GetClip(string n) => Find(n)?.clip;
        public AnimationState this[string n] => Find(n);

        internal void Sync()
        {
            Own();
            float now = Time.time;
            for (int guard = 0; guard < 100; guard++)
            {
                float endAt = float.NegativeInfinity;
                foreach (var st in states.list.Where(x => x.playing))
                {
                    float nt = st.Raw + (now - st.last) * st.RawSpeed;
                    st.last = now;
                    st.Raw = nt;
                    float end = st.length;
                    if (st.RawSpeed <= 0 || nt < end)
                        continue;
                    st.playing = false;
                    st.Raw = end;
                    endAt = Math.Max(endAt, now - (nt - end) / st.RawSpeed);
                }
                if (states.queue.Count == 0 || states.list.Any(x => x.playing) || endAt == float.NegativeInfinity)
                    return;
                var next = states.queue[0];
                states.queue.RemoveAt(0);
                next.playing = true;
                next.Raw = 0;
                next.last = endAt;
            }
        }

        public bool isPlaying
        {
            get
            {
                Sync();
                return states.list.Any(x => x.playing);
            }
        }

        public bool Play() => clip != null && Play(clip.name);

        public bool Play(string n, PlayMode mode = PlayMode.StopSameLayer)
        {
            Sync();
            var st = Find(n);
            if (st == null)
            {
                Debug.Log("The animation state " + n + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var o in states.list)
                if (o != st)
                    o.playing = false;
            states.queue.Clear();
            if (!st.playing)   // Unity does not rewind a state already playing
            {
                st.playing = true;
                st.Raw = 0;
                st.last = Time.time;
            }
            return true;
        }

        /// <summary>
        /// There is no blending here: fadeLength is ignored and the state starts at once, as Play
        /// does. Unity fades the new state in and the others out over fadeLength seconds.
        /// </summary>
        public void CrossFade(string n, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
            => Play(n, mode);

        public AnimationState PlayQueued(string n, QueueMode queue = QueueMode.CompleteOthers,
            PlayMode mode = PlayMode.StopSameLayer)
        {
            Sync();
            var st = Find(n);
            if (st == null)
                return null;
            if (queue == QueueMode.PlayNow || !states.list.Any(x => x.playing))
                Play(n);
            else
                states.queue.Add(st);
            return st;
        }

        public void Stop()
        {
            Own();
            foreach (var o in states.list)
            {
                o.playing = false;
                o.Raw = 0;
            }
            states.queue.Clear();
        }
    }

    public class Animator : Behaviour
    {
        class Params
        {
            public Animator owner;
            public Dictionary<string, object> v = new Dictionary<string, object>();
        }

        Params p;

        Dictionary<string, object> V
        {
            get
            {
                if (p == null || p.owner != this)
                    p = new Params
                    {
                        owner = this,
                        v = p == null ? new Dictionary<string, object>() : new Dictionary<string, object>(p.v)
                    };
                return p.v;
            }
        }

        /// <summary>
        /// Any name is stored, even one never declared. Unity's Animator warns that the parameter
        /// does not exist and sets nothing.
        /// </summary>
        public void SetBool(string n, bool b) => V[n] = b;
        public bool GetBool(string n) => V.TryGetValue(n, out var o) && o is bool b && b;
    }
}
