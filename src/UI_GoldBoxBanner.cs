/*
 * Finds the first gold box table entry that GoldBoxPredicate accepts and fills five items for the
 * stages leading up to it. If the stage just played is the one right before the box and was
 * cleared, it grants the reward. A negative gold value encodes a character index, and any other
 * value is added as gold. It then plays the matching animation. OnChecked reports the result at
 * once, and OnAnimationEnded fires once the animation ends. isContinue is shared by both animation
 * coroutines and OnClickSkip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_GoldBoxBanner : MonoBehaviour
{
    [SerializeField]
    private GameObject ClosedGoldBox;

    [SerializeField]
    private GameObject OpendGoldBox;

    [SerializeField]
    private SimpleAnimationSequence GoldBox;

    [SerializeField]
    private SimpleAnimationSequence CharacterSequence;

    [SerializeField]
    private List<UI_GoldBoxItem> Items;

    [SerializeField]
    private GameObject CharacterPopupRoot;

    [SerializeField]
    private CharacterIdle CharacterAnimator;

    [SerializeField]
    private List<GameObject> Characters;

    private bool isContinue;

    /// <summary>
    /// Accepts a box stage above the cleared total, at most five past the played stage, within the
    /// stage range, and whose preceding stage is not completed. With TotalnowStage and nowplaystage
    /// both 12, only stages 13 to 17 pass the first two tests.
    /// </summary>
    bool GoldBoxPredicate(GoldBoxStage data)
    {
        // 이미 클리어했거나
        if (data.stage <= StageItemManager.Instance.TotalnowStage)
        {
            return false;
        }

        // 아직 플레이하지 못한 스테이지라면
        if (data.stage > StageItemManager.Instance.nowplaystage + 5)
        {
            return false;
        }

        // 마지막 스테이지좌표가 Stage지역의 최대치를 오버했다면
        if (data.stage - 1 > StageItemManager.Instance.TotalMaxStage)
        {
            return false;
        }

        // 이미 골드박스 스테이지를 클리어했다면
        if (StageItemManager.Instance.GetStageClearState(data.stage - 1) == ScrollStageItemData.StageClearState.Completed)
        {
            return false;
        }

        return true;
    }

    public void CheckGoldBoxReward(bool isClear, Action<bool, int> OnChecked = null, Action<int> OnAnimationEnded = null)
    {
        // Find returns the first accepted entry in table order.
        GoldBoxStage goldboxStage = Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(GoldBoxPredicate);
        if (goldboxStage == null)
        {
            return;
        }

        // Predicate를 통과하면 굳이 안해줘도 될 코드인데 혹시모르니까
        if (goldboxStage.stage < StageItemManager.Instance.TotalnowStage)
        {
            return;
        }

        OpendGoldBox.SetActive(false);
        ClosedGoldBox.SetActive(true);
        gameObject.SetActive(true);

        int nowPlayStage = StageItemManager.Instance.nowplaystage;
        // The five items cover stages stage - 5 to stage - 1. For a box at 20 these are indices 15
        // to 19, labelled 16 to 20.
        int startIndex = goldboxStage.stage - 5;

        for (int i = 0; i < 5; i++)
        {
            bool isToggle = false;
            int stageIndex = startIndex + i;
            ScrollStageItemData.StageClearState state = StageItemManager.Instance.GetStageClearState(stageIndex);
            bool isMarkerAnimationActive = StageItemManager.Instance.nowplaystage == stageIndex;

            Items[i].Init();

            switch (state)
            {
                // 이미 클리어한 스테이지는 체크 마크 On
                case ScrollStageItemData.StageClearState.Completed:
                    isToggle = true;
                    break;

                case ScrollStageItemData.StageClearState.Playable:
                    // A playable stage is checked only if it is the stage just played and was
                    // cleared.
                    isToggle = isClear && nowPlayStage == stageIndex;
                    Items[i].NewStageClearEffectSetting();

                    // 다음항목 마커 뛰기 On
                    if (i + 1 < 5)
                    {
                        // Starts the blinking marker on the following item; the last item is
                        // handled after the loop.
                        Items[i + 1].MarkerAnimationSetting(true);
                    }
                    break;

                case ScrollStageItemData.StageClearState.Inaccessible:
                    isToggle = false;
                    break;

                default:
                    break;
            }

            // Setup runs last, so its check-mark visibility overrides the one
            // NewStageClearEffectSetting turned on.
            Items[i].Setup(stageIndex, isToggle);
        }

        // Default로 마지막 항목의 마커 개체를 뛰게함
        if (StageItemManager.Instance.TotalnowStage == goldboxStage.stage - 1)
        {
            Items[4].MarkerAnimationSetting(true);
        }

        // 현재 플레이중인 스테이지가 GoldBoxStage와 같고, 클리어 했을 경우
        if (StageItemManager.Instance.nowplaystage == goldboxStage.stage - 1 && isClear)
        {
            // Stops the last item's blinking marker, which may have been started above.
            Items[4].StopAllCoroutines();

            bool isCharacter = false;
            if (goldboxStage.gold < 0)
            {
                isCharacter = true;
                // A gold value of -3 grants character 3.
                int characterIndex = Mathf.Abs(goldboxStage.gold);

                GameManager.Instance.m_GameData.isPVPCharacterUpdated = true;
                SecurityPlayerPrefs.SetBool("isPVPCharacterUpdated", GameManager.Instance.m_GameData.isPVPCharacterUpdated);

                // 팝업에 해당하는 캐릭터만 보이도록 세팅
                for (int i = 0; i < Characters.Count; i++)
                {
                    Characters[i].SetActive(i == characterIndex);
                }

                //캐릭터 Initialize
                CharacterAnimator.Init();

                // 해당 캐릭터 보유 처리
                GameManager.Instance.m_GameData.SetHasCharacter(characterIndex, true);

                // 캐릭터 등장 연출
                StartCoroutine(CharacterGetAnimation(() => { if (OnAnimationEnded != null) OnAnimationEnded(goldboxStage.gold); }));
            }
            else
            {
                // Gold is added and saved before the animation starts, so skipping it does not
                // lose the reward.
                GameManager.Instance.m_GameData.MyGold += goldboxStage.gold;
                SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

                // 골드 애니메이션 실행 후, 완료된 후 콜백
                StartCoroutine(GoldGetAnimation(goldboxStage, () => { if (OnAnimationEnded != null) OnAnimationEnded(goldboxStage.gold); }));
            }

            if (OnChecked != null)
            {
                // The first argument is true for a gold reward and false for a character.
                OnChecked(isCharacter == false, goldboxStage.gold);
            }
            // Removing the entry keeps the same box from being found again while the table stays
            // loaded.
            Singleton<TableDataManager>.Instance.m_GoldBoxStage.Remove(goldboxStage);
        }
        // 바로 다음 루틴
        else
        {
            if (OnChecked != null)
            {
                // Without a reward, OnAnimationEnded is never called.
                OnChecked(false, 0);
            }
        }
    }

    private IEnumerator GoldGetAnimation(GoldBoxStage stageData, Action onComplete)
    {
        isContinue = false;

        // Waits for the sequence coroutine and then also for the flag, which skip can set early.
        yield return StartCoroutine(GoldBox.RunAnimation(() => { isContinue = true; }));

        yield return new WaitUntil(() => isContinue == true);

        ClosedGoldBox.SetActive(false);
        OpendGoldBox.SetActive(true);

        if (onComplete != null)
        {
            onComplete();
        }
    }

    private IEnumerator CharacterGetAnimation(System.Action onComplete)
    {
        isContinue = false;
        // Unlike the gold path, the sequence is not awaited; only the flag ends the wait, so skip
        // ends it at once.
        StartCoroutine(CharacterSequence.RunAnimation(() => { isContinue = true; }));

        yield return new WaitUntil(() => isContinue == true);

        ClosedGoldBox.SetActive(false);
        OpendGoldBox.SetActive(true);

        CharacterPopupRoot.gameObject.SetActive(false);

        if (onComplete != null)
        {
            onComplete();
        }
    }

    public void OnClickSkip()
    {
        // Releases whichever animation coroutine is waiting, which then swaps to the open box and
        // calls its callback.
        isContinue = true;

        GoldBox.Deactive();
        CharacterSequence.Deactive();
        CharacterPopupRoot.SetActive(false);
    }
}
