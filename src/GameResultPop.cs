/*
 * Runs the end-of-stage result popup. Init rates the run at one to three stars, saves the best
 * score and star count, credits gold for stars not earned before, and advances the saved stage.
 * Stars are then revealed one at a time, each adding its reward to remainGold. The
 * RewardGoldAnimation loop counts that gold into the label, together with any gold-box bonus. Once
 * the last star is shown, ButtonDisplay brings up the restart and next buttons, the ad offers and
 * any pending tutorial. A background click skips straight there: BgClickEvent stops the count-up,
 * writes the final totals, and sets resultskipchk, which then blocks the step-by-step path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameResultPop : BackClickPop
{
    /// <summary>
    /// Number of stars revealed so far, which is also the index of the next star to reveal, so it
    /// runs from 0 up to starcnt.
    /// </summary>
    public int nowcnt = 0;
    public UILabel rewardgold;
    public UILabel myscore;

    public List<UISprite> m_resultstar = new List<UISprite>();
    public List<ParticleSystem> effectstar = new List<ParticleSystem>();
    public List<ParticleSystem> m_newscoreeffect = new List<ParticleSystem>();
    /// <summary>
    /// Stars earned this run, from 1 to 3, set in Init from the stage's score thresholds.
    /// </summary>
    public int starcnt = 1;

    /// <summary>
    /// Gold paid for each star slot this run; slots the stage had already earned on an earlier run
    /// hold 0 (see rewardachive).
    /// </summary>
    public int[] rewardstarlist = new int[3];

    public UISprite[] rewardgoldlist = new UISprite[3];
    public UILabel[] rewardgoldtxtlist = new UILabel[3];
    /// <summary>
    /// nowgold is what the label shows and remainGold is what still has to be counted into it; the
    /// _box pair does the same for the gold-box bonus shown in brackets.
    /// </summary>
    public int nowgold = 0;
    public int nowgold_box = 0;
    public int addgold = 0;
    public int remainGold = 0;
    public int remainGold_box = 0;

    public CarPortTruck rewardtruck;
    public UISprite newscore;

    public CarPortTruck myfoodtruck;

    public UILabel titletxt;

    public int nowscore = 0;
    public int bestscore = 0;

    int rewardtruckindex = 0;

    public UISprite restart;
    public UISprite nextlevel;

    /// <summary>
    /// Best star count saved for this stage before this run; it decides which star rewards still
    /// pay.
    /// </summary>
    public int beforestarcnt = 0;

    public bool foodtruckabilitychk = false;

    public int tempgrade = 0;

    public int tempStage = 0;

    public ScaleAni m_scaleani;

    public UISprite truckgoldani;

    public UILabel nextlabel;

    public GameObject ADRewardButton;
    public GameObject ADRewardCoverObj;

    public bool playbuttondisplaychk = false;
    public bool RewardTruckPopchk = false;

    /// <summary>
    /// Step of the two-step skip in BgClickEventback: 0 reveals all stars, 1 ends the truck bonus
    /// and shows the new-score badge.
    /// </summary>
    int bgclickcnt = 0;

    bool firstskipchk = false;
    bool secondskipchk = false;

    /// <summary>
    /// Totals credited this run, kept so a skip or the reward ad can use the final values without
    /// waiting for the count-up.
    /// </summary>
    int totalrewardgold = 0;
    int totalrewardgoldbox = 0;
    /// <summary>
    /// Set once the result has been skipped or its buttons shown; the star, truck and popup steps
    /// return early while it is set.
    /// </summary>
    bool resultskipchk = false;

    bool nextlevelclickchk = false;

    int bestStarCnt = 0;

    public UI_GoldBoxBanner banner;
    bool additionalGoldUsed = false;
    readonly string rewardGoldFormat_normal = "+{0}";
    readonly string rewardGoldFormat_additional = "+{0} (+{1})";
    /// <summary>
    /// Example: with the gold box in use, (120, 30) gives "+120 (+30)"; otherwise only "+120".
    /// </summary>
    public string GetRewardGoldFormat(int _nowGold, int _additionalGold)
    {
        if (additionalGoldUsed == true)
            return string.Format(rewardGoldFormat_additional, _nowGold, _additionalGold);
        else
            return string.Format(rewardGoldFormat_normal, _nowGold);
    }

    Coroutine RewardGoldRoutine = null;

    /// <summary>
    /// True while the banner reports a gold box whose reward has not yet arrived; ButtonDisplay
    /// holds back the ads-free offer until it clears.
    /// </summary>
    bool isExistGoldBox = false;
    /// <summary>
    /// Must run each time the popup opens: it clears every per-result flag before the score is
    /// evaluated, and the star count and best values below must be set before rewardachive reads
    /// them.
    /// </summary>
    public void Init()
    {
        ADSettingInitialized = false;
        TutorialBuilded = false;
        totalrewardgold = 0;
        bgclickcnt = 0;
        firstskipchk = false;
        secondskipchk = false;
        RewardTruckPopchk = false;
        resultskipchk = false;
        nextlevelclickchk = false;
        additionalGoldUsed = false;
        nowgold = 0;
        nowgold_box = 0;

        addgold = 0;
        nowcnt = 0;
        playbuttondisplaychk = false;
        foodtruckabilitychk = false;
        rewardtruck.gameObject.SetActive(false);
        rewardtruckindex = 0;
        GameManager.Instance.m_restatchk = false;

        ADRewardButton.SetActive(false);

        restart.gameObject.SetActive(false);
        nextlevel.gameObject.SetActive(false);
        nextlabel.gameObject.SetActive(false);

        newscore.gameObject.SetActive(false);
        truckgoldani.gameObject.SetActive(false);

        ADSettingInitialized = false;

        myfoodtruck.ani.SetBool("STOP_CHK", true);
        titletxt.text = "Level " + (StageItemManager.Instance.nowplaystage + 1).ToString();
        myscore.text = Singleton<TableDataManager>.Instance.GetLocalizeText(57);

        rewardgold.text = "+0";

        for (int i = 0; i < m_resultstar.Count; i++)
        {
            m_resultstar[i].gameObject.SetActive(false);
        }

        particledisable();

        for (int i = 0; i < 3; i++)
        {
            rewardgoldlist[i].gameObject.SetActive(true);
            rewardgoldtxtlist[i].gameObject.SetActive(true);
        }

        // 스테이지 스타, 스코어 바뀌는 부분
        SSD stageData = GameManager.Instance.m_GameData.SSD_GetData(MatchManager.Instance.m_StageIndex);
        bestscore = stageData.BestScore;
        nowscore = MatchManager.Instance.GameScore;
        beforestarcnt = stageData.BestStartCnt;

        // Example: thresholds of 1000 and 2000 with a score of 1500 pass only the first test,
        // giving 2 stars; a score below both still earns 1.
        starcnt = 1;
        if (MatchManager.Instance.m_CSD.scoreStar2 <= nowscore)
            starcnt++;
        if (MatchManager.Instance.m_CSD.scoreStar3 <= nowscore)
            starcnt++;

        myscore.text += " " + nowscore;

        // Each value is saved as the larger of old and new, so a weaker run never lowers the
        // stored best.
        stageData.BestScore = bestscore > nowscore ? bestscore : nowscore;       // 스코어기록
        stageData.BestStartCnt = beforestarcnt > starcnt ? beforestarcnt : starcnt; // 별 개수 기록

        GameManager.Instance.m_GameData.SetBestStarCount(MatchManager.Instance.m_StageIndex, stageData.BestStartCnt, false);
        GameManager.Instance.m_GameData.SSD_Save(MatchManager.Instance.m_StageIndex, stageData);
        bestStarCnt = stageData.BestStartCnt;

        // 최고점수 갱신
        if (nowscore > GameManager.Instance.m_GameData.MyBestScore)
        {
            // The comparison is against the stored overall best, which this method does not
            // change.
            GameManager.Instance.GPGS_LeaderBoardUpdate(GPGS_LEADERBOARD.GAME_BEST_SCORE, nowscore);
        }

        // rewardachive needs starcnt, beforestarcnt and bestStarCnt from above, and it credits the
        // gold before any animation runs.
        rewardachive();
        NextStageSetting();

        // ResultStarAni reveals the first star after a short delay; the count-up loop runs
        // alongside and waits until gold appears in remainGold.
        StartCoroutine(ResultStarAni());

        RewardGoldRoutine = StartCoroutine(RewardGoldAnimation());

        // The first callback reports whether a gold box exists, and ButtonDisplay waits on
        // isExistGoldBox. The second callback feeds the box reward into the count-up, and a value
        // of -1 means no reward and changes nothing.
        banner.CheckGoldBoxReward(true, (hasGoldbox, rewardValue) =>
        {
            if (hasGoldbox)
            {
                additionalGoldUsed = true;
                totalrewardgoldbox = rewardValue;
                isExistGoldBox = true;
            }
            else
                isExistGoldBox = false;
        },(reward) => 
        {
            if (reward == -1)
                return;

            additionalGoldUsed = true;
            remainGold_box = reward;
            isExistGoldBox = false;
        });

        Singleton<SoundManager>.Instance.PlayEffect("hiscore");
        Singleton<SoundManager>.Instance.PlayEffect("hiscore");

        ADFreeObj.SetActive(false);
    }

    /// <summary>
    /// The offer is hidden as soon as the purchase is started, whatever its outcome.
    /// </summary>
    public void OnClickADRemove()
    {
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("AdsFree", "Clicked", MatchManager.Instance.m_StageIndex);
        InAppPurchaser.Instance.BuyProduct(ProductKind.free_ads);
        ADFreeObj.SetActive(false);
    }

    /// <summary>
    /// Acts only when nextplaychk is set: it reports the new highest stage and, unless this was the
    /// last stage item, saves the following stage index under the same part.
    /// </summary>
    public void NextStageSetting()
    {
        // 다음스테이지 설정해주는 부분
        if (StageItemManager.Instance.nextplaychk)
        {
            GameManager.Instance.newstageclear = true;

            GameManager.Instance.GPGS_LeaderBoardUpdate(GPGS_LEADERBOARD.HIGHEST_STAGE_NUMBER, (StageItemManager.Instance.TotalnowStage + 1));
            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Stage, (StageItemManager.Instance.TotalnowStage + 1));

            if (!StageItemManager.Instance.CheckLastStageItem())
            {
                int temppart = StageItemManager.Instance.CurrentPart;
                int tempstage = StageItemManager.Instance.CurrentStage;
                tempstage++;
                SecurityPlayerPrefs.SetInt("CurrenPart", temppart);
                SecurityPlayerPrefs.SetInt("CurrentStage", tempstage);
            }
        }
    }

    public void particledisable()
    {
        for (int i = 0; i < effectstar.Count; i++)
        {
            effectstar[i].gameObject.SetActive(false);
            effectstar[i].Stop();
        }

        // 신기록 이펙트도 꺼주기
        for (int i = 0; i < m_newscoreeffect.Count; i++)
        {
            m_newscoreeffect[i].gameObject.SetActive(false);
            m_newscoreeffect[i].Stop();
        }
    }

    /// <summary>
    /// Reveals only the first star, and only if no skip came within half a second; its reward joins
    /// remainGold so that the count-up starts.
    /// </summary>
    IEnumerator ResultStarAni()
    {
        yield return new WaitForSeconds(0.5f);
        // 별 오브젝트 리설정 해주기

        if (!resultskipchk)
        {
            remainGold += rewardstarlist[nowcnt];
            m_resultstar[nowcnt].gameObject.SetActive(true);
            nowcnt++;
        }
    }

    public bool BestScorechk()
    {
        bool tempbool = false;
        if (nowscore > bestscore)
        {
            tempbool = true;
        }
        return tempbool;
    }

    /// <summary>
    /// Stars already earned on an earlier run pay nothing again. Example: beforestarcnt 1 and
    /// starcnt 3 give slots [0, m_buyprice[8], m_buyprice[9]]; the last two are added to MyGold,
    /// slot 0's icon and text are hidden, and MyStar rises by 2.
    /// </summary>
    public void rewardachive()
    {
        // Reset first, so a beforestarcnt outside 0 to 3 matches no case and leaves every slot at
        // zero.
        for (int i = 0; i < 3; i++)
        {
            rewardstarlist[i] = 0;
        }

        switch (beforestarcnt)
        {
            case 0:
                rewardstarlist[0] = Singleton<TableDataManager>.Instance.m_buyprice[7].buyprice;
                rewardstarlist[1] = Singleton<TableDataManager>.Instance.m_buyprice[8].buyprice;
                rewardstarlist[2] = Singleton<TableDataManager>.Instance.m_buyprice[9].buyprice;
                break;
            case 1:
                rewardstarlist[0] = 0;
                rewardstarlist[1] = Singleton<TableDataManager>.Instance.m_buyprice[8].buyprice;
                rewardstarlist[2] = Singleton<TableDataManager>.Instance.m_buyprice[9].buyprice;
                break;
            case 2:
                rewardstarlist[0] = 0;
                rewardstarlist[1] = 0;
                rewardstarlist[2] = Singleton<TableDataManager>.Instance.m_buyprice[9].buyprice;
                break;
            case 3:
                rewardstarlist[0] = 0;
                rewardstarlist[1] = 0;
                rewardstarlist[2] = 0;
                break;
        }

        for (int i = 0; i < 3; i++)
        {
            rewardgoldtxtlist[i].text = rewardstarlist[i].ToString();
        }

        for (int i = 0; i < beforestarcnt; i++)
        {
            rewardgoldlist[i].gameObject.SetActive(false);
            rewardgoldtxtlist[i].gameObject.SetActive(false);
        }

        // Only slots below starcnt pay, so an unearned star adds nothing even when its slot holds
        // a price.
        for (int i = 0; i < starcnt; i++)
        {
            totalrewardgold += rewardstarlist[i];
        }

        // Gold is credited and saved here at once; the label's count-up afterwards only displays
        // it.
        GameManager.Instance.m_GameData.MyGold += totalrewardgold;
        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);


        StageItemManager.Instance.rewardstar = bestStarCnt;      // 최고별개수 셋팅해주기

        // Only the rise over the old best counts, so replaying a stage never adds the same stars
        // twice.
        if (beforestarcnt < starcnt)
        {
            int star = starcnt - beforestarcnt;

            GameManager.Instance.m_GameData.MyStar += star;
            SecurityPlayerPrefs.SetInt("MyStar", GameManager.Instance.m_GameData.MyStar);

            // stagestarchange stays unset only when the stage had no stars before and nowplaystage
            // is not below TotalnowStage.
            if ((beforestarcnt > 0) || (StageItemManager.Instance.nowplaystage < StageItemManager.Instance.TotalnowStage))
            {
                StageItemManager.Instance.stagestarchange = true;
            }

            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Star, GameManager.Instance.m_GameData.MyStar);
            GameManager.Instance.GPGS_LeaderBoardUpdate(GPGS_LEADERBOARD.TOTAL_COLLECTED_STAR, GameManager.Instance.m_GameData.MyStar);
        }

    }

    /// <summary>
    /// Reveals the next star and queues its reward for the count-up; after a skip nowcnt equals
    /// starcnt, so further calls do nothing.
    /// </summary>
    public void ResultStarNext()
    {
        if (starcnt > nowcnt)
        {
            m_resultstar[nowcnt].gameObject.SetActive(true);
            remainGold += rewardstarlist[nowcnt];
            nowcnt++;
        }
    }

    public void RewardGoldSetting()
    {
    }

    IEnumerator rewardgoldani()
    {
        yield break;
    }

    /// <summary>
    /// Runs for the whole life of the popup. Each time gold is queued, it counts that gold into the
    /// label over about ten frames (about 25 for the box bonus), enlarging the label while counting
    /// and restoring it with a coin sound at the end.
    /// </summary>
    IEnumerator RewardGoldAnimation()
    {
        WaitUntil waitUntilRemainGold = new WaitUntil(() => remainGold > 0 || remainGold_box > 0);
        while (true)
        {
            yield return waitUntilRemainGold;

            // Step sizes are fixed at the start of a burst. Example: remainGold 95 gives steps of
            // 9, so ten frames add 90 and an eleventh adds the last 5; gold added mid-burst is
            // counted at the same step.
            var remainInterval = remainGold / 10;
            var remainAdditionalInterval = remainGold_box / 25;
            rewardgold.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
            while (remainGold > 0 || remainGold_box > 0)
            {
                if (remainGold > 0)
                {
                    // An amount under 10 (or under 25 for the box) gives a step of 0, which is
                    // raised to 1 so the loop always ends.
                    if (remainInterval == 0)
                        remainInterval = 1;
                    // The step is capped at what remains, so nowgold lands exactly on the total.
                    int step = remainInterval < remainGold ? remainInterval : remainGold;

                    nowgold += step;
                    remainGold -= step;
                }

                if (remainGold_box > 0)
                {
                    if (remainAdditionalInterval == 0)
                        remainAdditionalInterval = 1;
                    int additionalStep = remainAdditionalInterval < remainGold_box ? remainAdditionalInterval : remainGold_box;

                    nowgold_box += additionalStep;
                    remainGold_box -= additionalStep;
                }

                rewardgold.text = GetRewardGoldFormat(nowgold, nowgold_box);
                yield return null;
            }
            Singleton<SoundManager>.Instance.PlayEffect("coin");
            rewardgold.gameObject.transform.localScale = new Vector3(1, 1, 1);
    
        }
        
    }

    /// <summary>
    /// Guarded so that the skip path and the ButtonDisplay path together show the ad button and log
    /// it only once per result.
    /// </summary>
    bool ADSettingInitialized = false;
    void RewardADSetting()
    {
        if (ADSettingInitialized)
            return;

        ADSettingInitialized = true;
        var chance = Random.Range(0, 10);

        // With reward gold and a ready ad the button is live; otherwise it is shown under its
        // cover, which rewardAdClick treats as disabled.
        if(totalrewardgold > 0 && ADManager.Instance.isADReady(ADManager.ADType.Reward)&& chance <= 10)
        {
            ADRewardButton.SetActive(true);
            ADRewardCoverObj.SetActive(false);
            GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("GameResult", "Shown", MatchManager.Instance.m_StageIndex);
        }
        else
        {
            ADRewardButton.SetActive(true);
            ADRewardCoverObj.SetActive(true);
        }
    }

    public GameObject ADFreeObj;
    public UILabel ADFreeText;
    bool TutorialBuilded = false;
    /// <summary>
    /// The skip acts once, and only before ButtonDisplay has run, since both set resultskipchk. It
    /// shows all earned stars, the buttons and the offers at once, and replaces the count-up with
    /// the final totals.
    /// </summary>
    public void BgClickEvent()
    {
        ///스킵 버튼
        if (!resultskipchk)
        {
            resultskipchk = true;

            for (int i = 0; i < starcnt; i++)
            {
                m_resultstar[i].gameObject.SetActive(true);
            }

            // Shakes only when a star was still hidden, so a skip after every star is shown gives
            // no shake.
            if (nowcnt < starcnt)
                Vib_Start();
            
            // Setting nowcnt to starcnt turns later ResultStarNext calls into no-ops.
            nowcnt = starcnt;

            for (int i = 0; i < effectstar.Count; i++)
                effectstar[i].Stop();

            if (nowcnt == 3)
                rewardtruck.gameObject.SetActive(false);

            myfoodtruck.GetComponent<CarPortTruck>().ani.SetBool("ABILITY_CHK", false);
            // This calls back into goldplussetting, scoregoldani and RewardFoodTruckPop; with
            // resultskipchk now set, every one of them except scoregoldani returns early.
            truckgoldani.GetComponent<GoldPlusAni>().truckgoldplusaniend();
            truckgoldani.gameObject.SetActive(false);

            restart.gameObject.SetActive(true);
            nextlevel.gameObject.SetActive(true);
            nextlabel.gameObject.SetActive(true);

            RewardADSetting();

            //광고 제거결제창 떠야됨
            if (Popup_Manager.INSTANCE.addisplaychk())
            {
                ADFreeObj.SetActive(true);
                GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("AdsFree", "Shown", MatchManager.Instance.m_StageIndex);
                var price = InAppPurchaser.Instance.LocalePrice(ProductKind.free_ads);
                if (price.Equals("null") == false)
                    ADFreeText.text = price;
            }
            Popup_Manager.INSTANCE.adddisplaysetting();

            if (BestScorechk())
            {
                m_newscoreeffect[0].Stop();
                m_newscoreeffect[1].Stop();
                newscore.gameObject.SetActive(true);
            }

            // The count-up is stopped and its state replaced by the final totals; rewardAdClick
            // starts a new loop if the ad pays out.
            if(RewardGoldRoutine != null)
            {
                StopCoroutine(RewardGoldRoutine);
                RewardGoldRoutine = null;
            }
            nowgold = totalrewardgold;
            remainGold = 0;
            nowgold_box = totalrewardgoldbox;
            remainGold_box = 0;
            rewardgold.text = GetRewardGoldFormat(totalrewardgold, totalrewardgoldbox);
            rewardgold.gameObject.transform.localScale = new Vector3(1, 1, 1);
            
            CheckPVPTutorial();
            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Score, nowscore);
        }
    }

    /// <summary>
    /// Two-step skip. The first call reveals all stars and sums their gold into nowgold;
    /// laststarsetting then sets bgclickcnt to 1 and, unless the result was skipped, opens the
    /// buttons. The second call ends the truck bonus animation and shows the new-score badge.
    /// </summary>
    public void BgClickEventback()
    {
        if (bgclickcnt == 0)
        {
            firstskipchk = true;
            bgclickcnt++;
            // nowcnt is set one short and then increased, so it equals starcnt when
            // laststarsetting compares them.
            nowcnt = starcnt - 1;
            nowgold = 0;
            nowgold_box = 0;

            for (int i = 0; i < starcnt; i++)
            {
                m_resultstar[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < starcnt; i++)
            {
                nowgold += rewardstarlist[i];
            }

            nowcnt++;
            laststarsetting();

            for (int i = 0; i < effectstar.Count; i++)
                effectstar[i].Stop();

            Vib_Start();
        }
        else if (bgclickcnt == 1)
        {
            secondskipchk = true;
            bgclickcnt++;

            myfoodtruck.GetComponentInChildren<FoodTruckAbility>().AbilityEnd();
            myfoodtruck.GetComponentInChildren<FoodTruckAbility>().GoldPlusenEnd();
            truckgoldani.GetComponent<GoldPlusAni>().truckgoldplusaniend();

            m_newscoreeffect[0].Stop();
            m_newscoreeffect[1].Stop();
            newscore.gameObject.SetActive(true);
            newscore.GetComponent<ScaleAni>().ScaleAnichk();

            if (!RewardTruckPopchk)
                RewardFoodTruckPop();
        }
    }

    /// <summary>
    /// Builds at most one tutorial per result (TutorialBuilded) and shows it only if one was built;
    /// both the skip path and ButtonDisplay call it.
    /// </summary>
    void CheckPVPTutorial()
    {
        if (TutorialBuilded)
            return;

        // The stages cleared, this one included: the map moves progress on only after the result.
        int cleared = Mathf.Max(StageItemManager.Instance.TotalnowStage, StageItemManager.Instance.nowplaystage + 1);
        // The PVP tutorial once the map's mode switch has opened (20 stages); else the one for the
        // newest character that a stage's gold box gave and the character screen has not shown.
        if (cleared >= 20 && !GameManager.Instance.m_GameData.isPVPTutorialCompleted)
            BuildPVPTutorial();
        else if (GameManager.Instance.m_GameData.isPVPCharacterUpdated)
            BuildCharacterTutorial(Singleton<TableDataManager>.Instance.m_characters.FindLast(r => r.require_stage <= cleared).index);

        if (TutorialBuilded)
            CustomTutorial.Show();
    }

    /// <summary>
    /// Queues three steps: leave the result quietly, switch the world map to PVP, then finish.
    /// Skipping at any step, or finishing the last one, marks the tutorial complete and saves that
    /// flag.
    /// </summary>
    void BuildPVPTutorial()
    {
        System.Action OnClickSkip = () =>
        {
            GameManager.Instance.m_GameData.isPVPTutorialCompleted = true;
            SecurityPlayerPrefs.SetBool("isPVPTutorialCompleted", GameManager.Instance.m_GameData.isPVPTutorialCompleted);
        };

        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 70,
            OnClickSkip = OnClickSkip,
            OnClickNext = () =>
            {
                StageItemManager.Instance.isQuietlyExit = true;
                PlayExit();
            }
        });

        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 71,
            OnClickSkip = OnClickSkip,
            OnClickNext = () =>
            {
                WorldMapUI.instance.SetMainStateToPVP();
            }
        });

        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 72,
            OnClickSkip = OnClickSkip,
            OnClickNext = OnClickSkip
        });

        CustomTutorial.SetDepth(100, (int)TutorialManager.Message_Layer.GameReward);
        TutorialBuilded = true;
    }

    /// <summary>
    /// Queues three steps that cannot be skipped: leave the result, open the character screen, then
    /// select characterIndex in it. Each step changes the tutorial depth as the next screen
    /// appears.
    /// </summary>
    void BuildCharacterTutorial(int characterIndex)
    {
        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 74,
            OnClickSkip = null,
            OnClickNext = () =>
            {
                PlayExit();
                CustomTutorial.SetDepth(4, (int)TutorialManager.Message_Layer.GameReward);
            }
        });

        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 75,
            OnClickSkip = null,
            OnClickNext = () =>
            {
                WorldMapUI.instance.OnClickCharacterIcon();
                CustomTutorial.SetDepth(5, (int)TutorialManager.Message_Layer.GameReward);
            }
        });

        CustomTutorial.Instance.TutorialQueue.Enqueue(new CustomTutorial.Data()
        {
            Description_index = 76,
            OnClickSkip = null,
            OnClickNext = () =>
            {
                UI_Character ui = Popup_Manager.INSTANCE.popup_list[(int)Popup_Manager.Poup_List.Character].GetComponent<UI_Character>();
                ui.CmdClickCharacter(characterIndex);
                CustomTutorial.SetDepth(100, (int)TutorialManager.Message_Layer.GameReward);
            }
        });
        CustomTutorial.SetDepth(100, (int)TutorialManager.Message_Layer.GameReward);
        TutorialBuilded = true;
    }

    /// <summary>
    /// After a star is revealed, nowcnt already counts it, so nowcnt - 1 is that star's effect.
    /// Example: after the second star, effectstar[1] plays with the sound "star2".
    /// </summary>
    public void starEffect()
    {
        if (!resultskipchk)
        {
            // nowcnt는 0부터 시작하니 미리 리턴해준 cnt의 이펙트를 가동
            if (nowcnt > 0)
            {
                effectstar[nowcnt - 1].gameObject.SetActive(true);
                effectstar[nowcnt - 1].Play();
            }

            Singleton<SoundManager>.Instance.PlayEffect("star" + nowcnt.ToString());
            Vib_Start();
            laststarsetting();
        }
    }

    /// <summary>
    /// Moving bgclickcnt to 1 makes the next BgClickEventback take its second step; after a skip
    /// nothing else runs, because the skip already showed the buttons.
    /// </summary>
    public void laststarsetting()  // 마지막 별이면 푸드트럭 팝업으로
    {
        if (starcnt == nowcnt)
        {
            bgclickcnt = 1;

            if (resultskipchk)
                return;

            RewardFoodTruckPop();
            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Score, nowscore);
        }
    }

    IEnumerator BestScoreDisplay()
    {
        yield return new WaitForSeconds(0.3f);
        Singleton<SoundManager>.Instance.PlayEffect("highscore");
        m_newscoreeffect[0].gameObject.SetActive(true);
        m_newscoreeffect[0].Play();
        Singleton<SoundManager>.Instance.PlayEffect("hiscore");
        yield return new WaitForSeconds(0.2f);
        m_newscoreeffect[1].gameObject.SetActive(true);
        m_newscoreeffect[1].Play();
        Singleton<SoundManager>.Instance.PlayEffect("hiscore");
        yield return new WaitForSeconds(0.2f);
        newscore.gameObject.SetActive(true);
        newscore.GetComponent<ScaleAni>().ScaleAnichk();
    }

    /// <summary>
    /// Only the step-by-step path continues from here; a skip shows the buttons itself.
    /// </summary>
    public void RewardFoodTruckPop()
    {
        if (resultskipchk)
            return;

        playbuttondisplay();
    }

    public void playbuttondisplay()   //  푸드트럭 팝업 닫힌 후
    {
        StartCoroutine(ButtonDisplay());
    }

    public void truckgoldplusani()  // 푸드트럭 +골드 붙여주기
    {
        if (resultskipchk) //         스킵클릭 시 리턴해줌
            return;

        truckgoldani.gameObject.SetActive(true);
    }

    public void goldplussetting()
    {
        if (resultskipchk)
            return;

        // addgold comes from the food truck table row for the shown truck's grade.
        addgold = Singleton<TableDataManager>.Instance.m_Foodtruck[myfoodtruck.m_Item.grade].goldplus;
        StartCoroutine(rewardgoldani());
    }

    IEnumerator foodtruckability()
    {

        yield return new WaitForSeconds(0.5f);

        Singleton<SoundManager>.Instance.PlayEffect("plus");
        myfoodtruck.GetComponent<CarPortTruck>().ani.SetBool("ABILITY_CHK", true);
    }

    /// <summary>
    /// Sets resultskipchk itself, so a background click after this point no longer skips anything.
    /// The ads-free offer waits until the banner has resolved any gold box.
    /// </summary>
    IEnumerator ButtonDisplay()
    {
        RewardADSetting();

        yield return new WaitForSeconds(0.5f);

        restart.gameObject.SetActive(true);
        nextlevel.gameObject.SetActive(true);
        nextlabel.gameObject.SetActive(true);

        resultskipchk = true;
        CheckPVPTutorial();

        yield return new WaitWhile(() => isExistGoldBox);

        //광고 제거결제창 떠야됨
        if (Popup_Manager.INSTANCE.addisplaychk())
        {
            ADFreeObj.SetActive(true);
            GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("AdsFree", "Shown", MatchManager.Instance.m_StageIndex);
            var price = InAppPurchaser.Instance.LocalePrice(ProductKind.free_ads);
            if (price.Equals("null") == false)
                ADFreeText.text = price;
        }
        // After the check, as on the skip path, so the check sees the state from before this
        // result.
        Popup_Manager.INSTANCE.adddisplaysetting();
    }

    IEnumerator RewardFoodTruck()
    {
        yield return new WaitForSeconds(0.7f);

        particledisable();

        resultskipchk = true;

        Popup_Manager.INSTANCE.popup_index = (int)Popup_Manager.Poup_List.FoodTruck_getPop;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void restartclick()
    {
        // Raises m_restatchk, which Init clears again for the next result, then returns to the
        // game.
        GameManager.Instance.m_restatchk = true;
        GetComponent<Parent_Pop>().ComeBackGame();
        banner.gameObject.SetActive(false);
        Singleton<SoundManager>.Instance.PlayEffect("play_click");
    }

    /// <summary>
    /// The banner ad shows only for players without ads-free while TotalnowStage is 1.
    /// nextlevelclickchk keeps repeated clicks from moving the popup twice, while the tutorial end
    /// runs on every click.
    /// </summary>
    public void nextlevelclick()
    {
        if (GameManager.Instance.m_GameData.AdsFreeChk == false && StageItemManager.Instance.TotalnowStage == 1)
        {
            AdMob_Manager.Instance.AdMob_Banner_Show();
        }

        if (!nextlevelclickchk)
        {
            nextlevelclickchk = true;

            GameManager.Instance.m_playnextdir = true;
            GetComponent<Parent_Pop>().MoveToBottom();
            banner.gameObject.SetActive(false);
            Singleton<SoundManager>.Instance.PlayEffect("play_click");
        }

        TutorialManager.Instance.Tutorial_End();
    }

    /// <summary>
    /// The cover also works as a once-only guard: an active cover means the ad is unavailable or
    /// already used. On success the bonus is four times the star gold (for example, 50 gives 200
    /// more), credited and saved at once and then counted onto the label.
    /// </summary>
    public void rewardAdClick()
    {
        if (ADRewardCoverObj.activeSelf)
            return;

        ADRewardCoverObj.SetActive(true);
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("GameResult", "Clicked", MatchManager.Instance.m_StageIndex);
        // A fresh count-up is started because a skip may have stopped the earlier one; one still
        // running is stopped first, so only one loop counts. It stays idle until remainGold rises.
        if (RewardGoldRoutine != null)
            StopCoroutine(RewardGoldRoutine);
        RewardGoldRoutine = StartCoroutine(RewardGoldAnimation());
        
        ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Result",(isSuccess, msg)=>
        {
            if (!isSuccess)
                return
                    ;

            int plusrewardgold = totalrewardgold * 4;

            GameManager.Instance.m_GameData.MyGold += plusrewardgold;
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

            remainGold += plusrewardgold;
        });
    }

    public override void BackButtonClick()
    {
        PlayExit();
    }

    /// <summary>
    /// Both branches close the popup and hide the banner; adddisplaysetting is also called only
    /// when addisplaychk is true.
    /// </summary>
    public void PlayExit()
    {
        StageItemManager.Instance.playExitchk = true;

        if (Popup_Manager.INSTANCE.addisplaychk())
        {
            Popup_Manager.INSTANCE.adddisplaysetting();
            GetComponent<Parent_Pop>().MoveToBottom();
            banner.gameObject.SetActive(false);
        }
        else
        {
            GetComponent<Parent_Pop>().MoveToBottom();
            banner.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives a short shake by enlarging the popup by 5% for 0.03 s. Vib_End is called by name
    /// through Invoke, so renaming it breaks the reset.
    /// </summary>
    public void Vib_Start()
    {
        gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1);
        Invoke("Vib_End", 0.03f);
    }

    public void Vib_End()
    {
        gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    public void scoregoldani()
    {
        m_scaleani.ScaleAnichk();
    }
}
