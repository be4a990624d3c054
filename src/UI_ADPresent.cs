/*
 * Shows an in-match offer of bonus items in exchange for watching an interstitial ad. Init opens
 * the offer only when an ad is ready and arms CanUse; the first box click spends CanUse and shows
 * the ad with RewardAnimation as its callback. RewardAnimation rolls one or two items with random
 * types and colors, shows them on MoveItems and hands the arrays to MatchManager.AD_BonusItem.
 * MatchManager calls ItemEffect back with board positions, which become each tween's target.
 * Skipping, or the back button, pops the popup and sets the match state back to Playing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ADPresent : BackClickPop
{
    [SerializeField]
    private EnhancedAnimationSequences ClickAnimation;

    [SerializeField]
    private Rocking cover;

    [SerializeField]
    private List<GameObject> HideObjects = new List<GameObject>();

    [SerializeField]
    private List<TweenPosition> MoveItems = new List<TweenPosition>();

    [SerializeField]
    private List<GameObject> DeactiveObjectList = new List<GameObject>();
    [SerializeField]
    private List<GameObject> ActiveObjectList = new List<GameObject>();

    /// <summary>
    /// Gates OnClickBox: only Init sets it, and the first click clears it, so repeated taps cannot
    /// show the ad or grant the reward twice.
    /// </summary>
    private bool CanUse = false;
    
    public void Init()
    {
        // With no interstitial ready the popup closes at once and is not set up.
        if(!ADManager.Instance.isADReady(ADManager.ADType.Interstitial))
        {
            OnClickSkip();
            return;
        }

        CanUse = true;

        // Switches the popup into its offer layout before it is shown.
        foreach(var each in DeactiveObjectList)
            each.SetActive(false);

        foreach(var each in ActiveObjectList)
            each.SetActive(true);

        cover.enabled = true;

        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("ADPresent", "Shown", MatchManager.Instance.m_StageIndex);

    }


    /// <summary>
    /// Rolls 0 to 99; rolls 0 to 64 give one item (65 in 100) and rolls 65 to 99 give two.
    /// </summary>
    private int GetRandomCount()
    {
        int random = UnityEngine.Random.Range(0, 100);

        if(random < 65 )
        {
            return 1;
        }
        else if(random < 100)
        {
            return 2;
        }

        Debug.Log("ADPresent Count Not Hit");
        return UnityEngine.Random.Range(1, 3);
    }

    private ItemType GetItemType()
    {
        // The roll is in [0, total_prob), and the table lookup turns it into the entry that gives
        // the item type.
        int result = UnityEngine.Random.Range(0, ADPresentData.total_prob);

        return TableDataManager.Instance.GetADPresent(result).item_type;
    }
    
    private ColorType GetAppearColorType()
    {
        // Picks one of the colors currently appearing in the match, so the bonus item matches a
        // color on the board.
        return MatchManager.Instance.m_AppearColor[UnityEngine.Random.Range(0, MatchManager.Instance.m_AppearColor.Count)];
    }

    private void RewardAnimation()
    {
        var count = GetRandomCount();

        ItemType[] itemTypeList = new ItemType[count];
        ColorType[] colorTypeList = new ColorType[count];

        foreach(var each in HideObjects)
            each.SetActive(false);

        for(int i = 0; i < count; i++)
        {
            itemTypeList[i] = GetItemType();
            colorTypeList[i] = GetAppearColorType();
        }

        // Shows only the first count slots, each with its own sprite; with count 1 and three
        // MoveItems, slots 1 and 2 are hidden.
        for(int i = 0; i < MoveItems.Count; i++)
        {
            if(i < count)
            {
                MoveItems[i].GetComponent<UISprite>().spriteName = GetItemString(itemTypeList[i], colorTypeList[i]).ToLower();
                MoveItems[i].gameObject.SetActive(true);
            }
            else
            {
                MoveItems[i].gameObject.SetActive(false);
            }
        }

        // Passes the click animation's total delay and ItemEffect as the callback that receives
        // where each item lands on the board.
        MatchManager.Instance.AD_BonusItem(ItemEffect,ClickAnimation.GetAllDelay() ,itemTypeList, colorTypeList);

        StartCoroutine(ClickAnimation.RunAnimation());
    }

    /// <summary>
    /// Position i is paired with MoveItems[i]; positions beyond the slot count are logged and
    /// skipped.
    /// </summary>
    private void ItemEffect(List<Vector3> boardPositions)
    {
        for(int i = 0; i < boardPositions.Count; i++)
        {
            if (MoveItems.Count <= i)
            {
                Debug.LogError("MoveItems Not contain  : " + i);
                continue;
            }

            var position = boardPositions[i];

            // 매치캠 포지션
            Vector3 pos = GameManager.Instance.MatchCamera.WorldToScreenPoint(position);

            // 매치캠 픽셀기반 포지션
            pos = GameManager.Instance.UICamera.ScreenToWorldPoint(pos);

            // 간극
            MoveItems[i].to = MoveItems[i].transform.InverseTransformPoint(pos);
        }
    }

    public override void BackButtonClick()
    {
        OnClickSkip();
    }

    public void OnClickBox()
    {
        if (!CanUse)
            return;

        CanUse = false;

        // RewardAnimation is passed as the ad's callback, so the reward runs from the ad manager
        // rather than from this click.
        AdMob_Manager.Instance.AdMob_FullAd_Show(RewardAnimation);

        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("ADPresent", "Clicked", MatchManager.Instance.m_StageIndex);
    }

    private void completeAdsClickBox(bool isFinished, string msg)
    {
        RewardAnimation();
    }

    public void OnClickSkip()
    {
        // Pops the top popup and resumes the match; Init also calls it when no ad is ready.
        Popup_Manager.INSTANCE.Popup_Pop();
        MatchManager.Instance.SetMatchState(MatchState.Playing);

    }

    private string GetItemString(ItemType item_type, ColorType color_type)
    {
        string item_str = string.Empty;
        switch (item_type)
        {
            case ItemType.Butterfly:
                // Each pattern takes the color number through {0}; Bomb with color 3 gives
                // "item_03_Bomb", which the caller lowercases to "item_03_bomb".
                item_str = "item_butterfly{0}_01";
                break;
            case ItemType.Line_X:
                item_str = "item_0{0}_Line_X";
                break;
            case ItemType.Line_Y:
                item_str = "item_0{0}_Line_Y";
                break;
            case ItemType.Line_C:
                item_str = "item_0{0}_Line_C";
                break;
            case ItemType.Bomb:
                item_str = "item_0{0}_Bomb";
                break;
            case ItemType.Rainbow:
                // Rainbow has a single sprite, so the color is ignored.
                return "item_rainbow";
            default:
                break;
        }

        // An unmatched type leaves the empty pattern, so the result is an empty sprite name.
        return string.Format(item_str, (int)color_type);
    }
}
