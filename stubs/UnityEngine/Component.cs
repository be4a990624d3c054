// Part of the Unity engine stand-in (headless): Component and Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject m_GameObject;

        internal void AttachTo(GameObject go)
        {
            m_GameObject = go;
        }

        /// <summary>Called for built-in components when their object's activeInHierarchy changes.</summary>
        internal virtual void OnActiveChanged(bool active) { }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }

        internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
        internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; else base.SetName(value); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

        /// <summary>Destroying a component removes just it (OnDisable, OnDestroy).</summary>
        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Can't destroy Transform component of '" + name + "'."); return; }
            if (this is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                mb.SyncDisable();
                if (mb.awoken) mb.SendMessageSafe("OnDestroy");
            }
            else OnActiveChanged(false);
            MarkDestroyed();
            if (gameObject != null) gameObject.RemoveComponent(this);
        }

        internal override void MarkDestroyed()
        {
            destroyed = true;
            Engine.registryDirty = true;
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (destroyed) return;
                if (this is MonoBehaviour mb) mb.SyncState();
                else OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged() { }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }
}
