/*
 * Runs a modal confirm prompt whose content and buttons depend on a ConfirmType. Show clears
 * earlier handlers, stores the caller's action, marks the prompt active and starts a coroutine.
 * The coroutine plays the opening tween and waits until OnClickNext or OnClickBack sets a local
 * answer. On an accepted reward it waits for the box animation, then plays the closing tween and
 * hides the board. The caller's action runs only after the prompt has closed, and only if the
 * answer was confirm.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Jewel.Net;

public class UI_MatchResultConfirm : MonoBehaviour
{
    #region #SubClass

    public enum ConfirmType
    {
        None,
        ContinueChallenge,
        RevengeReceive,
        RevengeSend,
        RewardReceive
    }

    [Serializable]
    public class ConfirmTypeObjects
    {
        public UI_MatchResultConfirm.ConfirmType Type;
        public GameObject Root;
    }

    #endregion

    [SerializeField][Header("Animation")]
    private TweenPosition StartAnimation;
    [SerializeField]
    private TweenPosition EndAnimation;

    [SerializeField][Header("Objects")]
    private GameObject BackGround;
    [SerializeField]
    private GameObject ConfirmBoard;
    /// <summary>
    /// RevengeSend has no objects of its own and reuses this root.
    /// </summary>
    [SerializeField]
    private ConfirmTypeObjects ContinueChallenge;
    [SerializeField]
    private ConfirmTypeObjects RevengeReceive;
    [SerializeField]
    private ConfirmTypeObjects RewardReceive;

    [SerializeField][Header("Buttons")]
    private GameObject BackButton;      // cancel
    [SerializeField]
    private GameObject CancelButton;    // reject
    [SerializeField]
    private UILabel CancleButtonlabel;
    [SerializeField]
    private GameObject ConfirmButton;   // confirm, accept
    [SerializeField]
    private UILabel ConfirmButtonlabel;

    [SerializeField]
    private EnhancedAnimationSequences RewardAnimation;
    [SerializeField]
    private GameObject OpenedBox;

    [SerializeField]
    private List<UILabel> ConsecutiveVictoriesLabels = new List<UILabel>();
    [SerializeField]
    private List<UILabel> AddedGoldLabels = new List<UILabel>();
    [SerializeField]
    private List<UILabel> TotalGoldLabels = new List<UILabel>();

    /// <summary>
    /// ShowInternal fills the cancel and confirm events for each prompt; OnEndEvent holds the
    /// caller's action, which runs only after an accepted prompt has closed.
    /// </summary>
    private event Action OnClickCancelEvent;
    private event Action OnClickConfirmEvent;
    private event Action OnEndEvent;
	public UI_MatchResultConfirm.ConfirmType ActiveType { get; private set; }
	/// <summary>
	/// UI_MatchResult reads this to route the back key and to cancel revenge prompts.
	/// </summary>
	public bool isActive { get { return ActiveType != ConfirmType.None; } }

	#region #UnityMessage

	/// <summary>
	/// Only hides the board; ActiveType is left alone here, and Hide is what returns it to None.
	/// </summary>
	void OnEnable()
    {
        BackGround.SetActive(false);
        ConfirmBoard.SetActive(false);
		OpenedBox.SetActive(false);
    }

    #endregion

    public void Show(ConfirmType type, Action onClickConfirm)
    {
        // Clearing all three events drops an earlier prompt's handlers, so the buttons reach only
        // this prompt and only this caller's action can run.
        this.OnClickCancelEvent = null;
        this.OnClickConfirmEvent = null;
        this.OnEndEvent = null;

        // Both tweens are stopped before the coroutine restarts the opening tween from its
        // beginning.
        StartAnimation.enabled = false;
        EndAnimation.enabled = false;
        this.OnEndEvent += onClickConfirm;

        BackGround.SetActive(true);
        ConfirmBoard.SetActive(true);

        // ActiveType is set before the coroutine starts, so isActive is true from this call on.
        ActiveType = type;
        StartCoroutine(ShowInternal(type));
    }

    private IEnumerator ShowInternal(ConfirmType type)
    {
        StartAnimation.ResetToBeginning();
        StartAnimation.PlayForward();

        // null means no answer yet; the handlers set it to false for cancel and true for confirm.
        bool? accept = null;
        this.OnClickCancelEvent += (() => { accept = false; });
        this.OnClickConfirmEvent += (() => { accept = true; });

        SetDisplayData(type);

        // wait user input
        yield return new WaitUntil(() => accept != null);

        // wait reward box animation end
        if (accept.Value && type == UI_MatchResultConfirm.ConfirmType.RewardReceive)
        {
            yield return StartCoroutine(RewardAnimation.RunAnimation());
        }

        // start
        EndAnimation.ResetToBeginning();
        // The wait below ends when the closing tween turns itself off at its finish, which is why
        // Show disables it before starting.
        EndAnimation.PlayForward();
        // wait
        yield return new WaitWhile(() => EndAnimation.enabled);
        // end
        Hide();

        // Hide runs first, so an action that opens another prompt sees ActiveType as None; a
        // cancel skips the action.
        if (OnEndEvent != null && accept.Value)
        {
            OnEndEvent();
        }
    }

    private void SetDisplayData(ConfirmType type)
    {
        ContinueChallenge.Root.SetActive(false);
        RevengeReceive.Root.SetActive(false);
        RewardReceive.Root.SetActive(false);

        BackButton.SetActive(false);
        CancelButton.SetActive(false);
        ConfirmButton.SetActive(false);

		// All three label sets are refreshed for every type from the same consecutive-victory
		// count, showing the added gold and the total gold.
		for (var e = ConsecutiveVictoriesLabels.GetEnumerator(); e.MoveNext(); )
		{
            e.Current.text = PVP_Manager.Instance.ConsecutiveVictories.ToString("N0");
        }
		for (var e = AddedGoldLabels.GetEnumerator(); e.MoveNext(); )
		{
            e.Current.text = PVP_Manager.Instance.AddedRewardGold(PVP_Manager.Instance.ConsecutiveVictories).ToString("N0");
        }
		for (var e = TotalGoldLabels.GetEnumerator(); e.MoveNext(); )
		{
            e.Current.text = PVP_Manager.Instance.RewardGold(PVP_Manager.Instance.ConsecutiveVictories).ToString("N0");
        }


        switch (type)
        {
            // ContinueChallenge and RevengeSend share one layout: back to cancel, and confirm
            // labelled with text 309.
            case UI_MatchResultConfirm.ConfirmType.ContinueChallenge:
            case UI_MatchResultConfirm.ConfirmType.RevengeSend:
            {
                BackButton.SetActive(true);
                ConfirmButton.SetActive(true);

                ContinueChallenge.Root.SetActive(true);

                ConfirmButtonlabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(309);
                break;
            }

            case UI_MatchResultConfirm.ConfirmType.RevengeReceive:
            {
                // A received rematch offers reject instead of back, with labels 315 and 317.
                CancelButton.SetActive(true);
                ConfirmButton.SetActive(true);

                RevengeReceive.Root.SetActive(true);

                ConfirmButtonlabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(315);
                CancleButtonlabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(317);
                break;
            }

            case UI_MatchResultConfirm.ConfirmType.RewardReceive:
            {
                BackButton.SetActive(true);
                ConfirmButton.SetActive(true);

                RewardReceive.Root.SetActive(true);

                ConfirmButtonlabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(308);
                break;
            }
        }
    }

    public void Hide()
    {
        ConfirmBoard.SetActive(false);
        BackGround.SetActive(false);

		ActiveType = ConfirmType.None;
    }

    #region #Buttons

    /// <summary>
    /// Before the first Show the events are null and a press does nothing.
    /// </summary>
    public void OnClickNext()
    {
        if (OnClickConfirmEvent != null)
            OnClickConfirmEvent();
    }

    public void OnClickBack()
    {
        if (OnClickCancelEvent != null)
            OnClickCancelEvent();
    }
    #endregion
}
