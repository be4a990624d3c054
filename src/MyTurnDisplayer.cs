/*
 * Plays the my-turn animation each time the PVP manager raises its my-turn event.
 */
using UnityEngine;

public class MyTurnDisplayer : MonoBehaviour
{
    [SerializeField]
    EnhancedAnimationSequences MyTurnAnimation;
    void Awake()
    {
        Jewel.Net.PVP_Manager.Instance.OnMyTurn += ShowPopup;
    }

    void OnDestroy()
    {
        Jewel.Net.PVP_Manager.Instance.OnMyTurn -= ShowPopup;
    }

    void ShowPopup()
    {
        // Stops an animation still running so it restarts.
        StopAllCoroutines();
        this.StartCoroutine(MyTurnAnimation.RunAnimation());
    }
}
