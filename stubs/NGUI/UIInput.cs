// Stand-in for NGUI's UIInput (Tasharen NGUI 3.x): a text field's current value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }
}
