/*
 * Jitters the object around the local position captured in Awake for about 1.2 seconds each time
 * it is enabled, then puts it back there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shake : MonoBehaviour
{


    Vector3 obj_pos;

    float elapsed;

    void Awake()
    {
        obj_pos = transform.localPosition;
    }

    void OnEnable()
    {
        // Reset first so an offset left by an interrupted shake doesn't carry into the next run.
        transform.localPosition = obj_pos;
        StartCoroutine(Co_Shake(2f));
    }

    IEnumerator Co_Shake(float power = 5.0f)
    {
        elapsed = 0;
        while (true)
        {
            elapsed += Time.deltaTime;
            // elapsed is counted from scaled delta time, so the 1.2 s runs slower or faster with
            // Time.timeScale.
            if (elapsed > 1.2f)
            {
                transform.localPosition = obj_pos;
                break;
            }

            // Each axis gets a random sign (Range(0, 2) is 0 or 1) and a size from 1 to power, so
            // mid-shake the object is never at rest; with power 2 from OnEnable that is 1 to 2
            // units each way per frame.
            float x = UnityEngine.Random.Range(0, 2) == 0 ? UnityEngine.Random.Range(1.0f, power) : -UnityEngine.Random.Range(1.0f, power);
            float y = UnityEngine.Random.Range(0, 2) == 0 ? UnityEngine.Random.Range(1.0f, power) : -UnityEngine.Random.Range(1.0f, power);

            transform.localPosition = obj_pos + new Vector3(x, y, 0);
            yield return null;
        }
    }
}
