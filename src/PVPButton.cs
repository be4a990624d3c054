/*
 * Shows the charged marker while PVP stamina is above zero, checking once a second for as long as
 * the component stays enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PVPButton : MonoBehaviour
{
    [SerializeField]
    GameObject OnCharged;
    private void OnEnable()
    {
        this.StartCoroutine(UpdateInternal());
    }

    IEnumerator UpdateInternal()
    {
        var wait = new WaitForSeconds(1);
        while (enabled) {
            // With no GameManager, the marker keeps its current state until the next check.
            if (GameManager.Instance != null) {

                if (GameManager.Instance.m_GameData.PVPStemina <= 0)
                {
                    OnCharged.SetActive(false);
                }
                else if (OnCharged.activeSelf == false)
                {
                    OnCharged.SetActive(true);
                }
            }
            yield return wait;
        }
        yield break;
    }
}
