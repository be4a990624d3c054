/*
 * Runs one side of a two-player match, either against a live network room (RTMP_Manager) or a
 * recorded ghost opponent (GhostPlayManager). Each call picks its channel by whether RTMP_Manager
 * reports a connection. A match is a chain of coroutines. Playing swaps account info and start
 * settings with the peer, starts the board and waits for the mode's end condition. Result then
 * swaps finish totals and the winner's participant ID and books rewards. Receive drains incoming
 * packets each frame into handlers keyed by opcode; these mostly raise flags that the waiting
 * coroutines poll, and a missing reply makes the waiter ask the peer to resend. Both sides must
 * derive the same stage, seed, turn order and turn count from exchanged data, so those
 * calculations have to stay symmetric.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jewel.Net.Packet;
using UnityEngine;
using Google.ProtocolBuffers;

namespace Jewel.Net
{
    /// <summary>
    /// PVP 관련 Net 연결을 담당하는 클래스
    /// ExChangeAccountInfo로 기본 정보를 교환하고
    /// StartGame에서 실제 게임을 준비함.
    /// 
    /// 매칭 이후 일정 간격마다 HeartBeat를 전송하고,
    /// HeartBeat가 일정 횟수 이상 검출이 안되면 연결 끊김처리.
    /// </summary>
    public class PVP_Manager : MonoBehaviour
    {
        /// <summary>
        /// Identity of the local player, built once per match by GetMySelf; its ParticipantId is
        /// what received winner IDs are compared against.
        /// </summary>
        public class MyInfo
        {
            public string ParticipantId;
            public string DisplayName;
        }

        /// <summary>
        /// InitializePlayingData and Disconnected set Disconnected; only Result replaces it with a
        /// win or loss value, so Disconnected stands for any match that ends without reaching a
        /// result.
        /// </summary>
        public enum PVPResultType
        {
            Disconnected,
            Lose,
            PracticeWin,
            PracticeLose,
            Win,
        }

        /// <summary>
        /// The numeric value is sent as the room variant in CreateQuickGame and selects the stage
        /// block in GetCurrentStage, so reordering members changes both matching and stage IDs.
        /// </summary>
        public enum PVPType
        {
            NotDefined,
            CharacterBattle, //1
            TimeScore, //2
            Occupation, //3
        }

        #region instance
        /// <summary> PVP_Manager 전역 인스턴스 </summary>
        private static PVP_Manager instance;
        /// <summary> PVP_Manager 전역 인스턴스 </summary>
        public static PVP_Manager Instance
        {
            get
            {
                // Lazily resolves the singleton: exactly one scene object is adopted and renamed;
                // none, or several, end with a fresh object that survives scene loads.
                if (instance == null)
                {
                    PVP_Manager[] Find_Managers = FindObjectsOfType<PVP_Manager>();

                    if (Find_Managers.Length > 0)
                    {
                        if (Find_Managers.Length == 1)
                        {
                            instance = Find_Managers[0];
                            instance.gameObject.name = typeof(PVP_Manager).Name;
                            return instance;
                        }
                        else
                        {
                            Debug.LogError("Multiple Manager Found. Destory All.");
                            foreach (var item in Find_Managers)
                            {
                                // Every duplicate is destroyed, none kept, so the code below
                                // always builds one new instance in this case.
                                Destroy(item.gameObject);
                            }
                        }
                    }

                    var go = new GameObject(typeof(PVP_Manager).Name);
                    // AddComponent runs Awake right away, which also assigns instance and
                    // subscribes to the ghost and room events.
                    instance = go.AddComponent<PVP_Manager>();
                    DontDestroyOnLoad(go);
                }

                return instance;
            }
        }
        #endregion //instance

        #region Variables

        #region Local Variables
        /// <summary> 현재 PVP 전투를 진행중인지? </summary>
        public bool isPlayingPVP;
        /// <summary> 내 유저 정보를 미리 만들어둠. </summary>
        public AccountInfo MyUserInfo;
        /// <summary> 상대 유저 정보를 미리 만들어둠. </summary>
        public AccountInfo MatchedUserInfo;
        /// <summary> 게임 타입이 결정된 시점에 자신의 UserInfo 캐싱함 </summary>
        private PVP_Manager.MyInfo MyInfoInstance;

        /// <summary> PVP_Manager 액션 분기 Dict. </summary>
        public Dictionary<OpCodes, Action<Request>> RequestHandleDict = new Dictionary<OpCodes, Action<Request>>(new OpCodeComparer());
        /// <summary> PVP_Manager 액션 저장 Dict. 가장 마지막 수신된 Request를 <OpCodes>를 key로 캐싱함 </summary>
        private Dictionary<OpCodes, Request> ReceivedRequestDict = new Dictionary<OpCodes, Request>(new OpCodeComparer());
        /// <summary> PVP_Manager 액션 저장 Dict. 가장 마지막 송신된 Request를 <OpCodes>를 key로 캐싱함 </summary>
        private Dictionary<OpCodes, Request.Builder> LastSendedRequestDict = new Dictionary<OpCodes, Request.Builder>(new OpCodeComparer());

        /// <summary> 매치메이킹 시도중, 시간 초과되면 매칭하기 위해 돌림 </summary>
        private Coroutine MatchSearchRoutine;
        /// <summary> 매치메이킹 취소 </summary>
        public void CancelMatchMaking()
        {
            if (MatchSearchRoutine != null)
                StopCoroutine(MatchSearchRoutine);
            // The search's own callback treats a null routine as cancelled.
            MatchSearchRoutine = null;
            // The room is left only while RTMP_Manager is still matching, so a match that has
            // already connected is not torn down here.
            if (RTMP_Manager.instance.isMatchingNow)
                RTMP_Manager.instance.LeaveRoom();
        }
        /// <summary> 매칭 이후 Message를 받아들이는 코루틴 </summary>
        private Coroutine ReceiveRoutine;
        /// <summary> 매칭 이후 Heart Beat를 전송하는 코루틴 </summary>
        private Coroutine HeartBeatRoutine;
        /// <summary> 매칭이 이루어지고 실제 플레이를 진행하는 코루틴 </summary>
        private Coroutine PlayingRoutine;
        /// <summary> 매칭이 진행된 이후 종료 시 결과 계산용 코루틴 </summary>
        private Coroutine ResultRoutine;
        /// <summary>
        /// Occupation turn timer started by TurnSetting for the local turn; SendTurnOver stops it
        /// when the turn ends before the timer does.
        /// </summary>
        private Coroutine TurnRoutine;
        /// <summary> 한 매치가 진행하는 동안 HeartBeat 간격 </summary>
        private const float HeartBeatInterval = 1.0f;
        /// <summary> 한 매치가 진행하는 동안 허용되는 HeartBeat 미수신 카운트 초과시, 게임이 중지됨 </summary>
        private const int HeartBeatCheckCount = 5;
        /// <summary> 한 매치가 진행하는 동안 Request가 오지 않더라도 용인될 최대 시간 </summary>
        private const float DefaultReceiveTimeOut = 2.0f;

        /// <summary>
        /// Set by HandleExChangeInfo; Playing waits on it, and Finish treats a match without it as
        /// never started.
        /// </summary>
        private bool isInfoReceived;
        /// <summary>
        /// Set by HandleStartGame; the cached StartGame request is read only after this turns true.
        /// </summary>
        private bool isStartReceived;
        /// <summary>
        /// Set when the peer's finish packet arrives, or directly by OnConnectionLost so Result
        /// does not wait for a packet.
        /// </summary>
        private bool isFinishReceived;
        /// <summary>
        /// Set by HandleExChangeResult; Result waits on it before computing MatchResult.
        /// </summary>
        private bool isResultReceived;
        /// <summary>
        /// True when the winner ID received from the peer equals the local participant ID.
        /// </summary>
        private bool isWin;
        /// <summary>
        /// Rematch handshake: Result waits until the local answer is sent (isRematchSended) and the
        /// peer's has arrived (isRematchReceived); a new match starts only if the local answer
        /// (isRematchAccept) and the peer's (isRematchRequested) are both true.
        /// </summary>
        private bool isRematchSended;
        private bool isRematchReceived;
        private bool isRematchRequested;
        private bool isRematchAccept;
        
        /// <summary>
        /// Heartbeat credit: HeartBeat sets it to HeartBeatCheckCount and removes one per interval,
        /// HandleHeartBeat adds one per packet received.
        /// </summary>
        private int HeartBeatCount;

        /// <summary>
        /// Base gold per streak step in AddedRewardGold, which caps each step at 1000.
        /// </summary>
        private const int PlayCost = 100;
        #endregion //Local Variables

        #region Game Rule Variables
        /// <summary> 최대 Stage의 값을 교환하여, 최소값으로 설정 </summary>
        private int MaximumStageCount = 1;
        /// <summary> 자신의 선택 맵 인덱스 </summary>
        private int MySelectedMap;
        /// <summary> 상대의 선택 맵 인덱스 </summary>
        private int OpponentSelectedMap;
        /// <summary> 유저가 선택할 수 있는 보석의 종류 </summary>
        public int MySelectedColorIndex;
        /// <summary> 유저가 선택한 보석 종류 </summary>
        public int OpponentSelectedColorIndex;
        /// <summary> Random 값 </summary>
        private UnityEngine.Random.State DefaultRandomState;
        /// <summary> Map Random 값 </summary>
        private int MapRandomIndex;
        #endregion //Game Rule Variables

        #region Occupation Mode
        /// <summary>
        /// Turns left in an Occupation match, shared by both players: starts at 16 and drops by one
        /// on every turn sent or received; WaitPlaying ends at zero.
        /// </summary>
        private int m_TurnLimit;
        /// <summary>
        /// Moves made in the current local turn; SendTurnOver ends the turn at two.
        /// </summary>
        private int m_MoveCount;

        private int m_ReceivedBurstInfoCount;
        private int m_SendBurstInfoCount;
        /// <summary>
        /// Whether the fever bomb is armed; flipped by FeverToggleSet and mirrored into
        /// MatchManager's touch state.
        /// </summary>
        private bool m_FeverToggleOn;
        #endregion

        private int AllPacketLength;
        #endregion //Variables
        
        /// <summary>
        /// Bursts collected during the current combo, one entry per board position; SendComboEnd
        /// sends and clears them.
        /// </summary>
        private List<ItemInfo.Builder> m_BurstedItemInfo = new List<ItemInfo.Builder>();
        /// <summary>
        /// Items made during the current combo, sent alongside the bursts by SendComboEnd.
        /// </summary>
        private List<ItemInfo.Builder> m_MakedItemInfo = new List<ItemInfo.Builder>();

        /// <summary>
        /// Filled with sample color lists by TEST_EditorPlayTest.
        /// </summary>
        private List<List<ColorType>> m_GridColorList = new List<List<ColorType>>();

        /// <summary> Manager 초기화 </summary>
        PVP_Manager()
        {
            // Handlers are registered in the constructor; field initializers run before its body,
            // so the dictionary already exists. Receive dispatches each incoming opcode through
            // these entries, and opcodes without one are only cached.
            RequestHandleDict[OpCodes.kExChangeAccountInfo] = HandleExChangeInfo;
            RequestHandleDict[OpCodes.kStartGame] = HandleStartGame;

            RequestHandleDict[OpCodes.kHeartBeat] = HandleHeartBeat;

            RequestHandleDict[OpCodes.kScoreUpdate] = HandleScoreUpdate;
            RequestHandleDict[OpCodes.kComboUpdate] = HandleComboUpdate;
            RequestHandleDict[OpCodes.kFeverUse] = HandleFeverUse;
            RequestHandleDict[OpCodes.kHPUpdate] = HandleHPUpdate;
            RequestHandleDict[OpCodes.kTurnOver] = HandleTurnOver;

            RequestHandleDict[OpCodes.kFinishGame] = HandleFinishGame;
            RequestHandleDict[OpCodes.kExChangeResult] = HandleExChangeResult;
            RequestHandleDict[OpCodes.kReMatching] = HandleRematchingInfo;

            RequestHandleDict[OpCodes.kHasError] = HandleHasError;
        }

        #region PVP Delegate
        /// <summary> 정보 Exchange시 </summary>
        public event Action<AccountInfo> OnAccountExchanged;
        /// <summary> 게임 플레이 1초 전 </summary>
        public event Action OnPrepareGame;
        /// <summary> 게임 플레이 시작 </summary>
        public event Action<float> OnStartGame;
        /// <summary> PVP Result가 계산되는동안 터치 제한 및 UI(Result) 제한 </summary>
        public event Action<bool> OnWaitingEndGame;
        /// <summary> PVP Result가 수령된 이후 종료. 이 뒤에 데이터 정리 필요함 </summary>
        public event Action OnReleaseGame;
        /// <summary> PVP 상대가 탈주했을때 </summary>
        public event Action OnPlayerLeft;
        /// <summary> 강제로 Quit 하였을때 </summary>
        public event Action OnMatchBreak;
        /// <summary> 리매치 요청 수신 시 (bool : 리매치 여부) </summary>
        public event Action<bool> OnReMatchReceived;
        /// <summary> 게임의 타이머 끝나는 시간을 전송해줌 </summary>
        public event Action<float> OnGameTimerStart;
        /// <summary> 게임의 1턴 타이머 끝나는 시간을 전송해줌</summary>
        public event Action<float> OnTurnTimerStart;
        /// <summary> 아이템이 보석샤워되는 시점 </summary>
        public event Action<Item> OnItemBurst;
        public event Action OnTurnEnded;
        public event Action OnMyTurn;
        public event Action<int>OnTurnCountChanged;
        public event Action<bool> OnFeverBoomUse;
        public event Action<Board, Action> OnFeverBoomSet;
        #endregion

        /// <summary> 자신이 어떤 게임을 하고있는지? 결과를 계산하기 위해 보관 </summary>
        public PVPType PlayingType { get; private set; }
        /// <summary> PVP의 결과 </summary>
        public PVPResultType MatchResult { get; private set; }
        /// <summary> 현재 연승 횟수 </summary>
        public int ConsecutiveVictories { get; private set; }
        /// <summary> 끝날때 전송받은 winner의 ParticipantID를 캐싱함 </summary>
        private string winner_participantId = string.Empty;
        /// <summary> 연습모드인지? </summary>
        public bool isPractice { get; private set; }
        /// <summary> 연결이 직접 대결하고 있는지? </summary>
        public bool isMultiPlaying { get { return isPlayingPVP && RTMP_Manager.instance.isConnected; } }
        /// <summary> 매칭이 돌고있는지? 연습모드 매칭 중에는 오지 않음 </summary>
        public bool isMatchingNow { get { return !(isPlayingPVP) && RTMP_Manager.instance.isMatchingNow; } }
        /// <summary>
        /// Off during the start countdown and while Result waits for the peer, so input is blocked
        /// then.
        /// </summary>
        public bool isAllowTouch { get; private set; }
        /// <summary>
        /// Changed only by TurnSetting, which Occupation play uses.
        /// </summary>
        public bool isMyTurn { get; private set; }
        public int LeftTurnCount { get { return m_TurnLimit; } }

        /// <summary> 캐릭터 배틀 HP 정보용 </summary>
        public PVPData MyPVPData { get; private set; }
        /// <summary> 상대방 캐릭터 배틀 HP 정보용 </summary>
        public PVPData OpponentPVPData { get; private set; }

        /// <summary> 자신의 PlayerInfo 가지고 옴 </summary>
        public MyInfo GetMySelf()
        {
            // Cached per match: InitializePlayingData clears it, so each ghost match gets a fresh
            // random GUID while a live match uses the room's participant.
            if (MyInfoInstance == null)
            {
                //RTMP의 Info를 캐싱함 
                if (RTMP_Manager.instance.isConnected)
                {
                    MyInfoInstance = new MyInfo
                    {
                        DisplayName = RTMP_Manager.instance.MySelf.DisplayName,
                        ParticipantId = RTMP_Manager.instance.MySelf.ParticipantId,
                    };
                }
                //사용하지 않고 있다면, GPGS의 Info를 캐싱함
                else
                {
                    // Without a connection the ID is a new GUID, so winner IDs stay distinct from
                    // whatever the ghost reports.
                    MyInfoInstance = new MyInfo
                    {
                        DisplayName = GPGS_Manager.Instance.GetNameGPGS(),
                        ParticipantId = Guid.NewGuid().ToString(),
                    };
                }
            }
            return MyInfoInstance;
        }

        private bool isMessageExist
        {
            get
            {
                // This and GetReceivedRequest choose their source by the same connection check, so
                // a message found in one queue is read from that same queue.
                if (RTMP_Manager.instance.isConnected)
                    return RTMP_Manager.instance.isMessageExist;
                else
                    return GhostPlayManager.Instance.isMessageExist;
            }
        }

        private Request GetReceivedRequest()
        {
            if (RTMP_Manager.instance.isConnected)
                return RTMP_Manager.instance.GetReceivedRequest();
            else
                return GhostPlayManager.Instance.GetReceivedRequest();
        }

        /// <summary>
        /// Takes over instance even if the getter already set it, subscribes to the match-start and
        /// connection events, and starts the win streak at zero in memory.
        /// </summary>
        private void Awake()
        {
            instance = this;
            EventInitialize();

            ConsecutiveVictories = 0;
        }

        /// <summary> 게임의 모드를 결정하여 Matching을 진행함. Mode가 달라지면 상대를 매칭할 수 없음. </summary>
        public void SearchGame(PVPType type, bool isUsePractice = false)
        {
            // Stored before matching because it becomes the room variant here and decides the
            // rules once the match starts.
            PlayingType = type;

            // Practice skips stamina and the room and starts a ghost match at once; isPractice
            // later keeps stamina, gold and streak unchanged.
            if(isUsePractice)
            {
                isPractice = true;

                Popup_Manager.INSTANCE.popup_index = 41; //팫업 매칭으로 변경
                Popup_Manager.INSTANCE.Popup_Push();

                GhostPlayManager.Instance.MatchMake(); //즉시 매칭
            }
            else
            {
                // Matching starts only inside this callback, which CheckStemina runs at once when
                // stamina remains or after a refill popup is confirmed; closing the popup starts
                // nothing.
                CheckStemina(type, () =>
                {
                    Popup_Manager.INSTANCE.popup_index = 41; //팫업 매칭으로 변경
                    Popup_Manager.INSTANCE.Popup_Push();

                    RTMP_Manager.instance.CreateQuickGame((uint)PlayingType);

                    // Range with float bounds includes both ends, so the wait is anywhere from 22
                    // to 33 seconds.
                    float MatchWaitTime = UnityEngine.Random.Range(22f, 33f); //22초~33초 랜덤 대기시간 후
                    // Waits for the room to connect or for the timeout. On connection
                    // RTMP_Manager.OnConnected already starts play through StartPlay, so the
                    // success branch below has nothing left to do.
                    MatchSearchRoutine = StartCoroutine(WaitForEitherTimeOrCondition(
                        () => RTMP_Manager.instance.isConnected, MatchWaitTime,
                        (isConnected) =>
                        {
                            if (MatchSearchRoutine == null) //만약 중간에 취소된 것이라면,
                                return; //받으면 해당 내용 끝냄

                            MatchSearchRoutine = null;

                            GoogleAnalytics_Manager.Instance.LogEvent_PVP(type.ToString(), "MatchMaked", isConnected ? 1 : 0);

                            if (isConnected)
                            {

                            }
                            else
                            {
                                // On timeout the room is left and a ghost opponent takes its
                                // place, so the player still gets a match.
                                RTMP_Manager.instance.LeaveRoom(); //연결 취소
                                GhostPlayManager.Instance.MatchMake(); //즉시 매칭   
                            }
                        })
                    );
                });
            }
            
        }

        /// <summary> 연결을 끊음 </summary>
        public void LeaveMatch(bool force = false)
        {
            // force tears down at once; otherwise teardown waits in Finish until the board is
            // idle.
            if (force)
            {
                ReleaseMatch();
                return;
            }

            StartCoroutine(Finish(() =>
            {
                ReleaseMatch();
                return;
            }));
        }

        /// <summary>
        /// Runs the disconnect path (streak reset, teardown, popup) and, for a ghost match, also
        /// releases the ghost directly.
        /// </summary>
        public void Disconnect()
        {
            Disconnected();

            if (!isMultiPlaying)
                GhostPlayManager.Instance.ForceRelease();
        }

        public void QuitAndSearchGame(PVPType type)
        {
            StartCoroutine(QuitAndSearchGameInternal(() =>
            {
                SearchGame(type);
            }));
        }
        /// <summary>
        /// Waits for the room to close and for popup 42 to be dismissed before searching again, so
        /// a new search never starts over the previous match's popup.
        /// </summary>
        private IEnumerator QuitAndSearchGameInternal(Action ondisConnectComplete = null)
        {
            ReleaseMatch();
            yield return new WaitWhile(() => RTMP_Manager.instance.isConnected);
            yield return new WaitWhile(() => Popup_Manager.INSTANCE.isPopupAlive(42));

            if (ondisConnectComplete != null)
                ondisConnectComplete();
        }

        /// <summary> 필요한 Event를 매칭함. </summary>
        private void EventInitialize()
        {
            // A ghost start and a room connection both enter StartPlay, so the flow after it works
            // the same for either source.
            GhostPlayManager.Instance.OnStart += StartPlay;
            RTMP_Manager.instance.OnConnected += StartPlay;
            RTMP_Manager.instance.OnConnectionLost += OnConnectionLost;
            RTMP_Manager.instance.OnMatchMakingCancel += OnMatchMakingCancel;
        }
        #region ConnectionManager
        /// <summary> 플레이를 초기화함. </summary>
        private void StartPlay()
        {
            // InitializePlayingData stops and nulls all three routines first, so each null check
            // below passes and every routine starts fresh.
            InitializePlayingData();

            if (ReceiveRoutine == null)
            {
                ReceiveRoutine = StartCoroutine(Receive());
            }

            //실제 PvP 유저인 경우에만 Heart Beat 활성화
            if (HeartBeatRoutine == null && RTMP_Manager.instance.isConnected)
            {
                HeartBeatRoutine = StartCoroutine(HeartBeat());
            }

            if (PlayingRoutine == null)
            {
                PlayingRoutine = StartCoroutine(Playing());
            }
        }

        /// <summary> 실제 연결이 끊겼을때 동작 </summary>
        private void OnConnectionLost()
        {
            // Heartbeats stop first, since there is no peer left to answer them.
            if (HeartBeatRoutine != null)
            {
                StopCoroutine(HeartBeatRoutine);
                HeartBeatRoutine = null;
            }

            // Only a match still in play is settled here: Playing stops and, once the board is
            // idle, a result naming this player as winner is fed to HandleExChangeResult, so the
            // remaining player wins.
            if (PlayingRoutine != null)
            {
                StopCoroutine(PlayingRoutine);
                PlayingRoutine = null;
                StartCoroutine(Finish(() =>
                {
                    if (ResultRoutine == null)
                    {
                        ResultRoutine = StartCoroutine(Result());
                        // Flagging the finish before Result reaches its first check lets it pass
                        // the finish wait without a packet from the lost peer.
                        isFinishReceived = true;
                        HandleExChangeResult(GetConnectionLostWinInfo().Build());
                    }
                    return;
                }));
            }

            // Raised on every lost connection, including ones outside active play.
            if (OnPlayerLeft != null)
                OnPlayerLeft();
        }

        private void OnMatchMakingCancel()
        {
        }

        private void InitializePlayingData()
        {
            LOG("InitializePlayingData");
            // Packets queued from a previous match are dropped so they cannot reach this match's
            // handlers.
            RTMP_Manager.instance.ClearReceivedRequests();

            if (!GameManager.Instance.m_GameData.AdsFreeChk)
            {
                AdMob_Manager.Instance.AdMob_Banner_Hide();
            }

            if (ReceiveRoutine != null)
            {
                StopCoroutine(ReceiveRoutine);
                ReceiveRoutine = null;
            }

            if (HeartBeatRoutine != null)
            {
                StopCoroutine(HeartBeatRoutine);
                HeartBeatRoutine = null;
            }

            if (PlayingRoutine != null)
            {
                StopCoroutine(PlayingRoutine);
                PlayingRoutine = null;
            }

            // Both caches are cleared so a stale StartGame packet or resend copy from the last
            // match is never read.
            LastSendedRequestDict.Clear();
            ReceivedRequestDict.Clear();

            isPlayingPVP = true;
            isInfoReceived = false;
            MatchedUserInfo = null;
            isStartReceived = false;

            m_BurstedItemInfo.Clear();
            m_MakedItemInfo.Clear();

            m_FeverToggleOn = false;

            // Sixteen shared turns, eight per player, for Occupation; other modes never read it.
            m_TurnLimit = 16;

            // Forces GetMySelf to rebuild the identity, which matters when switching between ghost
            // and live matches.
            MyInfoInstance = null;

            MyPVPData = null;
            OpponentPVPData = null;

            isFinishReceived = false;
            isResultReceived = false;
            winner_participantId = string.Empty;
            isWin = false;

            MySelectedMap = 0;
            OpponentSelectedMap = 0;

            // Stays Disconnected unless Result reaches a verdict.
            MatchResult = PVPResultType.Disconnected;

            isRematchSended = false;
            isRematchReceived = false;
            isRematchRequested = false;
            isRematchAccept = false;
            

            // Jam panels from the previous match are removed from every board so Occupation starts
            // with none.
            if (MatchManager.Instance != null)
            {
                foreach (var board in MatchManager.Instance.m_ListBoard)
                {
                    board.m_IsJamBoard = false;
                    board.m_isEnemyJamBoard = false;
                    board.PanelDestroy(PanelType.Jam);
                    board.PanelDestroy(PanelType.EnemyJam);
                }
            }
        }

        #region Coroutine

        /// <summary>
        /// Drives one match from handshake to finish. Each wait on a peer packet repeats with a
        /// resend request until the packet arrives, so a silent peer holds this coroutine at that
        /// step.
        /// </summary>
        private IEnumerator Playing()
        {
            isPlayingPVP = true;

            if (GameManager.Instance.isCheatModeOn)
            {
                GhostPlayManager.Instance.Develop_StartRecode();
            }

            // Account info goes out before the wait, so both sides send first and neither blocks
            // on the other.
            SendMyAccountInfo();
            yield return StartCoroutine(WaitUntilReceiveComplete(
                () => isInfoReceived, OpCodes.kExChangeAccountInfo));

            // Both data objects need the exchanged AccountInfo, so they are built only after the
            // wait.
            MyPVPData = new PVPData(MyUserInfo);
            OpponentPVPData = new PVPData(MatchedUserInfo);

            // Integer Range excludes the upper bound, giving 0 to 4; it is drawn before the
            // Occupation reseed below.
            MapRandomIndex = UnityEngine.Random.Range(0, 5);
            if(PlayingType == PVPType.Occupation)
            {
                // The seed comes from both participant IDs through a symmetric XOR, so both sides
                // get the same generator sequence from here on.
                DefaultRandomState = UnityEngine.Random.state;
                UnityEngine.Random.InitState(GenerateSeed(MatchedUserInfo.AccountParticipantId));
            }

            if (OnAccountExchanged != null)
                OnAccountExchanged(MatchedUserInfo);
            yield return new WaitForSeconds(0.416f);

            isAllowTouch = false;

            // In Occupation, SendStart draws the color index after the reseed.
            SendStart();
            yield return StartCoroutine(WaitUntilReceiveComplete(
                () => isStartReceived, OpCodes.kStartGame));

            // Read from the cache because HandleStartGame only raises the flag; Receive stores the
            // request right after the handler returns, before this coroutine resumes.
            ProcessStartGame(ReceivedRequestDict[OpCodes.kStartGame]);
            // Stamina is charged only after both sides have agreed to start, so a stalled
            // handshake costs nothing.
            ReduceStemina();

            if (OnPrepareGame != null)
                OnPrepareGame();
            Singleton<SoundManager>.Instance.PlayBGM("pvp_bgm");

            // Both sides compute the same stage from the summed map picks; see GetCurrentStage.
            int stageIdx = GetCurrentStage();
            StageItemManager.Instance.nowplaystage = stageIdx;

            GameManager.Instance.SetGameState(GAMESTATE.PVP);
            GameManager.Instance.GameStart(stageIdx);

            // Colors are mapped only once the stage reaches PrepareGame, since GetAppearColor
            // reads MatchManager's color list.
            yield return new WaitUntil(() => MatchManager.Instance.m_MatchState == MatchState.PrepareGame);
            MyPVPData.SelectedColorType = GetAppearColor(MySelectedColorIndex);
            OpponentPVPData.SelectedColorType = GetAppearColor(OpponentSelectedColorIndex);

            yield return new WaitUntil(() => MatchManager.Instance.m_StepType == StepType.Wait);
            yield return new WaitUntil(() => MatchManager.Instance.m_MatchState == MatchState.Playing);

            // Turn order comes from comparing participant IDs, so the two sides reach opposite
            // answers without another packet.
            if(PlayingType == PVPType.Occupation)
            {
                bool isFirst = GetIsMeFirst(MatchedUserInfo.AccountParticipantId);
                if(isFirst)
                {
                    TurnSetting(true);
                    // Set after TurnSetting, which zeroes the count; the first player's opening
                    // turn then ends after one move, which SendTurnOver also forces at limit 16.
                    m_MoveCount = 1;
                }
                else
                {
                    TurnSetting(false);
                    // The second player swaps own and enemy jam panels on the starting board.
                    ReverseBoard();
                    if (!isMultiPlaying)
                        GhostPlayManager.Instance.OccupationModule.ForcePlay(4.0f);
                }

                if (OnTurnCountChanged != null)
                    OnTurnCountChanged(m_TurnLimit);
            }

            // The 3 seconds announced here match the wait below; touch stays off until it ends.
            if (OnStartGame != null)
                OnStartGame(3f);

            yield return new WaitForSeconds(3f);

            MyPVPData.SetEventAvailable();
            OpponentPVPData.SetEventAvailable();

            isAllowTouch = true;
            // Blocks until the mode's end condition: the 60-second timer, or all shared turns
            // used.
            yield return StartCoroutine(WaitPlaying());

            // The finish packet goes out only once the board is idle, so its totals include the
            // last cascade; Playing is nulled inside the callback so later checks see no match in
            // play.
            StartCoroutine(Finish(() =>
            {
                SendFinishGame(false);
                PlayingRoutine = null;
                ResultRoutine = StartCoroutine(Result());
            }));
        }
        // IEnumerator를 실행으로 여는 이유는 Co루틴을 돌려보니, wait 되는동안 Enter가 되서 블로킹 하지 않아 동시 실행됨.
        private IEnumerator Finish(Action onComplete = null)
        {
            // Both early exits call onComplete synchronously, before this coroutine ever yields.
            if (GameManager.EqualCurrentGameState(GAMESTATE.WorldMap)) //이미 월드맵 상태라면 종료
            {
                if (onComplete != null)
                    onComplete();
                yield break;
            }
            if(!isInfoReceived || !isStartReceived) // 시작도 안되었으면 종료
            {
                if (onComplete != null)
                    onComplete();
                yield break;
            }

            // Otherwise waits until the board is idle or cleared, so no cascade is still changing
            // score, HP or jam when the callback runs.
            yield return new WaitUntil(() => MatchManager.Instance.m_StepType == StepType.Wait || MatchManager.Instance.m_StepType == StepType.Clear);

            if (onComplete != null)
                onComplete();
        }

        /// <summary> 자신의 게임이 종료된 시점부터 상대방의 FinishRequest, Result를 기다림. </summary>
        private IEnumerator Result()
        {
            isAllowTouch = false;

            if (OnWaitingEndGame != null)
                OnWaitingEndGame(true);


            // Up to 5 seconds per round; every round that times out asks the peer to resend its
            // finish packet, and waiting continues until one arrives.
            yield return StartCoroutine(WaitUntilReceiveComplete(
                () => isFinishReceived, OpCodes.kFinishGame, 5.0f)); // 최대 5초 기다림

            // The cache check covers a finish flagged without a packet, as after a lost
            // connection; winner_participantId then stays empty from InitializePlayingData.
            if(ReceivedRequestDict.ContainsKey(OpCodes.kFinishGame))
                ProcessFinishGame(ReceivedRequestDict[OpCodes.kFinishGame]);

            // Each side sends the winner it computed and adopts the peer's verdict, so a win needs
            // the peer to name this player.
            SendResult();
            yield return StartCoroutine(WaitUntilReceiveComplete(() => isResultReceived, OpCodes.kExChangeResult));

            if (OnWaitingEndGame != null)
                OnWaitingEndGame(false);

            isAllowTouch = true;

            // Practice matches change no counters, gold or streak.
            if(isPractice)
            {
                MatchResult = isWin ? PVPResultType.PracticeWin : PVPResultType.PracticeLose;
            }
            else
            {
                if (isWin)
                {
                    MatchResult = PVPResultType.Win;
                    // Example: a win adds 200 gold, one saved win and one streak step; the loss
                    // branch adds 10 gold and resets the streak to 0.
                    GameManager.Instance.m_GameData.WinCount++;
                    SecurityPlayerPrefs.SetInt("WinCount", GameManager.Instance.m_GameData.WinCount);
                    ConsecutiveVictories++;
                    GameManager.Instance.m_GameData.MyGold += 200;
                    SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

                    // Leaderboard 4 is updated only when the streak beats the stored best;
                    // leaderboard 5 always gets the total win count.
                    if (ConsecutiveVictories > GameManager.Instance.m_GameData.MyBestConsecutiveVictories)
                    {
                        GameManager.Instance.GPGS_LeaderBoardUpdate(4, ConsecutiveVictories);
                    }

                    GameManager.Instance.GPGS_LeaderBoardUpdate(5, GameManager.Instance.m_GameData.WinCount);
                }
                else
                {
                    MatchResult = PVPResultType.Lose;
                    ConsecutiveVictories = 0;
                    GameManager.Instance.m_GameData.MyGold += 10;
                    SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
                }
            }
            LOG("Winner : " + (isWin ? "ME" : "Other"));

            // Popup 42 is pushed here and also by Disconnected; QuitAndSearchGame and the rematch
            // path below wait for it to close.
            Popup_Manager.INSTANCE.popup_index = 42;
            Popup_Manager.INSTANCE.Popup_Push();

            // Waits for both rematch messages; without a connection the condition holds at once,
            // so ghost and lost matches skip the handshake.
            yield return new WaitUntil(() => (isRematchReceived && isRematchSended) || !RTMP_Manager.instance.isConnected);

            // A rematch needs the local accept, the peer's accept and a live room; popup 42 must
            // be gone before the matching popup is pushed and StartPlay resets all match state.
            if (isRematchAccept && isRematchRequested && RTMP_Manager.instance.isConnected)
            {
                GhostPlayManager.Instance.ForceRelease();
                Popup_Manager.INSTANCE.Popup_Pop();

                yield return new WaitWhile(() => Popup_Manager.INSTANCE.isPopupAlive(42));

                Popup_Manager.INSTANCE.popup_index = 41; //팫업 매칭 찾기로 변경
                Popup_Manager.INSTANCE.Popup_Push();

                StartPlay();
            }

            // Nulled on every exit; OnConnectionLost checks it to avoid starting a second Result.
            ResultRoutine = null;
        }

        /// <summary>
        /// Called by HeartBeat and by Disconnect. The streak is cleared at once, while teardown and
        /// the popup wait until the board is idle.
        /// </summary>
        private void Disconnected()
        {
            ConsecutiveVictories = 0;

            StartCoroutine(Finish(() =>
            {
                ReleaseMatch();
                MatchResult = PVPResultType.Disconnected;

                Popup_Manager.INSTANCE.popup_index = 42; //팫업 통신 연결 끊김으로 변경
                Popup_Manager.INSTANCE.Popup_Push();
                return;
            }));
        }

        /// <summary>
        /// Ends the match on this side: listeners clean up first, flags return to idle, the three
        /// match coroutines stop and the room is left.
        /// </summary>
        private void ReleaseMatch()
        {
            if (OnReleaseGame != null)
                OnReleaseGame();

            if (!isMultiPlaying && GhostPlayManager.Instance.OccupationModule != null)
                GhostPlayManager.Instance.OccupationModule.ForceRelease();

            isPlayingPVP = false;
            isPractice = false;
            isAllowTouch = true;
            // An Occupation match reseeds the generator for both sides; the state from before the
            // match comes back once it ends.
            if (PlayingType == PVPType.Occupation)
                UnityEngine.Random.state = DefaultRandomState;
            // Reset only after the Occupation check above, which still needs the old type.
            PlayingType = PVPType.NotDefined;

            if (ReceiveRoutine != null)
            {
                StopCoroutine(ReceiveRoutine);
                ReceiveRoutine = null;
            }

            if (HeartBeatRoutine != null)
            {
                StopCoroutine(HeartBeatRoutine);
                HeartBeatRoutine = null;
            }

            if (PlayingRoutine != null)
            {
                StopCoroutine(PlayingRoutine);
                PlayingRoutine = null;
            }

            RTMP_Manager.instance.LeaveRoom();
        }

        /// <summary> 게임 종료 조건이 만족될때까지 기다리는 루틴 </summary>
        private IEnumerator WaitPlaying()
        {
            // CharacterBattle and TimeScore last a fixed 60 seconds, announced to the UI first;
            // they can still end early when SendFinishGame or HandleFinishGame stops Playing.
            switch (PlayingType)
            {
                case PVPType.CharacterBattle:
                case PVPType.TimeScore:
                    if (OnGameTimerStart != null)
                        OnGameTimerStart(60f);
                    yield return new WaitForSeconds(60f);
                    break;
                case PVPType.Occupation:
                    // Occupation ends when the shared turn count reaches zero, decremented by
                    // SendTurnOver and HandleTurnOver.
                    yield return new WaitWhile(() => m_TurnLimit > 0);
                    break;
                default:
                    // An undefined type yields one frame and returns, so the match moves straight
                    // on to finishing.
                    Debug.LogError("PlayType is Not Defined");
                    yield return null;
                    break;
            }
        }

        /// <summary>
        /// Hands the turn to one side. Once no turns remain it returns early, leaving isMyTurn
        /// unchanged. Each call refreshes both jam counts and announces a 20-second turn timer.
        /// </summary>
        private void TurnSetting(bool value)
        {
            if (LeftTurnCount <= 0)
                return;

            isMyTurn = value;
            if (MatchManager.Instance != null)
            {
                MyPVPData.JamCount = MissionManager.Instance.CheckJamBoard(false);
                OpponentPVPData.JamCount = MissionManager.Instance.CheckJamBoard(true);
            }
            else
            {
                MyPVPData.JamCount = 0;
                OpponentPVPData.JamCount = 0;
            }

            if (OnTurnTimerStart != null)
                OnTurnTimerStart(20f);

            if (isMyTurn)
            {
                m_MoveCount = 0;
                // A running timer is replaced, so only one 20-second limit applies to the local
                // turn.
                if (TurnRoutine != null)
                    StopCoroutine(TurnRoutine);

                TurnRoutine = StartCoroutine(TurnPlaying(20f));

                if (OnMyTurn != null)
                    OnMyTurn();
            }
        }

        /// <summary>
        /// After the limit, waits for the board to settle, then ends the turn with force whatever
        /// moves were made.
        /// </summary>
        private IEnumerator TurnPlaying(float time)
        {
            yield return new WaitForSeconds(time);
            yield return new WaitUntil( ()=> MatchManager.Instance.m_StepType == StepType.Wait);
            SendTurnOver(true);
            TurnRoutine = null;
        }

        private void FeverUse()
        {
            switch(PlayingType)
            {
                case PVPType.CharacterBattle:
                    // Heals by the amount in CharacterHeal and empties the fever gauge.
                    CharacterHeal(MyPVPData);
                    MyPVPData.FeverStep = 0;
                    break;
                case PVPType.Occupation:
                    // Off the local turn nothing happens locally, though SendFeverUse still sends
                    // its packet.
                    if (!isMyTurn)
                        return;

                    FeverToggleSet();
                    break;
                default:
                    MyPVPData.FeverStep = 0;
                    break;
            }
        }

        /// <summary>
        /// With isforce false the toggle flips; with true it takes value. Listeners and
        /// MatchManager's touch state follow the new value.
        /// </summary>
        private void FeverToggleSet(bool isforce = false, bool value = false)
        {
            if(!isforce)
            {
                m_FeverToggleOn = !(m_FeverToggleOn);
            }
            else
            {
                m_FeverToggleOn = value;
            }

            if (OnFeverBoomUse != null)
                OnFeverBoomUse(m_FeverToggleOn);
            MatchManager.Instance.SetTouchState(m_FeverToggleOn ? TouchState.FeverUse_Toggle: TouchState.Default);
        }

        private void CharacterHeal(PVPData target)
        {
            // Heals 100 scaled up by the defensive amount, rounded. Example: Amount 0.2 gives
            // round(1.2 × 100) = 120 HP.
            target.NowHP += Mathf.RoundToInt((1+target.EquipCharacter.Defensive.Amount)*100);
        }

        public void SelectFeverBoomTarget(Board target)
        {
            // Only in Occupation on the local turn. The listener gets the target and a callback;
            // when it runs, the gauge empties, the toggle is forced off and the bomb ability is
            // applied to the target.
            if (PlayingType != PVPType.Occupation ||!isMyTurn)
                return;

            if (OnFeverBoomSet != null)
                OnFeverBoomSet(target, () =>
                {
                    MyPVPData.FeverStep = 0;
                    FeverToggleSet(true, false);
                    AbilityManager.Instance.Ability_Bomb(target, target.m_Item, 1, () => { return; }); 
                });
        }

        /// <summary>
        /// Used when the peer's fever fires in TimeScore: waits until the board is idle, then
        /// switches it to shuffling, so no cascade is cut short.
        /// </summary>
        private void WaitAndShuffle()
        {
            StartCoroutine(WaitAndShuffleInternal());
        }
        private IEnumerator WaitAndShuffleInternal()
        {
            yield return new WaitUntil(() => MatchManager.Instance.m_StepType == StepType.Wait);
            MatchManager.Instance.SetStep(StepType.Shuffling);
            yield break;
        }

        #region Handle
        private void HandleExChangeInfo(Request request)
        {
            // A packet without account info is logged and dropped, which leaves Playing waiting
            // and asking for a resend.
            if(!request.HasAccountInfo)
            {
                Debug.LogError("Bad packet : field Missing.");
                return;
            }

            MatchedUserInfo = request.AccountInfo;
            LOG("Matched Account name: " + request.AccountInfo.AccountGoogleName);
            isInfoReceived = true;
        }

        private void HandleStartGame(Request request)
        {
            // Only flags arrival; ProcessStartGame applies the settings later from the cached
            // request.
            LOG("HandleStartGame");
            isStartReceived = true;
        }

        private void ProcessStartGame(Request request)
        {
            LOG("HandleStartGame.OpponentData  : "+OpponentPVPData);

            // The agreed stage count is the smaller of the peer's value and 5, at least 1, so the
            // modulo in GetCurrentStage never divides by zero. Example: peer sends 3 → 3; 0 → 1; 5
            // → 5.
            int receivedMaxStageCount = request.StartGameInfo.MaxStageCount;
            if (receivedMaxStageCount != 5)
            {
                MaximumStageCount = Mathf.Min(receivedMaxStageCount, 5);
                if (MaximumStageCount <= 0)
                    MaximumStageCount = 1;
                JewelLogger.LOG<PVP_Manager>("MaximumStage is Changed.");
            }
            else
            {
                MaximumStageCount = 5;
            }
            OpponentSelectedColorIndex = request.StartGameInfo.SelectedItemColor;
            JewelLogger.LOG<PVP_Manager>("Opponent Color  is Changed. color is {0}", OpponentPVPData.SelectedColorType);
            OpponentSelectedMap = request.StartGameInfo.SelectedStageIndex;
        }

        private void HandleScoreUpdate(Request request)
        {
            LOG("HandleScoreUpdate");
        }

        private void HandleComboUpdate(Request request)
        {
            LOG("HandleComboUpdate");
            // The peer's combo is applied with the same filtered item count the peer used, so both
            // sides change HP or score by equal amounts.
            if(!request.HasItemMatchInfo)
            {
                Debug.LogError("Bad packet : field Missing.");
                return;
            }

            PlayingEventLogic(false, request.ItemMatchInfo.MatchedItemListList.Count, request);
        }

        private void HandleFeverUse(Request request)
        {
            // Peer fever: TimeScore shuffles the local board, CharacterBattle heals the opponent's
            // copy as the sender healed itself, and Occupation does nothing on receipt.
            switch (PlayingType)
            {
                case PVPType.TimeScore:
                    WaitAndShuffle();
                    break;
                case PVPType.CharacterBattle:
                    CharacterHeal(OpponentPVPData);
                    break;
                case PVPType.Occupation:
                    break;
            }
        }

        private void HandleHPUpdate(Request request)
        {
        }

        private void HandleTurnOver(Request request)
        {
            // Copies the peer's board after its turn, then gives the turn to this side.
            Packet.BoardInfo receivedBoardInfo = request.BoardInfo;

            LOG("Turn : oppo Jam : " + MissionManager.Instance.CheckJamBoard(true));
            LOG("Turn : My Jam : " + MissionManager.Instance.CheckJamBoard(false));

            var beforeList = MatchManager.Instance.GetPanelBoards<EnemyJamPanel>();
            var tempList = new List<Board>();

            // The peer's own jam total as the peer counted it.
            OpponentPVPData.JamCount = receivedBoardInfo.TotalJamCount;

            // Every non-empty cell the peer listed receives its item. A cell that already holds
            // the matching jam (type 1 against enemy jam here, type 2 against own jam) keeps it;
            // otherwise both flags and panels are cleared and the jam is recreated.
            foreach (var item in receivedBoardInfo.BoardItemListList)
            {
                var board = MatchManager.Instance.GetBoard(item.PositionX, item.PositionY);

                board.m_Item.SetVisible(false);
                board.GenItem((ItemType)item.ItemType, (ColorType)item.ColorType, 0, false, false, false);

                if (item.JamType == 1 && board.m_isEnemyJamBoard)
                    continue;
                else if (item.JamType == 2 && board.m_IsJamBoard)
                    continue;

                board.m_IsJamBoard = false;
                board.m_isEnemyJamBoard = false;
                board.PanelDestroy(PanelType.Jam);
                board.PanelDestroy(PanelType.EnemyJam);

                switch (item.JamType)
                {
                    case 1:
                        board.JamPanelCreate(0, true, false);
                        tempList.Add(board);
                        break;
                    case 2:
                        board.JamPanelCreate(0, false, false);
                        break;
                    default:
                        break;
                }
            }

            // Cells that newly received type-1 jam this turn are highlighted one after another
            // 0.05 s apart: the first at 0 s, the third at 0.1 s.
            int index = 0;
            foreach (var item in tempList.Except(beforeList).ToList())
            {
                item.PointJamPanel(0.05f * index++);
            }

            index = 0;
            // Cells the peer reports as increased jam get the same staggered highlight.
            foreach (var item in receivedBoardInfo.IncreaseJamItemListList)
            {
                var board = MatchManager.Instance.GetBoard(item.PositionX, item.PositionY);
                board.PointJamPanel(0.05f * index++);                
            }
            Singleton<SoundManager>.Instance.PlayEffect("plus");

            // Order matters: TurnSetting runs while turns remain and recounts MyPVPData.JamCount,
            // which the check below reads, and the shared count drops afterwards. Example: at
            // limit 1 the turn is still handed over, then the count hits 0 and WaitPlaying ends.
            TurnSetting(true);

            // No own jam left after the peer's turn ends the match early from this side, which the
            // peer reads as its own win.
            if (MyPVPData.JamCount == 0)
            {
                LOG("EarlyEnd : OpponentPVPData.JamCount<{0}>", MyPVPData.JamCount);
                SendFinishGame(true);
            }

            m_TurnLimit--;

            if(OnTurnCountChanged != null)
                OnTurnCountChanged(m_TurnLimit);
        }

        private void HandleFinishGame(Request request)
        {
            LOG("HandleFinishGame Com.");
            // An early stop from the peer ends play here too: once the board is idle this side
            // sends its own normal finish and starts Result. The flag below is set in every case,
            // satisfying Result's wait.
            if (PlayingRoutine != null && request.FinishGameInfo.EarlyStop)
            {
                StopCoroutine(PlayingRoutine);
                PlayingRoutine = null;

                StartCoroutine(Finish(() =>
                {
                    SendFinishGame(false);
                    ResultRoutine = StartCoroutine(Result());
                }));
            }

            isFinishReceived = true;
        }

        private void ProcessFinishGame(Request request)
        {
            //모든 처리 완료후, Result로 진행
            winner_participantId = string.Empty;

            OpponentPVPData.Score = request.FinishGameInfo.TotalScore;
            OpponentPVPData.NowHP = request.FinishGameInfo.TotalHp;
            OpponentPVPData.JamCount = request.FinishGameInfo.TotalGemCount;

            if (CheckWin(request.FinishGameInfo) || request.FinishGameInfo.EarlyStop) //이긴 경우
            {
                winner_participantId = GetMySelf().ParticipantId;
            }
            else
            {
                winner_participantId = MatchedUserInfo.AccountParticipantId;
            }
        }

        private void HandleExChangeResult(Request request)
        {
            // The peer's report decides: this side wins only if the peer names this participant
            // ID. A missing winner is reported back without asking for a resend.
            if (!request.ResultInfo.HasWinnerParticipantId)
            {
                SendError(ErrorCodes.kFieldMissing);
            }
            LOG("RTMP_Manager.instance.MySelf<{0}>.participantID = <{1}>", GetMySelf(), GetMySelf().ParticipantId);
            LOG("RTMP_Manager.instance.request.ResultInfo.WinnerParticipantId.participantID = <{0}>", request.ResultInfo.WinnerParticipantId);

            isWin = request.ResultInfo.WinnerParticipantId.Equals(GetMySelf().ParticipantId);
            LOG("isWin = <{0}>", isWin);
            isResultReceived = true;
        }

        private void HandleRematchingInfo(Request request)
        {
            // The peer's answer is passed to listeners and marked received for Result's wait.
            isRematchRequested = request.RematchingInfo.AcceptRematching;
            if (OnReMatchReceived != null)
                OnReMatchReceived(isRematchRequested);
            isRematchReceived = true;
        }

        private void HandleHasError(Request request)
        {
            // Answers a resend request by sending the last stored builder for each listed opcode;
            // opcodes never sent are only logged. Passing false keeps the stored copy from being
            // replaced.
            if(request.ErrorInfo.UseReRequest)
            {
                for (int i = 0; i < request.ErrorInfo.ReRequestCodeCount; i++)
                {
                    OpCodes errorCode = request.ErrorInfo.ReRequestCodeList[i];
                    if(LastSendedRequestDict.ContainsKey(errorCode))
                    {
                        //기존의 Code로 Request 보냄
                        SendMessage(errorCode, LastSendedRequestDict[errorCode], false);
                    }
                    LOG("ERROR HANDLE : "+ errorCode);
                }
            }
        }

        private void HandleHeartBeat(Request request)
        {
            // Each heartbeat from the peer adds one unit of credit for HeartBeat to spend.
            HeartBeatCount++;
        }
        #endregion
        #region Send
        private void SendMessage(OpCodes kCode, Request.Builder request_b, bool use_write = true)
        {
            // Stamps the opcode and, unless resending, stores the builder so HandleHasError can
            // send it again. A live match sends the serialized bytes with reliability from
            // isUsingReliable; otherwise GhostPlayManager only records the message, and only while
            // a match runs.
            request_b.SetOperatorCode(kCode);

            if (use_write)
            {
                LastSendedRequestDict[kCode] = request_b;
            }

            if (isMultiPlaying)
            {
                RTMP_Manager.instance.SendMessage(request_b.Build().ToByteArray(), null, isUsingReliable(kCode));
                // In cheat mode live messages are recorded too, since Playing starts a recording
                // then.
                if (GameManager.Instance.isCheatModeOn)
                    GhostPlayManager.Instance.RecodeMessage(request_b.Build());
            }
            else
            {
                if (isPlayingPVP)
                {
                    GhostPlayManager.Instance.RecodeMessage(request_b.Build());
                }
            }
        }
        #endregion //Send

        #endregion //ConnectionManager
        #region Update Coroutine
        /// <summary> 수신이 되었을때, 해당 내용을 Dict로 분배해주는 코루틴 </summary>
        private IEnumerator Receive()
        {
            // Runs while the match is active; normally at most one message is handled per frame.
            while (isPlayingPVP)
            {
                if (isMessageExist)
                {
                    Request receivedRequest = GetReceivedRequest();
                    if (!receivedRequest.HasOperatorCode)
                    {
                        LOG("Request has NOT operatorCode");
                        // A packet without an opcode goes to the error handler; continue skips the
                        // frame wait, so the next queued packet is read in the same frame.
                        RequestHandleDict[OpCodes.kHasError](receivedRequest);
                        continue;
                    }
                    if (RequestHandleDict.ContainsKey(receivedRequest.OperatorCode))
                    {
                        // The handler runs before caching, so during the handler the cache still
                        // holds the previous packet with that opcode.
                        RequestHandleDict[receivedRequest.OperatorCode](receivedRequest);
                    }
                    // Unhandled opcodes are cached too; this cache is what Playing and Result
                    // read.
                    ReceivedRequestDict[receivedRequest.OperatorCode] = receivedRequest;
                }

                yield return null;
            }
            // Nulled on exit so StartPlay can start it again.
            ReceiveRoutine = null;
        }

        /// <summary> 게임이 진행되는 도중 특정 시간마다 HeartBeat를 통해 연결이 진행되고 있는지 파악 </summary>
        private IEnumerator HeartBeat()
        {
            // Runs only for live matches. Example: with credit 5 and no heartbeats arriving, five
            // one-second intervals bring it to 0 and Disconnected is called; every heartbeat
            // received adds one more second.
            var waitForTime = new WaitForSeconds(HeartBeatInterval);

            HeartBeatCount = HeartBeatCheckCount;

            while (isPlayingPVP)
            {
                // A fresh empty request each round; SendMessage stamps the opcode and stores it as
                // the last heartbeat sent.
                Request.Builder request_b = Request.CreateBuilder();
                SendMessage(OpCodes.kHeartBeat, request_b);
                yield return waitForTime;
                HeartBeatCount--;
                if (HeartBeatCount <= 0)
                {
                    LOG("HeartBeat DisConnect Detected");
                    //연결 끊어짐 처리
                    Disconnected();
                    break;
                }
            }

            HeartBeatRoutine = null;
        }

        /// <summary> 특정 Request Code를 받을이 될때까지 지연함 </summary>
        private IEnumerator WaitUntilReceiveComplete(Func<bool> condition, OpCodes kCode, float time = DefaultReceiveTimeOut)
        {
            // Repeats timed waits until the condition holds; every timed-out round sends
            // kNotReached naming kCode, so the peer resends its stored copy. Example with the
            // default 2 s: a reply 5 s late costs two resend requests. Rounds are not limited.
            bool isComplete = false;
            while(!isComplete)
            {
                yield return StartCoroutine(
                    WaitForEitherTimeOrCondition(condition, time, (received) =>
                {
                    isComplete = received;
                    if(!received)
                    {
                        SendError(ErrorCodes.kNotReached, kCode);
                    }
                    return;
                }));
            }
        }

        /// <summary> 둘 중 하나의 조건이 만족될 때까지 기다림 </summary>
        private IEnumerator WaitForEitherTimeOrCondition(Func<bool> condition, float time, Action<bool> onComplete)
        {
            // Runs a timer beside the condition and ends on whichever comes first. The condition
            // is read again after the wait, so turning true in the same frame as the timeout still
            // counts as received; the timer is stopped either way.
            bool? isReceived = null;
            bool time_out = false;
            var routine = StartCoroutine(WaitTime(time, () => {
                time_out = true;
            }));

            yield return new WaitUntil(() => condition() || time_out);
            isReceived = condition();

            StopCoroutine(routine);

            onComplete(isReceived.Value);
        }

        private IEnumerator WaitTime(float time, Action onComplete)
        {
            yield return new WaitForSeconds(time);
            onComplete();
        }
        #endregion //Request Corutine
        #endregion //private methods

        #region Synchronized Methods
        /// <summary> 현재 진행중인 Stage를 도출함 </summary>
        private int GetCurrentStage()
        {
            // Both sides add the same two map picks, so they agree on the stage. The mode picks a
            // block of 1000: CharacterBattle 20000, TimeScore 21000, Occupation 22000. Example:
            // Occupation, picks 3 and 4, five stages: (3 + 4) % 5 = 2 → 22002.
            int stageIndex = (OpponentSelectedMap + MySelectedMap) % MaximumStageCount;

            int typeCode = (((int)PlayingType -1)*1000);

            int returnStage = 20000 + typeCode + stageIndex;
            return returnStage;
        }

        /// <summary> 두 유저의 PartCipantID를 XOR하여 시드값 도출</summary>
        private int GenerateSeed(string participantID)
        {
            // Trims both IDs to the shorter length and XORs them char by char; XOR gives the same
            // string whichever ID comes first, so both players seed identically. The first four
            // UTF-8 bytes become the seed, so the XOR string must encode to at least four bytes or
            // BitConverter throws.
            int commons = Mathf.Min(participantID.Length, GetMySelf().ParticipantId.Length);

            string matchedID = participantID.Substring(0, commons);
            string myID = GetMySelf().ParticipantId.Substring(0, commons);

            string result = StringXOR(matchedID, myID);

            int resultSeed = BitConverter.ToInt32(System.Text.Encoding.UTF8.GetBytes(result), 0);

            LOG("Generated Seed : "+ resultSeed);

            return resultSeed;
        }

        /// <summary> 두 유저의 PartCipantID를 비교하여 판별함 </summary>
        /// <param name="participantID"> 상대방의 ID </param>
        /// <returns> 내가 먼저인지? </returns>
        private bool GetIsMeFirst(string participantID)
        {
            // Compares the trimmed IDs with string.CompareTo; true when the peer's sorts after
            // this side's. The peer runs the same test with the IDs swapped and gets the opposite
            // answer; equal prefixes make both answers false.
            int commons = Mathf.Min(participantID.Length, GetMySelf().ParticipantId.Length);

            string matchedID = participantID.Substring(0, commons);
            string myID = GetMySelf().ParticipantId.Substring(0, commons);


            return matchedID.CompareTo(myID) > 0 ? true : false;
        }

        private int ApplyOffensive(PVPData user, int burstedCount, int comboCount)
        {
            // Example: 6 bursts, offensive 0.5, combo 2 gives round(2 × 1.5 × 2) = 6.
            return Mathf.RoundToInt(((float)burstedCount/3) * (1 + user.EquipCharacter.Offensive.Amount) * comboCount);
        }
        private int ApplyDefensive(PVPData User, int score)
        {
            // Example: score 100 with defensive 0.2 gives round(100 × 0.8) = 80.
            return Mathf.RoundToInt(score * (1 - User.EquipCharacter.Defensive.Amount));
        }

        private Request.Builder GetConnectionLostFinishInfo()
        {
            return null;
        }

        private Request.Builder GetConnectionLostWinInfo()
        {
            // A result naming this player the winner, fed locally to HandleExChangeResult when the
            // connection drops.
            ResultInfo.Builder resultInfo_b = ResultInfo.CreateBuilder();
            resultInfo_b.SetWinnerParticipantId(GetMySelf().ParticipantId);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetResultInfo(resultInfo_b.Build());

            return request_b;
        }

        /// <summary> 받은 Opponent데이터와 비교하여, 유저가 이겼는지 판정함 </summary>
        private bool CheckWin(FinishGameInfo opponent)
        {
            // A tie counts as this side's win: each side then names itself the winner, so neither
            // is told it won.
            switch (PlayingType)
            {
                // Each mode compares one total, and this side wins when its value is at least the
                // peer's: HP, score, or own jam count.
                case PVPType.CharacterBattle:
                    return opponent.TotalHp <= MyPVPData.NowHP;
                case PVPType.TimeScore:
                    return opponent.TotalScore <= MyPVPData.Score;
                case PVPType.Occupation:
                    return opponent.TotalGemCount <= MyPVPData.JamCount;
                default:
                    Debug.LogError("PlayingType is out of index");
                    break;
            }
            return false;
        }

        /// <summary> 매칭이 이뤄지고 난 이후, 1:1로 신뢰성있는 전송을 해야하는지? </summary>
        private bool isUsingReliable(OpCodes kCode)
        {
            // Only score updates may go unreliable; every other opcode, heartbeats and resend
            // requests included, is sent reliably.
            switch (kCode)
            {
                case OpCodes.kScoreUpdate:
                    return false;
            }
            return true;
        }
        private string StringXOR(string str1, string str2)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The result has the shorter string's length; each char is the XOR of the two codes,
            // e.g. 0x41 and 0x43 give 0x02.
            for (int i = 0; i < str1.Length && i < str2.Length; i++) {
                sb.Append((char)(str1[i] ^ str2[i]));
            }
            return sb.ToString();
        }

        public void ReverseBoard(bool withPlayerSwap = false)
        {
            // Swaps every board's jam between the two sides: own jam is cleared and recreated with
            // the other flag, enemy jam likewise.
            foreach (var item in MatchManager.Instance.m_ListBoard)
            {
                if (item.m_IsJamBoard)
                {
                    item.m_IsJamBoard = false;
                    item.JamPanelCreate(0, true, true);
                }
                else if (item.m_isEnemyJamBoard)
                {
                    item.JamPanelCreate(0, false, true);
                }
            }
        }

        private ColorType GetAppearColor(int index)
        {
            // Wraps the index into the stage's color list. Example: index 6 with five colors gives
            // 1.
            int colorIndex = index % MatchManager.Instance.m_AppearColor.Count;

            return MatchManager.Instance.m_AppearColor[colorIndex];
        }
        #region 이벤트 전달 메서드

        /// <summary> 보석 샤워 제작 이벤트 전달 </summary>
        public void SendItemMaked(Board board)
        {
            // Records the item about to be made at this cell, using m_NextItemType, for the next
            // SendComboEnd.
            ItemInfo.Builder itemInfo_b = ItemInfo.CreateBuilder();

            itemInfo_b.SetColorType((int)board.m_Item.m_Color);
            itemInfo_b.SetItemType((int)board.m_NextItemType);
            itemInfo_b.SetPositionX(board.X);
            itemInfo_b.SetPositionY(board.Y);

            m_MakedItemInfo.Add(itemInfo_b);
            LOG("Maked : "+board.m_NextItemType);
        }

        /// <summary> 보석 샤워 제거되는순간, 이벤트 전달 </summary>
        public void SendItemBurst(Board board, int score)
        {
            // Cells holding a combined item are not reported.
            if (board.m_Item.m_CombineType != ItemType.None)
            {
                LOG(string.Format("B[{0},{1}]Not NoneType : {2}",board.X,board.Y, board.m_Item.m_CombineType));
                return;
            }
            ItemInfo.Builder itemInfo_b = ItemInfo.CreateBuilder();

            itemInfo_b.SetColorType((int)board.m_Item.m_Color);
            itemInfo_b.SetItemType((int)board.m_Item.m_ItemType);
            itemInfo_b.SetPositionX(board.X);
            itemInfo_b.SetPositionY(board.Y);
            itemInfo_b.SetScore(score);

            // A cell that bursts twice in one combo keeps only the latest entry, and OnItemBurst
            // fires only for its first burst.
            int removed = m_BurstedItemInfo.RemoveAll((builder) => { return builder.PositionX == board.X && builder.PositionY == board.Y; });
            m_BurstedItemInfo.Add(itemInfo_b);
            if (OnItemBurst != null && removed == 0)
                OnItemBurst(board.m_Item);
        }

        /// <summary> 캐릭터 배틀에서 상대의 선택 색상이 아닌 아이템인지? </summary>
        private bool isIncorrectItem(ItemInfo.Builder target)
        {
            // Only CharacterBattle filters: items not of the color the peer chose are dropped from
            // the combo report.
            if (PlayingType == PVPType.CharacterBattle && target.ColorType != (int)OpponentPVPData.SelectedColorType)
                return true;
            return false;
        }

        /// <summary> 보석 샤워가 다 끝난 시점에 이벤트 최종 전달 </summary>
        public void SendComboEnd(int combo, bool isLastCombo = false)
        {
            // A combo with no bursts sends nothing, and any made items stay queued for the next
            // combo.
            if (m_BurstedItemInfo.Count <= 0)
                return;

            ItemMatchInfo.Builder matchedItemInfo_b = ItemMatchInfo.CreateBuilder();

            int burstscore = 0;
            for(int i = 0, iMax = m_BurstedItemInfo.Count; i < iMax; i++)
            {
                if (isIncorrectItem(m_BurstedItemInfo[i]))
                    continue;
                matchedItemInfo_b.AddMatchedItemList(m_BurstedItemInfo[i]);
                // Combo 0 keeps full score and any combo of 1 or more cuts each item by 10%: Score
                // 50 at combo 3 gives round(50 × 0.9) = 45.
                burstscore += Mathf.RoundToInt(m_BurstedItemInfo[i].Score * (1f - Mathf.Min(combo * 0.1f, 0.1f)));
            }

            for(int i = 0, iMax=m_MakedItemInfo.Count; i < iMax; i++)
            {
                if (isIncorrectItem(m_MakedItemInfo[i]))
                    continue;
                matchedItemInfo_b.AddMakedItemList(m_MakedItemInfo[i]);
            }

            m_BurstedItemInfo.Clear();
            m_MakedItemInfo.Clear();

            matchedItemInfo_b.SetBurstScore(burstscore);
            matchedItemInfo_b.SetComboCount(combo);
            matchedItemInfo_b.SetIsLastCombo(isLastCombo);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetItemMatchInfo(matchedItemInfo_b.Build());

            LOG("SendComboEnd Called , isLastCombo is {0}", isLastCombo);

            // Applied locally with the filtered count before sending; the peer applies the same
            // count in HandleComboUpdate.
            PlayingEventLogic(true, matchedItemInfo_b.MatchedItemListList.Count, request_b.Build());

            SendMessage(OpCodes.kComboUpdate, request_b);
        }

        /// <summary> 피버 사용 이벤트 전달 </summary>
        public void SendFeverUse()
        {
            Request.Builder request_b = Request.CreateBuilder();

            // The local effect comes first, then an empty kFeverUse packet goes out in every mode;
            // HandleFeverUse on the peer decides what it means there.
            FeverUse();

            SendMessage(OpCodes.kFeverUse, request_b);
        }
        #endregion //이벤트 전달 메서드

        #region SendMethod
        public void SendMyAccountInfo()
        {
            // Builds and keeps this side's AccountInfo, which Playing turns into MyPVPData; losses
            // are taken as plays minus wins.
            AccountInfo.Builder account_b = AccountInfo.CreateBuilder();
            account_b.SetAccountVersion(Application.version);
            account_b.SetAccountGoogleName(GetMySelf().DisplayName);
            account_b.SetAccountParticipantId(GetMySelf().ParticipantId);

            account_b.SetTotalPlayCount(GameManager.Instance.m_GameData.PVPPlayCount);
            account_b.SetTotalWinCount(GameManager.Instance.m_GameData.WinCount);
            account_b.SetTotalLoseCount(GameManager.Instance.m_GameData.PVPPlayCount - GameManager.Instance.m_GameData.WinCount);

            // The equipped character travels with the account, giving the peer's PVPData the stats
            // it calculates with.
            CharacterData equipCharacterData = Singleton<TableDataManager>.Instance.m_characters[GameManager.Instance.m_GameData.EquipCharacterIndex];
            Character equipUserCharacter = Character.ConverToCharacter(equipCharacterData);
            account_b.SetEquipCharacterInfo(equipUserCharacter.ToCharacterInfo());
            
            MyUserInfo = account_b.Build();

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetAccountInfo(MyUserInfo);

            SendMessage(OpCodes.kExChangeAccountInfo, request_b);

            LOG("SendMyAccountInfo");
        }

        public void SendStart()
        {
            // The map pick was drawn in Playing before any reseed; the color index is 1 to 6
            // because integer Range excludes 7. Every client offers 5 as its stage count.
            MySelectedMap = MapRandomIndex;
            MySelectedColorIndex = UnityEngine.Random.Range(1, 7);
            StartGameInfo.Builder startGameInfo_b = StartGameInfo.CreateBuilder();
            startGameInfo_b.SetMaxStageCount(5);
            startGameInfo_b.SetSelectedStageIndex(MySelectedMap);
            startGameInfo_b.SetSelectedItemColor(MySelectedColorIndex);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetStartGameInfo(startGameInfo_b.Build());
            SendMessage(OpCodes.kStartGame, request_b);
        }

        /// <summary> occupation의 턴이 다 되었을때 전달 </summary>
        public void SendTurnOver(bool forceOver = false)
        {
            // Listeners hear of every call, in any mode, before the checks. In Occupation on the
            // local turn each move counts one; two moves end the turn, and on the first (16) and
            // last (1) shared turn one move is enough. forceOver skips counting and ends the turn.
            if (OnTurnEnded != null)
                OnTurnEnded();

            if (PlayingType != PVPType.Occupation)
                return;
            if (!isMyTurn)
                return;
            if (!forceOver)
            {
                m_MoveCount++;
                if (m_TurnLimit == 1 || m_TurnLimit == 16)
                    forceOver = true;
            }

            // Recounted before packing so the peer receives this side's current jam total.
            MyPVPData.JamCount = MissionManager.Instance.CheckJamBoard(false);
            LOG("TurnCount : " + m_MoveCount);
            if (m_MoveCount >= 2 || forceOver)
            {
                if (TurnRoutine != null)
                {
                    StopCoroutine(TurnRoutine);
                    TurnRoutine = null;
                }

                Packet.BoardInfo.Builder boardInfo_b = Packet.BoardInfo.CreateBuilder();
                boardInfo_b.SetTotalJamCount(MyPVPData.JamCount);
                boardInfo_b.SetTurnUseCount(1);

                // Empty cells and cells without an item are left out; jam type is 1 for own jam, 2
                // for enemy jam, 0 for none.
                foreach (var board in MatchManager.Instance.m_ListBoard)
                {
                    if (board.GetPanel(PanelType.Default_Empty) != null)
                        continue;
                    ItemInfo.Builder itemInfo_b = ItemInfo.CreateBuilder();
                    
                    itemInfo_b.SetPositionX(board.X);
                    itemInfo_b.SetPositionY(board.Y);
                    if (board.m_Item == null)
                        continue;
                    itemInfo_b.SetColorType((int)board.m_Item.m_Color);
                    itemInfo_b.SetItemType((int)board.m_Item.m_ItemType);
                    itemInfo_b.SetJamType(board.m_IsJamBoard ? 1: (board.m_isEnemyJamBoard ? 2 : 0));
                    boardInfo_b.AddBoardItemList(itemInfo_b.Build());
                }

                Request.Builder request_b = Request.CreateBuilder();
                request_b.SetBoardInfo(boardInfo_b.Build());

                // The turn passes and the count drops before the packet goes out; the peer
                // decrements again on receipt, so both counts stay equal.
                TurnSetting(false);
                m_TurnLimit--;

                if (OnTurnCountChanged != null)
                    OnTurnCountChanged(m_TurnLimit);

                SendMessage(OpCodes.kTurnOver, request_b);

                Singleton<SoundManager>.Instance.PlayEffect("plus");
            }
        }

        public void SendFinishGame(bool isEarlyFinish)
        {
            // An early finish stops play here and starts Result once the board settles; the packet
            // itself goes out at once.
            if(PlayingRoutine != null && isEarlyFinish)
            {
                StopCoroutine(PlayingRoutine);
                PlayingRoutine = null;
                StartCoroutine(Finish(() =>
                {
                    ResultRoutine = StartCoroutine(Result());
                }));
            }

            // All three totals are sent in every mode; CheckWin on the peer reads the one its mode
            // needs.
            FinishGameInfo.Builder finishGameInfo_b = FinishGameInfo.CreateBuilder();
            finishGameInfo_b.SetEarlyStop(isEarlyFinish);
            finishGameInfo_b.SetTotalScore(MyPVPData.Score);

            finishGameInfo_b.SetTotalHp(MyPVPData.NowHP);
            finishGameInfo_b.SetTotalGemCount(MyPVPData.JamCount);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetFinishGameInfo(finishGameInfo_b.Build());
            
            SendMessage(OpCodes.kFinishGame, request_b);
        }

        public void SendResult()
        {
            ResultInfo.Builder resultInfo_b = ResultInfo.CreateBuilder();
            // Empty if ProcessFinishGame never ran, which names no one.
            resultInfo_b.SetWinnerParticipantId(winner_participantId);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetResultInfo(resultInfo_b.Build());
            
            SendMessage(OpCodes.kExChangeResult, request_b);
        }

        public void SendRematchingInfo(bool accept)
        {
            // Records the local answer for Result and marks it sent.
            isRematchAccept = accept;
            RematchingInfo.Builder rematchingInfo_b = RematchingInfo.CreateBuilder();
            rematchingInfo_b.SetAcceptRematching(accept);

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetRematchingInfo(rematchingInfo_b.Build());

            SendMessage(OpCodes.kReMatching, request_b);
            isRematchSended = true;
        }

        public void SendError(ErrorCodes error, params OpCodes[] reRequestCode)
        {
            // With opcodes given, asks the peer to resend its last copy of each; without, only the
            // error code goes out. Reason only feeds the log line.
            string Reason = string.Empty;

            var errorInfo_b = ErrorInfo.CreateBuilder();
            errorInfo_b.SetErrorCode(error);
            if(reRequestCode.Length > 0)
            {
                errorInfo_b.SetUseReRequest(true);
                for(int i = 0; i< reRequestCode.Length; i++)
                {
                    errorInfo_b.AddReRequestCode(reRequestCode[i]);
                    Reason += reRequestCode[i] + " ";
                }
            }

            var request_b = Request.CreateBuilder();
            request_b.SetErrorInfo(errorInfo_b.Build());

            SendMessage(OpCodes.kHasError, request_b);

            LOG(string.Format("Send Error<{0}> : {1}",error,Reason));
        }
        #endregion //SendMethod
        private void PlayingEventLogic(bool isSend, int burstCount, Request request)
        {
            // isSend true means this side's combo: in CharacterBattle the peer loses this side's
            // offense after the peer's defense, in TimeScore this side's score rises. false
            // mirrors it for the peer's combo. Occupation changes nothing here.
            int combo = request.ItemMatchInfo.ComboCount;

            if (isSend)
            {
                switch (PlayingType)
                {
                    case PVPType.CharacterBattle: //HP
                        //나의 콤보와 방해 블럭에 의한 공격력 감소 수치 만큼 감소
                        var currentOffensive = MyPVPData.EquipCharacter.GetAppliedOffensive(burstCount, combo);

                        OpponentPVPData.NowHP -= Mathf.RoundToInt(OpponentPVPData.EquipCharacter.GetAppliedDefensive(currentOffensive));
                        
                        MyPVPData.InvokeEvent(PVPData.NoticeType.Attack, Mathf.RoundToInt(OpponentPVPData.EquipCharacter.GetAppliedDefensive(currentOffensive)));
                        break;
                    case PVPType.TimeScore: //Score
                        int result = Mathf.RoundToInt(MyPVPData.EquipCharacter.GetAppliedOffensive(burstCount, combo));
                        
                        MyPVPData.Score += result;
                        break;
                }
            }
            else
            {
                switch (PlayingType)
                {
                    case PVPType.CharacterBattle:
                        //유저의 콤보와 방해 블럭에 의한 공격력 감소 수치 만큼 감소
                        var currentOffensive = OpponentPVPData.EquipCharacter.GetAppliedOffensive(burstCount, combo);
                        MyPVPData.NowHP -= Mathf.RoundToInt(MyPVPData.EquipCharacter.GetAppliedDefensive(currentOffensive));

                        OpponentPVPData.InvokeEvent(PVPData.NoticeType.Attack, Mathf.RoundToInt(MyPVPData.EquipCharacter.GetAppliedDefensive(currentOffensive)));
                        // HP at or below zero ends the match early from this side, which the peer
                        // takes as its win.
                        if(MyPVPData.NowHP <= 0)
                        {
                            LOG("SendFinish");
                            SendFinishGame(true);
                        }
                            
                        break;
                    case PVPType.TimeScore:
                        var score = OpponentPVPData.EquipCharacter.GetAppliedOffensive(burstCount, combo);
                        OpponentPVPData.Score += Mathf.RoundToInt(score);
                        break;
                }
            }
            LOG("WBC : Update DATA, {0} END", PlayingType);
        }

        private void ReduceStemina()
        {
            // Charges one stamina per real match and counts the match as played; practice charges
            // nothing.
            if (isPractice)
                return;
            GameManager.Instance.m_GameData.PVPStemina--;
            SecurityPlayerPrefs.SetInt("PVPStemina", GameManager.Instance.m_GameData.PVPStemina);

            // Below 5, a refill time 300 seconds from now is stored and the timer switched on.
            // Example: going from 5 to 4 starts it.
            if (GameManager.Instance.m_GameData.PVPStemina < 5) //초과시 타이머 사용함.
            {
                long calculatedRemainTick = DateTime.Now.AddSeconds(300).Ticks;
                Singleton<TimeManager>.Instance.m_steminaRemainTime = calculatedRemainTick;
                Singleton<TimeManager>.Instance.steminaTimeCheck = true;
            }

            if(WorldMapUI.instance != null)
            {
                WorldMapUI.instance.MyStemina.text = GameManager.Instance.m_GameData.PVPStemina.ToString("N0");
            }
            GameManager.Instance.m_GameData.PVPPlayCount++;
            SecurityPlayerPrefs.SetInt("PVPPlayCount", GameManager.Instance.m_GameData.PVPPlayCount);
        }
        #endregion //synchronized

        #region Stemina and Reward
        public void CheckStemina(PVPType matchType, Action onAllowed)
        {
            // With stamina left the match is allowed at once. Otherwise one popup offers a refill
            // to 5: by reward ad if one is ready and the ad cooldown is off, else for 500 gold.
            // onAllowed runs only after the refill.
            if (GameManager.Instance.m_GameData.PVPStemina <= 0)
            {
                if (ADManager.Instance.isADReady(ADManager.ADType.Reward) && !Singleton<TimeManager>.Instance.adsSteminaCheck)
                {
                    GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "SteminaRefill_AD_Shown", 1);

                    Popup_Manager.INSTANCE.popup_index = (int)Popup_list.OneButton2; //팫업으로 변경
                    OneButtonPopup.TitleIndex = 322;
                    OneButtonPopup.NoticeIndex = 324;
                    OneButtonPopup.Count = 5;
                    OneButtonPopup.ImageName = "pvp_ticket";

                    OneButtonPopup.OKButtonAction = () =>
                    {
                        ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Stemina", (isSuccess, msg) =>
                        {
                            GameManager.Instance.m_GameData.PVPStemina = 5;
                            SecurityPlayerPrefs.SetInt("PVPStemina", GameManager.Instance.m_GameData.PVPStemina);
                            WorldMapUI.instance.SteminaReFresh();
                            
                            Singleton<TimeManager>.Instance.steminaTimeCheck = false;
                            Singleton<TimeManager>.Instance.adsSteminaCheck = true;
                            // The ad route starts a 900-second cooldown; while adsSteminaCheck
                            // stays set, later refills fall through to the gold offer.
                            Singleton<TimeManager>.Instance.m_adsSteminatime = DateTime.Now.AddSeconds(900).Ticks;
                            Singleton<TimeManager>.Instance.RefreshTimer(Singleton<TimeManager>.Instance.m_adsSteminatime, 5);

                            GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "SteminaRefill_AD_Rewarded", 1);
                            GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "MatchMake_Stemina", 1);

                            onAllowed();
                        });
                    };

                    TwoButtonPopup.CloseButtonAction = () =>
                    {
                        return; //결과창 끄기
                    };

                    Popup_Manager.INSTANCE.Popup_Push();

                    return; //리워드 광고가 준비가 됐고, 광고로 스태미나를 채우는 쿨 타임이 아직 됐다면, 광고 보상 시작
                }

                GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "SteminaRefill_Gold_Shown", 1);
                Popup_Manager.INSTANCE.popup_index = (int)Popup_list.OneButton2; //팫업으로 변경
                OneButtonPopup.TitleIndex = 322;
                OneButtonPopup.NoticeIndex = 323;
                OneButtonPopup.Count = 500;
                OneButtonPopup.ImageName = "gold_01";

                OneButtonPopup.OKButtonAction = () =>
                {
                    GameManager.Instance.m_GameData.MyGold -= 500;
                    SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
                    GameManager.Instance.m_GameData.PVPStemina = 5;
                    SecurityPlayerPrefs.SetInt("PVPStemina", GameManager.Instance.m_GameData.PVPStemina);
                    WorldMapUI.instance.SteminaReFresh();
                    WorldMapUI.instance.GoldRefresh();

                    Singleton<TimeManager>.Instance.steminaTimeCheck = false;

                    GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "SteminaRefill_Gold_Used", 1);
                    GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "MatchMake_Stemina", 1);

                    onAllowed();
                };

                TwoButtonPopup.CloseButtonAction = () =>
                {
                    return; //결과창 끄기
                };

                Popup_Manager.INSTANCE.Popup_Push();

                return;
            }

            GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "MatchMake_Stemina", 1);

            onAllowed();
        }

        /// <summary> 승리 수에 따라 Gold를 보상함. </summary>
        public void GetReward()
        {
            // Pays the whole streak at once and resets it, so the same wins are never paid twice.
            GameManager.Instance.m_GameData.MyGold += RewardGold(ConsecutiveVictories);
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
            ConsecutiveVictories = 0;
            
            WorldMapUI.instance.GoldRefresh();
        }

        public int RewardGold(int victories)
        {
            int total = 0;
            // Sums one step per win. Example: 3 wins pay 100 + 200 + 300 = 600; 12 wins pay 5500
            // for the first ten plus 1000 each for the last two, 7500.
            for(int i =0; i < victories; i++)
            {
                total += AddedRewardGold(i);
            }
            return total;
        }

        public int AddedRewardGold(int victories)
        {
            // Step i pays 100 × (i + 1), capped at 1000 from i = 9 on.
            return Mathf.Min(PlayCost * (1 + victories), 1000);
        }
        #endregion //Stemina and Reward

        #region Test
        /// <summary> 테스트 전용 - Inspector에 있는 Refresh Button에 연결된 함수. </summary>
        private void TestInitialize()
        {
        }

        /// <summary> 에디터 진행 테스트 전용 </summary>
        private void TEST_EditorPlayTest()
        {
            // Seeding with 0 makes the 9 × 900 sample colors the same on every run.
            UnityEngine.Random.InitState(0);
            isPlayingPVP = true;
            PlayingType = PVPType.Occupation;

            TurnSetting(true);

            StageItemManager.Instance.nowplaystage = 11000;

            GameManager.Instance.SetGameState(GAMESTATE.PVP);
            GameManager.Instance.GameStart(11000);

            //PVP Sample Data
            this.m_GridColorList.Clear();
            for (int i = 0; i < 9; i++)
            {
                List<ColorType> sampleList = new List<ColorType>();
                for (int j = 0; j < 900; j++)
                {
                    var nextNum = MatchManager.Instance.m_AppearColor[UnityEngine.Random.Range(0, MatchManager.Instance.m_AppearColor.Count)];
                    sampleList.Add(nextNum);
                }

                this.m_GridColorList.Add(sampleList);
            }
        }
        #endregion //Test

        /// <summary> PVP Debug 전용 함수</summary>
        public void LOG(string format, params object[] items)
        {
            JewelLogger.LOG<PVP_Manager>(format, items);
        }
    }
}
