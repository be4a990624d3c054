using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestDataScript : MonoBehaviour
{

    public UnityEngine.UI.Text m_text;
    public Data m_Data;
    int i = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Waits one second and does nothing else.
    /// </summary>
    IEnumerator ccc()
    {
        yield return new WaitForSeconds(1);
    }

}
