/*
 * Shows one stage slot of the gold box strip: a stage number, a check mark that can pop in with
 * tweens, and a marker that can blink. Init clears the slot, and Setup then fills in the stage and
 * cleared state. The slot marked isLastMarker keeps its marker visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UI_GoldBoxItem : MonoBehaviour
{
    [SerializeField]
    private float ToggleDelay;

    [SerializeField]
    private bool isLastMarker;

    [SerializeField]
    private UISprite Marker;

    [SerializeField]
    private UILabel StageLabel;

    [SerializeField]
    private GameObject CheckMark;

    [SerializeField]
    private TweenScale CheckMarkTweenScale;

    [SerializeField]
    private TweenPosition CheckMarkTweenPosition;

    [SerializeField]
    private Transform m_Root;

    public Transform Root
    {
        get { return m_Root; }
    }

    public void Init()
    {
        StageLabel.text = string.Empty;
        // The marker starts visible only on the last slot.
        Marker.cachedGameObject.SetActive(isLastMarker);
        CheckMark.SetActive(false);

        CheckMarkTweenScale.enabled = false;
        CheckMarkTweenPosition.enabled = false;
    }

    public void Setup(int stageIndex, bool isCleared)
    {
        StageLabel.text = (stageIndex + 1).ToString();
        // Cleared or last slots show the marker; the label is one-based, so index 15 reads "16".
        Marker.cachedGameObject.SetActive(isCleared || isLastMarker);
        CheckMark.SetActive(isCleared);
    }

    public void MarkerAnimationSetting(bool isMarkerAnimation)
    {
        // Passing false does nothing. Each true call starts another blink coroutine, which stops
        // only through StopAllCoroutines or deactivation.
        if (isMarkerAnimation)
        {
            StartCoroutine(AutoToggle());
        }
    }

    public void NewStageClearEffectSetting()
    {
        CheckMarkTweenScale.ResetToBeginning();
        CheckMarkTweenScale.enabled = true;
        CheckMarkTweenPosition.ResetToBeginning();
        CheckMarkTweenPosition.enabled = true;
        CheckMark.SetActive(true);
    }

    IEnumerator AutoToggle()
    {
        WaitForSeconds wait = new WaitForSeconds(ToggleDelay);
        while (true)
        {
            // Flips visibility every ToggleDelay seconds without end.
            Marker.cachedGameObject.SetActive(!Marker.cachedGameObject.activeSelf);
            yield return wait;
        }
    }
}
