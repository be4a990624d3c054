// Part of the Unity engine stand-in (headless): UnityEngine.Events — UnityAction and UnityEvent with
// runtime listeners and serialized (persistent) calls, which the scene would wire in the inspector.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    internal class PersistentCall
    {
        [SerializeField] internal Object m_Target;
        [SerializeField] internal string m_MethodName;

        internal void Invoke(object[] eventArgs)
        {
            if (m_Target == null) return;
            Type type = m_Target.GetType();
            // Takes the first method of that name with no parameters or with as many as the event
            // passes, whatever their types; Unity binds the one method signature stored with the
            // call.
            foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != m_MethodName) continue;
                var ps = m.GetParameters();
                if (ps.Length == 0) { m.Invoke(m_Target, null); return; }
                if (ps.Length == eventArgs.Length) { m.Invoke(m_Target, eventArgs); return; }
            }
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }

    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void Invoke()
        {
            foreach (var call in m_PersistentCalls.ToArray()) call.Invoke(new object[0]);
            foreach (var listener in m_Listeners.ToArray()) ((UnityAction)listener)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0)
        {
            foreach (var call in m_PersistentCalls.ToArray()) call.Invoke(new object[] { arg0 });
            foreach (var listener in m_Listeners.ToArray()) ((UnityAction<T0>)listener)(arg0);
        }
    }
}
