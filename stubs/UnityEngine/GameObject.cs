// Part of the Unity engine stand-in (headless): GameObject — activation, components, Find, messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        Transform m_Transform;
        bool m_ActiveSelf = true;
        internal bool lastActiveInHierarchy;
        internal bool dontDestroyOnLoad;
        internal bool isAsset;   // a loaded prefab: not part of any scene, never active in a hierarchy

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            Init(name);
            RefreshActiveState();
            foreach (var t in components) AddComponent(t);
        }

        GameObject(string name, bool active, bool silent)
        {
            m_ActiveSelf = active;
            Init(name);
        }

        void Init(string name)
        {
            this.name = name;
            tag = "Untagged";
            m_Transform = new Transform();
            m_Transform.AttachTo(this);
            components.Add(m_Transform);
            Engine.gameObjects.Add(this);
        }

        /// <summary>Creates an object without running any message (used while cloning).</summary>
        internal static GameObject CreateSilent(string name, bool active) { return new GameObject(name, active, true); }

        /// <summary>A prefab asset (Resources.Load): outside the scene, its components never run.</summary>
        internal static GameObject CreateAsset(string name)
        {
            var go = new GameObject(name, true, true);
            go.isAsset = true;
            Engine.gameObjects.Remove(go);
            return go;
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined.
        /// </summary>
        public string tag { get; set; }
        /// <summary>
        /// Any value is stored here, while Unity refuses layers outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !m_ActiveSelf || isAsset) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshActiveState();
        }

        /// <summary>Brings every object below this one in line with its activeInHierarchy:
        /// Awake/OnEnable on activation, OnDisable (and stopping coroutines) on deactivation.</summary>
        internal void RefreshActiveState()
        {
            var objects = new List<GameObject>();
            Collect(this, objects);
            foreach (var go in objects)
            {
                if (go.destroyed) continue;
                bool now = go.activeInHierarchy;
                if (now == go.lastActiveInHierarchy) continue;
                go.lastActiveInHierarchy = now;
                foreach (var c in go.components.ToArray())
                {
                    if (c.destroyed) continue;
                    if (c is MonoBehaviour mb)
                    {
                        if (!now) Coroutines.StopAll(mb);
                        mb.SyncState();
                    }
                    else c.OnActiveChanged(now);
                }
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i).gameObject, list);
        }

        // ---- components ----
        internal Component AttachSilent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.AttachTo(this);
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset) Engine.behaviours.Add(mb);
            return c;
        }

        public Component AddComponent(Type componentType)
        {
            if (destroyed) return null;
            if (componentType == typeof(Transform)) return m_Transform;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            Component c = AttachSilent(componentType);
            if (c is MonoBehaviour mb) mb.SyncState();
            else c.OnActiveChanged(activeInHierarchy);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in components)
                if (!c.destroyed && c is T t) results.Add(t);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var own = GetComponent(type);
            if (own != null) return own;
            Transform t = transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var found = t.GetChild(i).gameObject.GetComponentInChildren(type, includeInactive);
                if (found != null) return found;
            }
            return null;
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(this, type, includeInactive, list);
            return list.ToArray();
        }

        static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++) CollectInChildren(t.GetChild(i).gameObject, type, includeInactive, list);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (var c in GetComponentsInChildren(typeof(T), includeInactive)) results.Add((T)(object)c);
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string[] parts = path.Split('/');
            foreach (var go in Engine.gameObjects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                if (parts.Length == 1) return go;
                // walk up the path
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != parts[i]) { match = false; break; }
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                if (mb.InvokeMessage(methodName, value, true)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- destroy ----
        internal override void DestroyNow()
        {
            if (destroyed) return;
            var objects = new List<GameObject>();
            Collect(this, objects);
            // OnDisable on what is enabled now, then OnDestroy on what had woken.
            foreach (var go in objects)
            {
                if (go.destroyed || !go.lastActiveInHierarchy) continue;
                go.lastActiveInHierarchy = false;
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.destroyed) { Coroutines.StopAll(mb); mb.SyncDisable(); }
                    else if (!c.destroyed) c.OnActiveChanged(false);
                }
            }
            foreach (var go in objects)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) mb.SendMessageSafe("OnDestroy");
            if (transform.parent != null) transform.SetParentRaw(null);
            foreach (var go in objects) go.MarkDestroyed();
        }

        internal override void MarkDestroyed()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (var c in components) c.MarkDestroyed();
            Engine.registryDirty = true;
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            Engine.registryDirty = true;
        }
    }
}
