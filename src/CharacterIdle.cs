/*
 * Plays a random idle state on a character's Animator every few seconds, choosing among states
 * that depend on the equipped character index read from SecurityPlayerPrefs on each enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterIdle: MonoBehaviour
{
    [SerializeField]
    private Animator CharacterAnimator;
    private int CharacterIndex;

    private void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        CharacterIndex = SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0);

        if(CharacterAnimator == null)
            CharacterAnimator = GetComponentInChildren<Animator>(false);
        CharacterAnimator.Play("Initialize");
        // Stopping first keeps a single idle loop running when Init is called again.
        StopAllCoroutines();
        StartCoroutine(PlayIdleAnimation());
    }

    IEnumerator PlayIdleAnimation()
    {
        while(enabled)
        {
            var cooltime = Random.Range(3.0f, 10.0f);
            // This rounds to the nearest quarter second: a roll of 6.13 becomes 24.52, rounds to
            // 25, and gives 6.25.
            cooltime = Mathf.Round(cooltime * 4) * 0.25f;
            yield return new WaitForSeconds(cooltime);
            CharacterAnimator.Play(GetRandomStateName());
        }
    }

    private string GetRandomStateName()
    {

        // The two branches are equally likely; an index outside 0 to 3, or index 1 on the second
        // branch, falls through to "Idle".
        switch (Random.Range(0,2))
        {
            case 0:
                switch(CharacterIndex+1)
                {
                    case 1: return "Eye";
                    case 2: return "Eye";
                    case 3: return "Eye";
                    case 4: return "face";
                }
                break;
            case 1:
                switch (CharacterIndex + 1)
                {
                    case 1: return "mouth";
                    case 3: return "ear_move";
                    case 4: return "weapon";
                }
                break;
        }
        return "Idle";
    }

    private void OnDisable()
    {
        // Cleared so that the next Init looks the Animator up again among active children.
        CharacterAnimator = null;
    }
}
