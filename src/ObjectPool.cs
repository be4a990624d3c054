using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses copies of prefabs: GetObject hands out an inactive copy made earlier from the same
/// prefab, or a new one, and Restore takes a copy back.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    static ObjectPool instance;

    /// <summary>
    /// The pool in the scene, or a new one on its own object when the scene has none.
    /// </summary>
    public static ObjectPool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(ObjectPool)) as ObjectPool;
                if (instance == null)
                {
                    instance = new GameObject(typeof(ObjectPool).Name).AddComponent<ObjectPool>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Restored copies waiting to be handed out again, by the prefab they were made from.
    /// </summary>
    Dictionary<GameObject, List<GameObject>> m_Pool = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// The prefab of every copy this pool made.
    /// </summary>
    Dictionary<GameObject, GameObject> m_Origin = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Returns an active copy of prefab under parent.
    /// </summary>
    public GameObject GetObject(GameObject prefab, Transform parent)
    {
        GameObject obj;
        List<GameObject> pooled;
        if (m_Pool.TryGetValue(prefab, out pooled) && pooled.Count > 0)
        {
            obj = pooled[pooled.Count - 1];
            pooled.RemoveAt(pooled.Count - 1);
            obj.transform.SetParent(parent, false);
        }
        else
        {
            obj = Instantiate(prefab, parent);
            m_Origin[obj] = prefab;
        }

        obj.SetActive(true);
        return obj;
    }

    public T GetObject<T>(GameObject prefab, Transform parent) where T : Component
    {
        return GetObject(prefab, parent).GetComponent<T>();
    }

    /// <summary>
    /// Deactivates obj and keeps it under the pool until its prefab is asked for again. An object
    /// the pool did not make is only deactivated.
    /// </summary>
    public void Restore(GameObject obj)
    {
        obj.SetActive(false);

        GameObject prefab;
        if (m_Origin.TryGetValue(obj, out prefab))
        {
            obj.transform.SetParent(transform, false);

            List<GameObject> pooled;
            if (!m_Pool.TryGetValue(prefab, out pooled))
            {
                pooled = new List<GameObject>();
                m_Pool[prefab] = pooled;
            }
            pooled.Add(obj);
        }
    }
}
