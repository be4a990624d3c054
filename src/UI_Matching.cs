/*
 * Drives the PVP matchmaking popup. On enable it resets the view, starts rotating tips and an
 * elapsed-time counter, and subscribes to PVP_Manager events. OnDisable removes those
 * subscriptions. When the opponent's account arrives, the search UI stops and both player boards
 * appear with the VS animation. Prepare fades to black, and start lightens the fade and runs a
 * 3-2-1 countdown that ends by popping the popup. Break, leave and release events pop it too,
 * through Deactive.
 */
using Jewel.Net;
using Jewel.Net.Packet;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Matching : BackClickPop
{
    #region [Variables]

    [System.Serializable]
    public class UserMatchUI
    {
        public GameObject Board;
        public UILabel Name;
        public UILabel CharacterName;
        public UISprite Icon;
        public GameObject Root;
    }

    [SerializeField]
    private UserMatchUI MyUI;

    [SerializeField]
    private UserMatchUI otherUI;

    [SerializeField]
    private GameObject BackButton;

    [SerializeField]
    private GameObject MainBoard;

    [SerializeField]
    private UISprite FadeOutUI;

    private TweenAlpha m_tweenAlpha;

    [SerializeField]
    private UISprite StartUI;

    [SerializeField]
    private GameObject Effect_vs;

    [SerializeField]
    private GameObject Effect_particle;

    [SerializeField]
    private Animator MatchingAnimator;

    [SerializeField]
    private MatchCellContainer MatchingCellAnimator;

    #region [Find User UI]

    [SerializeField, Header("Find")]
    private GameObject FindingUIRoot;

    [SerializeField]
    private UILabel MatchTimeLabel;

    [SerializeField]
    private UILabel TipLabel;

    private Coroutine TipRoutine = null;
    private Coroutine TimerRoutine = null;
    /// <summary>
    /// Localized tip text indexes; 107 is listed twice, so it comes up twice per cycle.
    /// </summary>
    private readonly List<int> indexes = new List<int>()
    {
        106,
        107,
        107,
        108,
        109,
        110,
        111
    };

    #endregion

    #endregion

    void OnEnable()
    {
        Init();
        // Each enable adds one handler per event, and OnDisable removes the same set, so handlers
        // do not pile up.
        PVP_Manager.Instance.OnAccountExchanged += OnPlayerInfoReceived;
        PVP_Manager.Instance.OnPrepareGame += OnPrepareGame;
        PVP_Manager.Instance.OnStartGame += OnStartGame;

        PVP_Manager.Instance.OnMatchBreak += Deactive;
        PVP_Manager.Instance.OnPlayerLeft += Deactive;
        PVP_Manager.Instance.OnReleaseGame += Deactive;
    }

    private void Init()
    {
        MainBoard.SetActive(true);

        MyUI.Root.SetActive(false);
        otherUI.Root.SetActive(false);

        BackButton.SetActive(true);

        FadeOutUI.alpha = 0;

        Effect_particle.SetActive(false);
        Effect_vs.SetActive(false);
        StartUI.gameObject.SetActive(false);

        FindingUIRoot.SetActive(true);

        TipRoutine = StartCoroutine(TipShow());
        TimerRoutine = StartCoroutine(TimerShow());

        // The cell sweep stays hidden until an opponent is found.
        MatchingCellAnimator.gameObject.SetActive(false);

    }

    IEnumerator TipShow()
    {
        List<int> showIndex = new List<int>();
        showIndex.AddRange(indexes);
        // Adds one tip for the current mode, at 100 plus the PlayingType value.
        showIndex.Add(100 + (int)PVP_Manager.Instance.PlayingType);

        if (PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.Occupation)
        {
            showIndex.Add(104);
        }
        // A snapshot of the full tip set, used to refill the draw list.
        List<int> allIndex = new List<int>(showIndex);

        while (FindingUIRoot.activeInHierarchy)
        {
            // Draws without replacement and removes only one copy of a duplicate. Once every tip
            // has been drawn, the list is filled again.
            if (showIndex.Count == 0)
                showIndex.AddRange(allIndex);
            int index = showIndex[UnityEngine.Random.Range(0, showIndex.Count)];

            showIndex.Remove(index);

            TipLabel.text = "TIP : " + Singleton<TableDataManager>.Instance.GetLocalizeText(index);

            // Each tip stays for ten seconds.
            yield return new WaitForSeconds(10f);

            if (!(FindingUIRoot.activeInHierarchy))
                yield break;
        }

        yield break;
    }

    IEnumerator TimerShow()
    {
        float t = 0f;
        // Localized text 100 is the timer format, and its {0} receives the seconds.
        string format = Singleton<TableDataManager>.Instance.GetLocalizeText(100);

        while (FindingUIRoot.activeInHierarchy)
        {
            // "N0" rounds to whole seconds, so 12.6 shows as 13.
            MatchTimeLabel.text = string.Format(format, t.ToString("N0"));
            yield return null;
            t += Time.deltaTime;
        }
    }

    private void OnPlayerInfoReceived(AccountInfo otherInfo)
    {
        // Both loops stop before the search UI is hidden.
        if (TipRoutine != null)
            StopCoroutine(TipRoutine);

        if (TimerRoutine != null)
            StopCoroutine(TimerRoutine);

        FindingUIRoot.SetActive(false);
        Singleton<SoundManager>.Instance.PlayEffect("vspop", false, 1f);

        UserBoardInit(MyUI, PVP_Manager.Instance.MyUserInfo);
        UserBoardInit(otherUI, otherInfo);

        // Cancelling is no longer offered once an opponent is found.
        BackButton.SetActive(false);

        StartCoroutine(PlayAnimation());
    }

    private void OnPrepareGame()
    {
        Effect_particle.SetActive(false);
        FadeOutUI.gameObject.SetActive(true);
        // Fades the overlay to full opacity over half a second.
        m_tweenAlpha = TweenAlpha.Begin(FadeOutUI.gameObject, 0.5f, 1.0f, 0);
    }

    private void OnStartGame(float WaitTime)
    {
        // Brings the overlay back to half opacity over 0.1 s before the countdown.
        TweenAlpha.Begin(FadeOutUI.gameObject, 0.1f, 0.5f, 0);
        MainBoard.SetActive(false);
        StartCoroutine(DisplayStart(WaitTime));
    }

    private IEnumerator DisplayStart(float time)
    {
        WaitForSeconds waitFor1Sec = new WaitForSeconds(1);
        Singleton<SoundManager>.Instance.PlayEffect("countdown", false, 1f);
        StartUI.gameObject.SetActive(true);
        StartUI.spriteName = "count_3";
        StartUI.MakePixelPerfect();
        yield return waitFor1Sec;
        StartUI.spriteName = "count_2";
        StartUI.MakePixelPerfect();
        yield return waitFor1Sec;
        StartUI.spriteName = "count_1";
        StartUI.MakePixelPerfect();
        yield return waitFor1Sec;
        StartUI.spriteName = "count_start";
        StartUI.MakePixelPerfect();
        FadeOutUI.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        StartUI.gameObject.SetActive(false);
        // The countdown closes the popup itself, about 3.5 s after it starts.
        Deactive();
        yield break;
    }

    private void UserBoardInit(UserMatchUI target, AccountInfo info)
    {
        var name = info.AccountGoogleName;
        target.Name.text = name;
        target.CharacterName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(info.EquipCharacterInfo.NameTextIndex);
        // One-based sprite name, as in the equip switch's Popup format: character index 0 gives
        // "popup_character_1".
        target.Icon.spriteName = string.Format("popup_character_{0}", info.EquipCharacterInfo.Index + 1);
    }

    private IEnumerator PlayAnimation()
    {
        MyUI.Root.SetActive(true);
        otherUI.Root.SetActive(true);

        MatchingCellAnimator.gameObject.SetActive(true);
        MatchingCellAnimator.RunAnimation();

        yield return new WaitForSeconds(0.3f);

        Effect_particle.SetActive(true);

        yield return new WaitForSeconds(0.116f);

        Effect_vs.SetActive(true);

        yield break;
    }

    private void Deactive()
    {
        // Pops only while popup 41 is alive; otherwise the event is ignored.
        if (Popup_Manager.INSTANCE.isPopupAlive(41))
        {
            Popup_Manager.INSTANCE.Popup_Pop();
        }
    }

    public override void BackButtonClick()
    {
        // Back works only during matchmaking; it stops this popup's coroutines, cancels the search
        // and closes the popup.
        if (PVP_Manager.Instance.isMatchingNow)
        {
            StopAllCoroutines();
            PVP_Manager.Instance.CancelMatchMaking();
            Popup_Manager.INSTANCE.Popup_Pop();
        }
    }

    void OnDisable()
    {
        PVP_Manager.Instance.OnReleaseGame -= Deactive;
        PVP_Manager.Instance.OnPlayerLeft -= Deactive;
        PVP_Manager.Instance.OnMatchBreak -= Deactive;

        PVP_Manager.Instance.OnAccountExchanged -= OnPlayerInfoReceived;
        PVP_Manager.Instance.OnPrepareGame -= OnPrepareGame;
        PVP_Manager.Instance.OnStartGame -= OnStartGame;
    }
}
