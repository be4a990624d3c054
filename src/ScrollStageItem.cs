/*
 * Drives one stage button in the stage-select scroll view from a ScrollStageItemData. Initialize
 * binds the item to a data object and paints every part. After that, the data's OnDataUpdate event
 * calls OnStageDataUpdated with a mask of changed fields, so only those parts are redrawn.
 * StageItemManager supplies the playable-stage effect placed under BGRoot and the gold-box
 * prefabs. A non-quiet star increase is animated one star at a time while GameManager touch is
 * blocked, and OnDisable gives touch back if that animation is cut short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

// 여기는 TALVERIO_의 스크롤뷰를 대체하기위해 만든 스크립트로 리스트에 추가되는 오브젝트 인스턴스 형식(여기서는 UI로
// 스테이지 선택 화면을 구성한 프리팹에 부착한 스크립트)
public class ScrollStageItem : MonoBehaviour
{
        public ScrollStageItemData Data { get; private set; }

        [SerializeField]
        private Transform BGRoot;
        public UISprite StageBG;
        public UISprite StageTypeSprite;
        public UILabel stageNumberLabel;
        public UISprite[] star;
        public GameObject GateWay;
        public int gold;
        public GoldBox closeGoldboxInstance;
        public UISprite openGoldboxInstance;
        public int stagePart;
        /// <summary>
        /// Target star count for the next reveal; StarDisplay animates acquiredStar up to it.
        /// </summary>
        private int m_nowStar;
        // True while StarDisplay holds touch blocked.
        private bool isStarDisplay;
        public int StageNumber
        {
            get
            {
                return Data.StageIndex;
            }
        }
        public int NeedStar
        {
            get
            {
                return Data.NeedStar;
            }
        }

        /// <summary>
        /// Star count the display has been set to; StarDisplay uses it as the starting point of a
        /// reveal.
        /// </summary>
        public int acquiredStar
        {
            get;
            set;
        }

        public event Action<ScrollStageItemData> OnStageSelected;

        // ScrollStageItemData(스테이지정보)를 받아 초기화
        public void Initialize(ScrollStageItemData data)
        {
            // Clears any playable-stage effect left under BGRoot by the data this item showed
            // before it was reused.
            StageItemManager.Instance.PlayableStageRelease(BGRoot);

            // Detaching from the previous data keeps that data's later updates from repainting
            // this item.
            if (Data != null)
            {
                Data.OnDataUpdate -= OnStageDataUpdated;
            }

            Data = data;
            Data.OnDataUpdate += OnStageDataUpdated;

            StageBGSetting(data.ClearState);
            StageTypeSetting(data.MissionTypeSpriteName);
            GoldBoxSetting(data.HasGoldBox);

            StageNumberSetting(data.StageIndex);
            StageStarSetting(data.AcquiredStar);
        }

        /// <summary>
        /// Each flag in the mask redraws only its own part. With isQuietly the new state is applied
        /// at once; otherwise a change to Playable or Completed goes through StageItemManager's
        /// effects.
        /// </summary>
        public void OnStageDataUpdated(ScrollStageItemData.ChangeFlag type, bool isQuietly)
        {
            if (EnumFlagsHelper.IsSet(type, ScrollStageItemData.ChangeFlag.ClearState))
            {
                if (isQuietly)
                {
                    StageBGSetting(Data.ClearState);
                }
                else if (Data.ClearState == ScrollStageItemData.StageClearState.Playable)
                {
                    // The background is blanked while the manager runs its effect on BGRoot, and
                    // the callback then applies the Playable background.
                    StageBG.spriteName = $"";
                    StageItemManager.Instance.BreakableStageSet(BGRoot, () => {
                        Debug.Log(" ::::::: ::::::: Playable Data Event  : " + (Data.StageIndex + 1) + "::::::: ::::::: ");
                        StageBGSetting(Data.ClearState);
                    });



                }
                else if(Data.ClearState == ScrollStageItemData.StageClearState.Completed)
                {
                    // Completing a stage removes the playable effect before the Completed sprite
                    // is set.
                    StageItemManager.Instance.PlayableStageRelease(BGRoot);

                    Debug.Log(" ::::::: ::::::: Comeplete Data Event  : " + (Data.StageIndex + 1) + "::::::: ::::::: ");
                    StageBGSetting(Data.ClearState);

                }
            }

            if (EnumFlagsHelper.IsSet(type, ScrollStageItemData.ChangeFlag.HasGoldBox))
            {
                GoldBoxSetting(Data.HasGoldBox);
            }

            if (EnumFlagsHelper.IsSet(type, ScrollStageItemData.ChangeFlag.StageIndex))
            {
                StageNumberSetting(Data.StageIndex);
            }

            if (EnumFlagsHelper.IsSet(type, ScrollStageItemData.ChangeFlag.MissionTypeSpriteName))
            {
                StageTypeSetting(Data.MissionTypeSpriteName);
            }

            if (EnumFlagsHelper.IsSet(type, ScrollStageItemData.ChangeFlag.AcquiredStarChanged))
            {
                // A coroutine cannot be started on an inactive GameObject, so an item scrolled out
                // of view gets its stars set directly.
                if (isQuietly == true || gameObject.activeInHierarchy == false)
                {
                    StageStarSetting(Data.AcquiredStar);
                }
                else
                {
                     StartCoroutine(AcquiredStarSetting(Data.AcquiredStar));
                }
            }
        }

        public void StageSelect()
        {
            // A missing Data is only logged; subscribers are still called, with null.
            if (Data == null)
            {
                Debug.LogError("[ScrollStageItem]StageSelect but Data is Null");
            }

            if (OnStageSelected != null)
            {
                OnStageSelected(Data);
            }
        }

        public void GoldBoxSetting(bool hasGoldBox)
        {
            if (hasGoldBox == false)
            {
                if (closeGoldboxInstance != null)
                {
                    closeGoldboxInstance.gameObject.SetActive(false);
                }

                if (openGoldboxInstance != null)
                {
                    openGoldboxInstance.gameObject.SetActive(false);
                }
            }
            else
            {
                // Gold boxes are instantiated from StageItemManager's prefabs the first time they
                // are needed, parented to this item, and reused after that.
                if (closeGoldboxInstance == null)
                {
                    closeGoldboxInstance = Instantiate<GoldBox>(StageItemManager.Instance.closeGoldBoxOrigin, transform);
                }
                else
                {
                    closeGoldboxInstance.gameObject.SetActive(true);
                }

                if (openGoldboxInstance == null)
                {
                    openGoldboxInstance = Instantiate<UISprite>(StageItemManager.Instance.openGoldBoxOrigin, transform);
                }
                else
                {
                    openGoldboxInstance.gameObject.SetActive(true);
                }

                // The closed box keeps a reference to its open counterpart. Both sit at the same
                // spot, and only the closed one is shown until it is opened.
                closeGoldboxInstance.OpenGoldBox = openGoldboxInstance;
                closeGoldboxInstance.transform.localPosition = new Vector3(40, -78.0f, 0);
                openGoldboxInstance.transform.localPosition = new Vector3(40, -78.0f, 0);
                closeGoldboxInstance.gameObject.SetActive(true);
                openGoldboxInstance.gameObject.SetActive(false);
            }
        }



        /// <summary>
        /// Inaccessible and Completed each pick a fixed sprite. Playable leaves the sprite name
        /// empty and has StageItemManager place its playable-stage effect under BGRoot instead.
        /// </summary>
        public void StageBGSetting(ScrollStageItemData.StageClearState clearState)
        {
            string bgSpriteName = string.Empty;

            switch (clearState)
            {
                case ScrollStageItemData.StageClearState.Inaccessible:
                  bgSpriteName = "stage_5";
                  break;

                case ScrollStageItemData.StageClearState.Playable:
                     StageItemManager.Instance.PlayalbeStageSet(BGRoot);

                    break;
                case ScrollStageItemData.StageClearState.Completed:
                  bgSpriteName = "stage_1";
                  break;
            }

            StageBG.spriteName = bgSpriteName;
        }

        public void StageTypeSetting(string iconName)
        {
            if (string.IsNullOrEmpty(iconName) == true)
            {
              StageTypeSprite.cachedGameObject.SetActive(false);
            }
            else
            {
                StageTypeSprite.spriteName = iconName;
                StageTypeSprite.cachedGameObject.SetActive(true);
            }
        }

        private void StageNumberSetting(int stageNumber)
        {
            // Stage indexes are zero-based, so index 0 is shown as 1.
            stageNumberLabel.text = (stageNumber + 1).ToString();
        }

        private void StageStarSetting(int cnt)
        {
            acquiredStar = cnt;

            // Exactly three star sprites are toggled. With cnt 2, stars 0 and 1 are shown and star
            // 2 is hidden; any cnt above 3 shows all three.
            for (int i = 0; i < 3; ++i)
            {
                star[i].gameObject.SetActive(cnt > i);
            }
        }
    /// <summary>
    /// Turns on the first cnt stars and hides none, so stars already shown stay on.
    /// </summary>
    public void DirachiveStarSetting(int cnt)
    {
        m_nowStar = cnt;
        for (int i = 0; i < m_nowStar; ++i)
        {
            star[i].gameObject.SetActive(true);
        }
    }
    private IEnumerator AcquiredStarSetting(int cnt)
        {
        m_nowStar = cnt;
        yield return StartCoroutine(StarDisplay());
    }

    /// <summary>
    /// Reveals stars from the shown count up to m_nowStar, one every 0.3 seconds with a sound.
    /// Going from 1 to 3, stars 1 and 2 appear over 0.6 seconds. A target at or below the shown
    /// count reveals nothing, and touch stays blocked until one frame after the last star.
    /// </summary>
    private IEnumerator StarDisplay()
    {
        GameManager.Instance.m_isTouch = false;
        isStarDisplay = true;
        int beforeStar = acquiredStar;

        if(acquiredStar < m_nowStar)
        { 
            acquiredStar = m_nowStar;

        }

        while (beforeStar < acquiredStar)
        {
            star[beforeStar].gameObject.SetActive(true);
            ++beforeStar;
            Singleton<SoundManager>.Instance.PlayEffect("star_c", false, 1f);
            yield return new WaitForSeconds(0.3f);
        }
        yield return null;
        isStarDisplay = false;
        GameManager.Instance.m_isTouch = true;

    }

    /// <summary>
    /// Deactivating the item (the scroll view culls it) stops a running star reveal, so touch is
    /// given back here, as the reveal's end would.
    /// </summary>
    void OnDisable()
    {
        if (isStarDisplay)
        {
            isStarDisplay = false;
            GameManager.Instance.m_isTouch = true;
        }
    }

    /// <summary>
    /// Opens the bound stage's gold box. It stores the stage's reward gold and a gold-box flag in
    /// StageItemManager, then starts the closed box's open animation, so closeGoldboxInstance must
    /// already exist from GoldBoxSetting(true).
    /// </summary>
    private void GoldBoxSetting()
        {
            if (Data.HasGoldBox == false)
            {
                return;
            }

                StageItemManager.Instance.LastGettedGold = Data.RewardGold;
                StageItemManager.Instance.goldboxchk = true;  //골드상자 체크
                closeGoldboxInstance.openAniSetting();
        }
    }
