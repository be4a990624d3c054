/*
 * Runs the popup shown after a PVP match. Each enable rebuilds it: it hides the winner and loser
 * art, fills the reward panel, and gives the three configurable buttons labels, layouts and
 * actions that depend on the match result. It then subscribes to PVP_Manager's opponent-left and
 * rematch events, which cover the revenge button and slide in a notice. Reward, continue and
 * winner-side revenge actions go through the shared confirm popup before they act. Disabling ends
 * the match in MatchManager and unsubscribes from the events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Jewel.Net;
using DG.Tweening;

public class UI_MatchResult : BackClickPop
{
    [SerializeField]
    private GameObject PlayerNotice;
    [SerializeField]
    private UILabel Notice;
    [SerializeField]
    private UISprite NoticeIcon;

    [SerializeField]
    private GameObject RewardRoot;
    [SerializeField]
    private GameObject RewardCover;
    [SerializeField]
    private UILabel RewardLabel;
    [SerializeField]
    private Animator ResultAnimator;
    /// <summary>
    /// Init expects entries for Leave, Revenge and ContinueChallenge; GetButton returns null for a
    /// missing type.
    /// </summary>
    [SerializeField]
    private List<CustomButton> Buttons = new List<CustomButton>();
    [SerializeField]
    private UI_MatchResultConfirm ConfirmPop;

    [SerializeField]
    private List<GameObject> WinnerObjects = new List<GameObject>();
    [SerializeField]
    private List<GameObject> LoserObjects = new List<GameObject>();

    #region #SubClass

    /// <summary>
    /// GetButton returns the first entry of a type, so a second entry with the same type is never
    /// configured.
    /// </summary>
    public enum CustomButtonType
    {
        Undefined,
        Leave,
        Revenge,
        ContinueChallenge,
    }

    [Serializable]
    public class CustomButton
    {
        public CustomButtonType Type;
        public GameObject ButtonCover;
        public UILabel CoverLabel;
        public UIEventTrigger Button;
        public UILabel Label;

        public List<Vector2> SizePresets;
        public List<Vector3> PositionPresets;

        /// <summary>
        /// Guards Init so the release delegate is added only once, however often Reset runs.
        /// </summary>
        private bool isInitialized = false;
        public event Action OnClickButton;

        private void Init()
        {
            Button.onRelease.Add(new EventDelegate(OnClick));
            isInitialized = true;
        }

        /// <summary>
        /// Replaces any earlier click action with onClicked, shows the button, hides its cover and
        /// restores layout preset 0; callers that need another layout call SetPreset after it.
        /// </summary>
        public void Reset(string label, Action onClicked)
        {
            if (!isInitialized)
            {
                Init();
            }

            Label.text = label;
            CoverLabel.text = label;

            OnClickButton = null;
            OnClickButton += onClicked;

            Button.gameObject.SetActive(true);
            ButtonCover.SetActive(false);

            SetPreset(0);
        }

        /// <summary>
        /// Applies the size at index to both the button and its cover and resizes their colliders
        /// to match, but moves only the button; index must exist in both preset lists.
        /// </summary>
        public void SetPreset(int index)
        {
            // size set
            Button.GetComponent<UISprite>().width = Mathf.RoundToInt(SizePresets[index].x);
            Button.GetComponent<UISprite>().height = Mathf.RoundToInt(SizePresets[index].y);
            Button.GetComponent<UISprite>().ResizeCollider();

            ButtonCover.GetComponent<UISprite>().width = Mathf.RoundToInt(SizePresets[index].x);
            ButtonCover.GetComponent<UISprite>().height = Mathf.RoundToInt(SizePresets[index].y);
            ButtonCover.GetComponent<UISprite>().ResizeCollider();

            // position set
            Button.transform.localPosition = PositionPresets[index];
        }

        /// <summary>
        /// Bound to the trigger's release by Init and also called directly by BackButtonClick, so
        /// the back key runs the same action as a tap.
        /// </summary>
        public void OnClick ()
        {
            if (OnClickButton != null)
            {
                OnClickButton();
            }
        }
    }

    #endregion

    #region #UnityMessage

    /// <summary>
    /// Init runs before the handlers are subscribed, so any leave or rematch event acts on the
    /// layout Init has just built.
    /// </summary>
    void OnEnable()
	{
        Init();

        PVP_Manager.Instance.OnPlayerLeft += OnPlayerLeft;
        PVP_Manager.Instance.OnReMatchReceived += OnRematchReceived;
	}

    void OnDisable()
    {
        // for Destroying
        if (PVP_Manager.Instance == null)
            return;

        // Closing the result popup also ends the current match in MatchManager, when one exists.
        if (MatchManager.Instance != null)
            MatchManager.Instance.EndGame();

        PVP_Manager.Instance.OnPlayerLeft -= OnPlayerLeft;
        PVP_Manager.Instance.OnReMatchReceived -= OnRematchReceived;
    }

    #endregion

    #region #Init

    private CustomButton GetButton(CustomButtonType type)
    {
        return Buttons.Find(custom => custom.Type == type);
    }

    private void Init()
    {
        SetActiveWinnerObjects(false);
        SetActiveLoserObjects(false);
        PlayerNotice.SetActive(false);
        // The leave button drops an earlier result's label and action: hidden, it exits on the back
        // key, unless a branch below resets it.
        GetButton(CustomButtonType.Leave).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(37), OnClickLeave);
        GetButton(CustomButtonType.Leave).Button.gameObject.SetActive(false);

        // The opponent icon uses its character index plus one, e.g. index 2 gives
        // popup_character_3_1; with no opponent data the icon keeps its previous sprite.
        if (PVP_Manager.Instance.isPlayingPVP && PVP_Manager.Instance.OpponentPVPData != null)
        {
            NoticeIcon.spriteName = string.Format("popup_character_{0}_1", PVP_Manager.Instance.OpponentPVPData.EquipCharacter.index + 1);
        }

        GoogleAnalytics_Manager.Instance.LogEvent_PVP("Result", PVP_Manager.Instance.MatchResult.ToString(), 1);

        // reward
        SetReward();

        // Each case decides which buttons stay visible and what they do; a result with no case
        // keeps the Leave reset above and leaves the other two buttons as they were.
        switch (PVP_Manager.Instance.MatchResult)
        {
            // The Opponent is disconnected
            case PVP_Manager.PVPResultType.Disconnected:
            {
                Singleton<SoundManager>.Instance.PlayEffect("pvplose", false);
                GetButton(CustomButtonType.ContinueChallenge).Button.gameObject.SetActive(false);
                // The Revenge slot is reused as the exit button at preset 1, while
                // ContinueChallenge is hidden.
                GetButton(CustomButtonType.Revenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(37), OnClickLeave); // exit
                GetButton(CustomButtonType.Revenge).SetPreset(1);
                SetActiveLoserObjects(true);
                break;
            }

            // I lose
            case PVP_Manager.PVPResultType.Lose:
            {
                Singleton<SoundManager>.Instance.PlayEffect("pvplose", false);
                GetButton(CustomButtonType.Leave).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(37), OnClickLeave);  // exit
                GetButton(CustomButtonType.ContinueChallenge).Button.gameObject.SetActive(false);
                // For a loss, revenge goes through OnClickRevengeMatch, which sends the request
                // without a confirm.
                GetButton(CustomButtonType.Revenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(310), OnClickRevengeMatch);   // Battle revenge
                GetButton(CustomButtonType.Revenge).SetPreset(1);
                SetActiveLoserObjects(true);
                break;
            }

            // Practice Win
            case PVP_Manager.PVPResultType.PracticeWin:
            {
                Singleton<SoundManager>.Instance.PlayEffect("pvpwin", false);
                // The ContinueChallenge slot becomes the exit button at preset 1.
                GetButton(CustomButtonType.ContinueChallenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(37), OnClickLeave);    // exit
                GetButton(CustomButtonType.ContinueChallenge).SetPreset(1);
                GetButton(CustomButtonType.Revenge).Button.gameObject.SetActive(false);
                SetActiveWinnerObjects(true);
                break;
            }

            // Practice Lose
            case PVP_Manager.PVPResultType.PracticeLose:
            {
                Singleton<SoundManager>.Instance.PlayEffect("pvplose", false);
                GetButton(CustomButtonType.ContinueChallenge).Button.gameObject.SetActive(false);
                GetButton(CustomButtonType.Revenge).Button.gameObject.SetActive(false);
                // Reset reactivates the Revenge button hidden on the line above, so it ends up
                // visible as an exit at preset 1.
                GetButton(CustomButtonType.Revenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(37), OnClickLeave); // exit
                GetButton(CustomButtonType.Revenge).SetPreset(1);
                SetActiveLoserObjects(true);
                break;
            }

            // I win
            case PVP_Manager.PVPResultType.Win:
            {
                Singleton<SoundManager>.Instance.PlayEffect("pvpwin", false);
                // On a win the Leave slot collects the reward, so the back key, which runs Leave's
                // action, also opens the reward confirm.
                GetButton(CustomButtonType.Leave).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(308), OnClickGetReward);   // reward receive
                GetButton(CustomButtonType.ContinueChallenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(309), OnClickContinueChallenge);   // next challenge
                GetButton(CustomButtonType.Revenge).Reset(Singleton<TableDataManager>.Instance.GetLocalizeText(310), OnClickRevengeMatch);  // Battle revenge

                // If the opponent is already gone when the screen opens, the revenge button is
                // covered at once, as if the leave event had arrived.
                if (!RTMP_Manager.instance.isConnected || !PVP_Manager.Instance.isMultiPlaying)
                {
                    OnPlayerLeft();
                }

                SetActiveWinnerObjects(true);
                break;
            }
        }
    }

    private void SetReward()
    {
        // Reward gold is shown only for a ranked win or loss; practice and disconnect results hide
        // the panel. The amount comes from the current consecutive-victory count.
        var isChanged = (PVP_Manager.Instance.MatchResult == PVP_Manager.PVPResultType.Lose ||
                         PVP_Manager.Instance.MatchResult == PVP_Manager.PVPResultType.Win);

        if (isChanged)
        {
            RewardRoot.SetActive(true);
            RewardCover.SetActive(false);

            RewardLabel.text = PVP_Manager.Instance.RewardGold(PVP_Manager.Instance.ConsecutiveVictories).ToString("N0");
        }
        else
        {
            RewardRoot.SetActive(false);
        }
    }

    private void SetActiveWinnerObjects(bool isActive)
    {
        for (int i = 0, iend = WinnerObjects.Count; i < iend; i++)
        {
            WinnerObjects[i].SetActive(isActive);
        }

        // Hiding plays no animation; Init hides both sets first and then shows one, so a matched
        // result plays its animation once.
        if (isActive)
        {
            ResultAnimator.Play("PVPResultWin");
        }
    }

    private void SetActiveLoserObjects(bool isActive)
    {
        for (int i = 0, iend = LoserObjects.Count; i < iend; i++)
        {
            LoserObjects[i].SetActive(isActive);
        }

        if(isActive)
        {
            ResultAnimator.Play("PVPResultLose");
        }
    }

    #endregion


    #region #OnClickedButton and EventHandler

    #region #PlayerLeft Event
    private void OnPlayerLeft()
    {
        // Practice results ignore the event entirely.
        if (PVP_Manager.Instance.isPractice)
            return;

        // Covering Revenge blocks further rematch requests once the opponent is gone.
        GetButton(CustomButtonType.Revenge).ButtonCover.SetActive(true);

        // force cancel
        if (ConfirmPop.ActiveType == UI_MatchResultConfirm.ConfirmType.RevengeSend ||
            ConfirmPop.ActiveType == UI_MatchResultConfirm.ConfirmType.RevengeReceive)
        {
            // Cancelling a pending revenge confirm hides it without running its action.
            ConfirmPop.OnClickBack();
        }

        // play notice
        PlayerNotice.SetActive(true);
        var tween = PlayerNotice.GetComponent<TweenPosition>();
        // Rewinding first replays the slide-in even when the notice is still showing from an
        // earlier event.
        tween.ResetToBeginning();
        tween.PlayForward();

        Notice.text = Singleton<TableDataManager>.Instance.GetLocalizeText(320);
    }
    #endregion

    #region #OnReMatchReceived Event

    private void OnRematchReceived(bool isAccept)
    {
        if (PVP_Manager.Instance.isPractice)
            return;

        if (isAccept)
        {
            // Confirming the received offer runs OnClickRevengeMatch, which checks stamina and the
            // connection again.
            ConfirmPop.Show(UI_MatchResultConfirm.ConfirmType.RevengeReceive, () => OnClickRevengeMatch());
        }

        // A declined rematch covers the revenge button; an accepted one leaves it usable.
        GetButton(CustomButtonType.Revenge).ButtonCover.SetActive(!isAccept);

        // play notice
        PlayerNotice.SetActive(true);
        var tween = PlayerNotice.GetComponent<TweenPosition>();
        tween.ResetToBeginning();
        tween.PlayForward();

        Notice.text = (isAccept ? Singleton<TableDataManager>.Instance.GetLocalizeText(321) : Singleton<TableDataManager>.Instance.GetLocalizeText(320));
    }
    #endregion

    #region #OnClickedButtons

    private void OnClickGetReward()
    {
        // After the player confirms, the steps run in order: take the reward, tell the opponent
        // there will be no rematch, leave, close, then show the full-screen ad unless ads are off.
        ConfirmPop.Show(UI_MatchResultConfirm.ConfirmType.RewardReceive, () =>
        {
            PVP_Manager.Instance.GetReward();

            PVP_Manager.Instance.SendRematchingInfo(false);
            PVP_Manager.Instance.LeaveMatch();

            Close();
            if (!GameManager.Instance.m_GameData.AdsFreeChk)
                AdMob_Manager.Instance.AdMob_FullAd_Show();

        });
    }

    private void OnClickContinueChallenge()
    {
        ConfirmPop.Show(UI_MatchResultConfirm.ConfirmType.ContinueChallenge, () =>
        {
            // PlayingType is read before the calls below, so the new search uses the type of the
            // match just finished.
            var temp = PVP_Manager.Instance.PlayingType;

            PVP_Manager.Instance.SendRematchingInfo(false);
            PVP_Manager.Instance.QuitAndSearchGame(temp);

            Close();
        });
    }

    private void OnClickRevengeMatch()
    {
        // The request runs inside CheckStemina's callback; a lost connection or an ended
        // multiplayer state goes to OnPlayerLeft instead.
        PVP_Manager.Instance.CheckStemina(PVP_Manager.Instance.PlayingType, () =>
        {
            if (RTMP_Manager.instance.isConnected && PVP_Manager.Instance.isMultiPlaying)
            {
                // A loser sends the request at once, while a winner must confirm first; either way
                // the cover, labelled with text 319, blocks a second send. Other results do
                // nothing here.
                switch (PVP_Manager.Instance.MatchResult)
                {
                    case PVP_Manager.PVPResultType.Lose:
                    {
                        PVP_Manager.Instance.SendRematchingInfo(true);

                        GetButton(CustomButtonType.Revenge).CoverLabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(319);
                        GetButton(CustomButtonType.Revenge).ButtonCover.SetActive(true);
                        break;
                    }

                    case PVP_Manager.PVPResultType.Win:
                    {
                        ConfirmPop.Show(UI_MatchResultConfirm.ConfirmType.RevengeSend, () =>
                        {
                            PVP_Manager.Instance.SendRematchingInfo(true);

                            GetButton(CustomButtonType.Revenge).CoverLabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(319);
                            GetButton(CustomButtonType.Revenge).ButtonCover.SetActive(true);
                        });

                        break;
                    }
                }
            }
            else
            {
                OnPlayerLeft();
            }
        });
    }

    private void OnClickLeave()
    {
        // The opponent is told there will be no rematch before leaving; the full-screen ad follows
        // the close unless ads are disabled.
        PVP_Manager.Instance.SendRematchingInfo(false);
        PVP_Manager.Instance.LeaveMatch();

        Close();
        if (!GameManager.Instance.m_GameData.AdsFreeChk)
            AdMob_Manager.Instance.AdMob_FullAd_Show();
    }
    #endregion
    #endregion

    public void Close()
	{
        // Restores the banner ad before MoveToBottom unless ads are disabled.
        if (!GameManager.Instance.m_GameData.AdsFreeChk)
        {
            AdMob_Manager.Instance.AdMob_Banner_Show();
        }

		GetComponent<Parent_Pop>().MoveToBottom();
	}

	public override void BackButtonClick()
	{
        // force cancel
        if (ConfirmPop.isActive)
        {
            ConfirmPop.OnClickBack();
            return;
        }

		// Otherwise it runs Leave's current action even when that button is hidden; Init sets it
		// to exit or, on a win, to reward collection.
		var leave = GetButton(CustomButtonType.Leave);
		leave.OnClick();
	}
}
