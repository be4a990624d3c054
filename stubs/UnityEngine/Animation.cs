// Part of the Unity engine stand-in (headless): Animator, Animation, AnimationClip, AnimationEvent,
// AnimationCurve — they keep the state the code reads; Animation clips run on loop time and fire their
// events; nothing is animated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Nothing is sampled or applied to objects. Animation clips only move a time value and fire
    /// their events from TickAll, and Animator keeps just the last state hash it was asked to play.
    /// </summary>
    public enum WrapMode { Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0 }

    public sealed class AnimationEvent
    {
        public AnimationEvent() { }
        public float time { get; set; }
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public SendMessageOptions messageOptions { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        [SerializeField] float m_Length = 1f;
        [SerializeField] WrapMode m_WrapMode = WrapMode.Default;
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        /// <summary>
        /// A new Unity AnimationClip has an empty name and length 0. Here it is named clip and
        /// lasts 1 s.
        /// </summary>
        public AnimationClip() { name = "clip"; }

        /// <summary>A placeholder clip lasts 1 s.</summary>
        public float length { get { return m_Length; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

        public AnimationEvent[] events { get { return m_Events.ToArray(); } }
        public void AddEvent(AnimationEvent evt) { if (evt != null) m_Events.Add(evt); }

        internal void SetLength(float length) { m_Length = length; }

        internal void FireEvents(GameObject target, float from, float to, bool includeFrom)
        {
            foreach (var e in m_Events.ToArray())
            {
                if (e.time < from || e.time > to || (!includeFrom && e.time == from)) continue;
                bool received = false;
                foreach (var c in target.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    var m = MonoBehaviour.FindMethod(mb.GetType(), e.functionName, -1);
                    if (m == null) continue;
                    received = true;
                    object arg = null;
                    var ps = m.GetParameters();
                    if (ps.Length == 1)
                    {
                        Type pt = ps[0].ParameterType;
                        if (pt == typeof(string)) arg = e.stringParameter;
                        else if (pt == typeof(float)) arg = e.floatParameter;
                        else if (pt == typeof(int) || pt.IsEnum) arg = pt.IsEnum ? Enum.ToObject(pt, e.intParameter) : (object)e.intParameter;
                        else if (pt == typeof(AnimationEvent)) arg = e;
                        else arg = e.objectReferenceParameter;
                    }
                    mb.InvokeMessage(e.functionName, arg, true);
                }
                if (!received && e.messageOptions == SendMessageOptions.RequireReceiver)
                    Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + name + "' has no receiver!");
            }
        }
    }

    public sealed class AnimationState
    {
        internal bool m_Playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        [SerializeField] AnimationClip m_Clip;
        [SerializeField] bool m_PlayAutomatically = true;
        [SerializeField] WrapMode m_WrapMode = WrapMode.Default;
        [SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
        readonly List<AnimationState> m_States = new List<AnimationState>();

        static readonly List<Animation> s_Playing = new List<Animation>();

        /// <summary>The default clip; a blank 1-second clip when the scene gave none.</summary>
        public AnimationClip clip
        {
            get { if (m_Clip == null) m_Clip = new AnimationClip(); return m_Clip; }
            set { m_Clip = value; }
        }

        public bool isPlaying
        {
            get { foreach (var s in m_States) if (s.m_Playing) return true; return false; }
        }

        AnimationState GetState(string name)
        {
            foreach (var s in m_States) if (s.name == name) return s;
            AnimationClip c = GetClip(name);
            if (c == null) return null;
            var state = new AnimationState { clip = c, name = name, wrapMode = c.wrapMode };
            m_States.Add(state);
            return state;
        }

        public AnimationClip GetClip(string name)
        {
            if (m_Clip != null && m_Clip.name == name) return m_Clip;
            foreach (var c in m_Clips) if (c != null && c.name == name) return c;
            return null;
        }

        public bool Play() { return Play(clip.name, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(clip.name, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            if (!gameObject.activeInHierarchy) return false;
            AnimationState state = GetState(animation);
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var s in m_States) if (s != state) s.m_Playing = false;
            if (!state.m_Playing) state.time = 0f;
            state.m_Playing = true;
            Register();
            return true;
        }

        public void Stop() { foreach (var s in m_States) { s.m_Playing = false; s.time = 0f; } }

        public IEnumerator GetEnumerator()
        {
            if (m_Clip != null) GetState(m_Clip.name);
            foreach (var c in m_Clips) if (c != null) GetState(c.name);
            return new List<AnimationState>(m_States).GetEnumerator();
        }

        internal void Register() { if (!s_Playing.Contains(this)) s_Playing.Add(this); }

        internal override void OnActiveChanged(bool active)
        {
            if (active && enabled && m_PlayAutomatically && !isPlaying) Play();
            else if (!active) Stop();
        }

        internal override void OnEnabledChanged()
        {
            OnActiveChanged(enabled && gameObject.activeInHierarchy);
        }

        /// <summary>Advances every playing clip by this frame's time; events between the old and the new
        /// time fire; a clip that is not looped stops at its end.</summary>
        internal static void TickAll()
        {
            s_Playing.RemoveAll(a => a.destroyed || !a.isPlaying);
            foreach (var a in s_Playing.ToArray())
            {
                if (a.destroyed || !a.enabled || !a.gameObject.activeInHierarchy) continue;
                foreach (var s in a.m_States.ToArray())
                {
                    if (!s.m_Playing) continue;
                    float length = s.length;
                    float from = s.time;
                    float to = from + Time.deltaTime * s.speed;
                    WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : a.m_WrapMode;
                    // PingPong counts as Loop here. Time wraps back to 0 at the clip end instead
                    // of running backwards as in Unity, so events fire in forward order on every
                    // pass.
                    bool loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
                    if (to >= length && !loop)
                    {
                        s.time = length;
                        if (mode != WrapMode.ClampForever) s.m_Playing = false;
                        s.clip.FireEvents(a.gameObject, from, length, from == 0f);
                        if (mode != WrapMode.ClampForever) s.time = 0f;
                    }
                    else if (to >= length && length > 0f)
                    {
                        s.clip.FireEvents(a.gameObject, from, length, from == 0f);
                        s.time = to % length;
                        s.clip.FireEvents(a.gameObject, 0f, s.time, true);
                    }
                    else
                    {
                        s.time = to;
                        s.clip.FireEvents(a.gameObject, from, to, from == 0f);
                    }
                }
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal float m_Length;

        public int shortNameHash { get { return m_Name; } }
        public float length { get { return m_Length; } }
    }

    public class Animator : Behaviour
    {
        int m_StateHash;

        /// <summary>Unity's hash of a state or parameter name (CRC-32 of its UTF-8 bytes).</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }

        /// <summary>
        /// Layer and normalizedTime are ignored, and the state takes effect at once. In Unity, the
        /// new state shows in GetCurrentAnimatorStateInfo only after the animator next updates.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_StateHash = stateNameHash;
        }

        /// <summary>
        /// layerIndex is ignored and length is always 1 here. Unity reports the length of the state
        /// playing on the given layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo
            {
                m_Name = m_StateHash,
                m_Length = 1f,
            };
        }

        /// <summary>Nothing reads the parameters back.</summary>
        public void SetBool(string name, bool value) { }
        /// <summary>
        /// Does nothing here. Unity's Animator.Update evaluates the state machine by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }
    }

    [Serializable]
    public struct Keyframe
    {
        [SerializeField] float m_Time;
        [SerializeField] float m_Value;
        [SerializeField] float m_InTangent;
        [SerializeField] float m_OutTangent;
        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
        public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
        public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve() { }

        /// <summary>Hermite interpolation between keys, clamped outside them.</summary>
        public float Evaluate(float time)
        {
            // Keyframes here carry no weights, so only plain Hermite tangents are used. Unity also
            // supports weighted tangents.
            int n = m_Keys.Count;
            if (n == 0) return 0f;
            if (n == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
            if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
            int i = 0;
            while (i < n - 2 && time > m_Keys[i + 1].time) i++;
            Keyframe a = m_Keys[i], b = m_Keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
        }
    }
}
