// Part of the Unity engine stand-in (headless): UnityEngine.Object — names, Unity's fake null,
// Destroy/DestroyImmediate, DontDestroyOnLoad, FindObject(s)OfType and Instantiate (cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal readonly int instanceId;
        [SerializeField] string m_Name = "";

        public Object() { instanceId = Engine.nextInstanceId++; }

        public string name { get { return GetName(); } set { SetName(value ?? ""); } }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- fake null ----
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull && yNull) return true;
            if (xNull || yNull) return false;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return this == o;
        }

        public override int GetHashCode() { return instanceId; }

        // ---- destroy ----
        struct PendingDestroy { public Object target; public double at; }
        static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            destroyQueue.Add(new PendingDestroy { target = obj, at = Engine.time + t });
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        /// <summary>
        /// The allowDestroyingAssets flag is ignored here, so every object is destroyed at once.
        /// Unity refuses to destroy an asset when the flag is false and logs an error instead.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }

        internal static void ProcessDestroyQueue()
        {
            if (destroyQueue.Count == 0) return;
            var due = new List<Object>();
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                if (destroyQueue[i].at <= Engine.time + 1e-6)
                {
                    due.Add(destroyQueue[i].target);
                    destroyQueue.RemoveAt(i);
                    i--;
                }
            }
            foreach (var o in due)
                if (!IsNull(o)) o.DestroyNow();
        }

        internal static void ClearDestroyQueue() { destroyQueue.Clear(); }

        /// <summary>Destroys at once: OnDisable, OnDestroy, then the object reads as null.</summary>
        internal virtual void DestroyNow() { MarkDestroyed(); }

        internal virtual void MarkDestroyed() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        // ---- find ----
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.gameObjects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            // Results come back in creation order because they are sorted by instanceId. Unity
            // promises no order for FindObjectsOfType, so code that passes here may depend on an
            // order Unity does not keep.
            found.Sort((a, b) => a.instanceId.CompareTo(b.instanceId)); // creation order
            // Typed array, so that "as T[]" works as it does in Unity.
            Array result = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        // ---- instantiate ----
        public static Object Instantiate(Object original)
        {
            return CloneAndActivate(original, null, false, null, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return CloneAndActivate(original, parent, false, null, null);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        static Object CloneAndActivate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject;
            if (sourceGo == null && original is Component) sourceGo = ((Component)original).gameObject;
            if (sourceGo == null)
            {
                // Assets (TextAsset, clips, textures...): a plain copy.
                var copy = (Object)Cloner.ShallowCopy(original);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Cloner.CloneHierarchy(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            Transform t = clone.transform;
            if (parent != null)
            {
                if (worldStays)
                {
                    Vector3 p = sourceGo.transform.position;
                    Quaternion r = sourceGo.transform.rotation;
                    Vector3 s = sourceGo.transform.lossyScale;
                    t.SetParentRaw(parent);
                    t.position = p;
                    t.rotation = r;
                    t.SetLossyScale(s);
                }
                else t.SetParentRaw(parent);
            }
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            clone.RefreshActiveState();
            if (original is Component) return (Object)map[original];
            return clone;
        }
    }

    /// <summary>Copies a GameObject hierarchy the way Unity's serializer does for Instantiate.</summary>
    internal static class Cloner
    {
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static object ShallowCopy(object o)
        {
            object copy = memberwiseClone.Invoke(o, null);
            if (copy is Object uo) typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(uo, Engine.nextInstanceId++);
            return copy;
        }

        internal static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CreateObjects(source, null, map, pairs);
            foreach (var pair in pairs)
                CopySerializedFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            return root;
        }

        static GameObject CreateObjects(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = GameObject.CreateSilent(source.name, source.activeSelf);
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform st = source.transform, ct = go.transform;
            if (parent != null) ct.SetParentRaw(parent);
            ct.CopyLocalFrom(st);
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = go.AttachSilent(c.GetType());
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            for (int i = 0; i < st.childCount; i++)
                CreateObjects(st.GetChild(i).gameObject, ct, map, pairs);
            return go;
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerializedField(f)) yield return f;
        }

        static void CopySerializedFields(object source, object target, Type type, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(type))
            {
                if (f.DeclaringType == typeof(Object)) continue; // name is set by the clone itself
                if (!IsSerializableType(f.FieldType)) continue;
                f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map));
            }
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || t == typeof(object)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && t.IsValueType) return true;
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericTypeDefinition)
                return !(t.Namespace != null && t.Namespace.StartsWith("System"));
            return false;
        }

        static bool IsSerializableElement(Type t)
        {
            if (t.IsArray) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return false;
            return IsSerializableType(t);
        }

        static object CopyValue(object value, Type declared, Dictionary<object, object> map)
        {
            // A null value stays null here. Unity's serializer instead creates a fresh instance
            // for a null field of a serializable plain class.
            if (value == null) return null;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return value;
            if (value is Object uo)
            {
                object mapped;
                if (map.TryGetValue(uo, out mapped)) return mapped;
                return uo;
            }
            if (t.IsArray)
            {
                var src = (Array)value;
                var dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), t.GetElementType(), map), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)value;
                var dst = (IList)Activator.CreateInstance(t, src.Count);
                Type element = t.GetGenericArguments()[0];
                foreach (var item in src) dst.Add(CopyValue(item, element, map));
                return dst;
            }
            if (t.IsValueType)
            {
                if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return value;
                object boxed = Activator.CreateInstance(t);
                CopySerializedFields(value, boxed, t, map);
                return boxed;
            }
            // The map makes every reference to the same plain object, or a reference cycle, point
            // to one copy. Unity's serializer copies each reference separately and keeps neither
            // sharing nor cycles.
            if (map.TryGetValue(value, out var done)) return done;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            map[value] = copy;
            CopySerializedFields(value, copy, t, map);
            return copy;
        }
    }
}
