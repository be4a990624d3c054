// Part of the Unity engine stand-in (headless): MonoBehaviour — life-cycle messages found by
// reflection, Invoke/InvokeRepeating and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives behaviour messages by reflection. SyncState sends Awake once on first activation,
    /// then OnEnable or OnDisable whenever enabled-and-active changes. FindMethod caches lookups by
    /// type, name and argument count. Call logs any exception and starts a returned IEnumerator as
    /// a coroutine. The static Invokes list holds timers that Run fires against Engine.time,
    /// rescheduling repeating entries and dropping cancelled ones and those whose target is
    /// destroyed.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;

        // ---- life cycle ----
        internal bool ShouldUpdate() { return !destroyed && enabled && awoken && gameObject.activeInHierarchy; }

        /// <summary>Runs the messages that bring this behaviour in line with its state:
        /// Awake on first activation, OnEnable / OnDisable when enabled-and-active changes.</summary>
        internal void SyncState()
        {
            if (destroyed || gameObject == null) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                SendMessageSafe("Awake");
                if (destroyed) return;
                active = gameObject.activeInHierarchy;
            }
            bool on = active && enabled;
            if (on && !enableCalled)
            {
                enableCalled = true;
                SendMessageSafe("OnEnable");
            }
            else if (!on && enableCalled)
            {
                enableCalled = false;
                SendMessageSafe("OnDisable");
            }
        }

        internal void SyncDisable()
        {
            if (!enableCalled) return;
            enableCalled = false;
            SendMessageSafe("OnDisable");
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (argCount < 0 ? n > 1 : n != argCount) continue;
                    found = m;
                    break;
                }
                if (found != null) break;
            }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Sends a life-cycle message; an exception is logged and the loop goes on.</summary>
        internal void SendMessageSafe(string name)
        {
            var m = FindMethod(GetType(), name, 0);
            if (m != null) Call(m, null);
        }

        internal void SendMessageSafe(string name, object arg)
        {
            var m = FindMethod(GetType(), name, 1);
            if (m != null) Call(m, new[] { arg });
        }

        /// <summary>SendMessage / Invoke target: a method with that name taking no or one argument.</summary>
        internal bool InvokeMessage(string name, object arg, bool allowArg)
        {
            var m = FindMethod(GetType(), name, allowArg ? -1 : 0);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            Call(m, args);
            return true;
        }

        void Call(MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(this, args); }
            catch (Exception e) { Engine.LogException(e); return; }
            if (result is IEnumerator routine && !destroyed) StartCoroutine(routine);
        }

        // ---- invoke ----
        public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Invokes.Cancel(this); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }

        public void StopAllCoroutines() { Coroutines.StopAll(this); }
    }

    /// <summary>Invoke / InvokeRepeating timers (scaled time).</summary>
    internal static class Invokes
    {
        class Entry { public MonoBehaviour target; public string method; public double due; public float repeat; public bool cancelled; }
        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour target, string method, float delay, float repeat)
        {
            entries.Add(new Entry { target = target, method = method, due = Engine.time + Math.Max(0f, delay), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target)
        {
            foreach (var e in entries)
                if (e.target == (object)target) e.cancelled = true;
            entries.RemoveAll(e => e.cancelled);
        }

        internal static void Run()
        {
            foreach (var e in entries.ToArray())
            {
                if (e.cancelled) continue;
                if (e.target.destroyed) { e.cancelled = true; continue; }
                if (e.due > Engine.time + 1e-6) continue;
                if (e.repeat > 0f) e.due += e.repeat; else e.cancelled = true;
                if (!e.target.InvokeMessage(e.method, null, false))
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
            }
            entries.RemoveAll(e => e.cancelled);
        }

        internal static void Clear() { entries.Clear(); }
    }
}
