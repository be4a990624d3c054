using UnityEngine;

/// <summary>
/// The waiting indicator shown while a store, cloud-save or server request is under way; the scene
/// holds one object per LoadingType.
/// </summary>
public class Loading : MonoBehaviour
{
    public static Loading Instance;

    public GameObject m_Circle;
    public GameObject m_Icon;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows or hides the indicator of the given type.
    /// </summary>
    public void SetShow(bool show, LoadingType type = LoadingType.Circle)
    {
        switch (type)
        {
            case LoadingType.Circle:
                m_Circle.SetActive(show);
                break;
            case LoadingType.Icon:
                m_Icon.SetActive(show);
                break;
        }
    }
}
