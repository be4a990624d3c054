/*
 * Polls a game-data flag chosen by type every UpdateInterval seconds and shows or hides target to
 * match. Polling starts only once GameManager.Instance exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleAutoUpdate : MonoBehaviour
{
    public enum Type
    {
        isPVPCharacterUpdated,
    }

    [SerializeField]
    Type type;
    [SerializeField]
    float UpdateInterval;
    [SerializeField]
    GameObject target;

    WaitForSeconds WaitInterval;

    private void OnEnable()
    {
        // Rebuilt on each enable so a changed UpdateInterval takes effect; the one WaitForSeconds
        // is then reused every loop.
        WaitInterval = new WaitForSeconds(UpdateInterval);
        StartCoroutine(UpdateSelf());
    }
    IEnumerator UpdateSelf()
    {
        yield return new WaitUntil(() => GameManager.Instance != null);

        // Disabling the component alone doesn't stop its coroutines, so the loop checks enabled
        // and quits; OnEnable starts a fresh one.
        while (enabled)
        {
            Set();
            yield return WaitInterval;
        }
    }

    void Set()
    {
        switch (type)
        {
            case Type.isPVPCharacterUpdated:
                target.SetActive(GameManager.Instance.m_GameData.isPVPCharacterUpdated);
                break;
        }

    }
}
