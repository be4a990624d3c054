using UnityEngine;

/// <summary>
/// The jelly monster board piece. Only its first-full flag is used (set again at each stage start
/// by TutorialManager.Tutorial_Stage_Init); no shipped stage places one.
/// </summary>
public class JellyMon : MonoBehaviour
{
    public static bool firstFullJellyMon;
}
