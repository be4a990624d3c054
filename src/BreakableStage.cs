/*
 * Plays a one-shot board-breaking effect. Init parents the stage under a root, hides it and
 * restores the unbroken board. Run then shows it, waits PreDelay, hides the board, fires both
 * particle systems and invokes the callback, then lingers for BrokenDelay and hides itself.
 * isDirty limits each Init to one Run.
 */
using System;
using System.Collections;
using UnityEngine;

public class BreakableStage : MonoBehaviour
{
    private event Action OnComplete;

    [SerializeField]
    private float PreDelay;

    [SerializeField]
    private float BrokenDelay;

    [SerializeField]
    private UISprite StageImage;

    [SerializeField]
    private GameObject BreakBoard;

    [SerializeField]
    private ParticleSystem BreakParticleSystem;

    [SerializeField]
    private ParticleSystem BreakParticleSystem_2;

    private bool isDirty;

    public void Init(Transform root)
    {
        gameObject.SetActive(false);
        StageImage.spriteName = "stage_5_Back";
        BreakBoard.SetActive(true);
        transform.SetParent(root, false);
        OnComplete = null;
        isDirty = false;
    }

    public void Run(Action onComplete)
    {
        // A second Run without a fresh Init is logged and ignored, so the callback passed to it
        // never fires.
        if(isDirty)
        {
            Debug.LogError("BreakableStage is not clean.");
            return;
        }
        isDirty = true;
        OnComplete += onComplete;
        gameObject.SetActive(true);
        StartCoroutine(RunInternal());
    }

    IEnumerator RunInternal()
    {
        yield return new WaitForSeconds(PreDelay);

        BreakBoard.SetActive(false);
        BreakParticleSystem.Play();
        BreakParticleSystem_2.Play();

        // The callback runs at the moment of the break rather than after BrokenDelay, so callers
        // continue while the particles play.
        if (OnComplete != null)
        {
            OnComplete();
            OnComplete = null;
        }

        yield return new WaitForSeconds(BrokenDelay);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Disabling before the break still runs the pending callback, once, so callers are never left
    /// waiting.
    /// </summary>
    void OnDisable()
    {
        if (OnComplete != null)
        {
            OnComplete();
            OnComplete = null;
        }
    }
}
