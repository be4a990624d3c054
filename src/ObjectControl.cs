/*
 * Reveals the objects in m_ListObj one by one, m_DelayTime seconds apart in list order, each time
 * this component is enabled, and hides them all when it is disabled. Awake hides them first so the
 * first reveal starts from nothing; null entries are skipped throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectControl : MonoBehaviour
{
    public const float m_DelayTime = 0.1f;

    public List<GameObject> m_ListObj;

    private void Awake()
    {
        for (int i = 0; i < m_ListObj.Count; i++)
        {
            if (m_ListObj[i] == null)
                continue;
            m_ListObj[i].SetActive(false);
        }
    }
    private void OnEnable()
    {
        // Restarts from index 0 even if an earlier reveal is still under way.
        StopAllCoroutines();
        StartCoroutine(Co_Active());
    }
    IEnumerator Co_Active()
    {
        for (int i = 0; i < m_ListObj.Count; i++)
        {
            if (m_ListObj[i] == null)
                continue;
            m_ListObj[i].SetActive(true);
            yield return new WaitForSeconds(m_DelayTime);
        }
    }
    private void OnDisable()
    {
        StopAllCoroutines();
        for (int i = m_ListObj.Count - 1; i >= 0; i--)
        {
            if (m_ListObj[i] == null)
                continue;
            m_ListObj[i].SetActive(false);
        }
    }
}
