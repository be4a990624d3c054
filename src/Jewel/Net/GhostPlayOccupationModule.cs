using System;
using System.Collections;
using Jewel.Net.Packet;
using UnityEngine;

namespace Jewel.Net
{
    /// <summary>
    /// Plays the ghost opponent's turns of a PVP occupation match on the board: when the player's
    /// turn-over is sent (or ForcePlay when the ghost starts), it makes the turn's moves with
    /// AutoPlayManager, then hands the board back as the ghost's kTurnOver. The player's normal game
    /// end (kFinishGame, not early) ends the ghost's game too.
    /// </summary>
    public class GhostPlayOccupationModule : MonoBehaviour
    {
        /// <summary> The ghost's pause before its turn and between its moves. </summary>
        private const float TurnDelay = 1.0f;

        public event Action OnGameEnd;
        public event Action<Request> OnAutoTurnEnded;
        public event Action OnRelease;

        private Coroutine TurnRoutine;
        private bool isReleased;

        public void Init()
        {
            isReleased = false;
        }

        /// <summary> Every message the player sends passes here. </summary>
        public void Receive(Request request)
        {
            if (isReleased)
                return;

            // The player's turn-over passes the turn to the ghost, unless it was the last turn.
            if (request.OperatorCode == OpCodes.kTurnOver && PVP_Manager.Instance.LeftTurnCount > 0)
            {
                ForcePlay(TurnDelay);
            }
            else if (request.OperatorCode == OpCodes.kFinishGame && !request.FinishGameInfo.EarlyStop)
            {
                StopAllCoroutines();
                TurnRoutine = null;
                if (OnGameEnd != null)
                    OnGameEnd();
            }
        }

        /// <summary> Plays the ghost's turn after delay. </summary>
        public void ForcePlay(float delay)
        {
            if (isReleased)
                return;
            if (TurnRoutine != null)
                StopCoroutine(TurnRoutine);
            TurnRoutine = StartCoroutine(PlayTurn(delay));
        }

        private IEnumerator PlayTurn(float delay)
        {
            yield return new WaitForSeconds(delay);

            // The first and the last turn of the match have one move, the others pvp_occupation_move_limit.
            int turnCount = PVP_Manager.Instance.LeftTurnCount;
            int moves = (turnCount == Config.pvp_occupation_turn_limit || turnCount == 1) ? 1 : Config.pvp_occupation_move_limit;
            for (int i = 0; i < moves; i++)
            {
                yield return new WaitUntil(() => MatchManager.Instance.m_StepType == StepType.Wait);
                if (!PVP_Manager.Instance.isPlayingPVP)
                    yield break;
                bool isEnd = false;
                AutoPlayManager.Instance.AutoPlay(() => { isEnd = true; });
                yield return new WaitUntil(() => isEnd);
                yield return new WaitForSeconds(TurnDelay);
            }
            yield return new WaitUntil(() => MatchManager.Instance.m_StepType == StepType.Wait);

            TurnRoutine = null;
            if (OnAutoTurnEnded != null)
                OnAutoTurnEnded(MakeTurnOver());
        }

        /// <summary> The board as the ghost hands it over: its own jam is JamType 1, the player's 2. </summary>
        private Request MakeTurnOver()
        {
            Packet.BoardInfo.Builder boardInfo_b = Packet.BoardInfo.CreateBuilder();
            boardInfo_b.SetTotalJamCount(MissionManager.Instance.CheckJamBoard(true));
            boardInfo_b.SetTurnUseCount(1);

            foreach (var board in MatchManager.Instance.m_ListBoard)
            {
                if (board.GetPanel(PanelType.Default_Empty) != null || board.m_Item == null)
                    continue;
                ItemInfo.Builder itemInfo_b = ItemInfo.CreateBuilder();
                itemInfo_b.SetPositionX(board.X);
                itemInfo_b.SetPositionY(board.Y);
                itemInfo_b.SetColorType((int)board.m_Item.m_Color);
                itemInfo_b.SetItemType((int)board.m_Item.m_ItemType);
                itemInfo_b.SetJamType(board.m_isEnemyJamBoard ? 1 : (board.m_IsJamBoard ? 2 : 0));
                boardInfo_b.AddBoardItemList(itemInfo_b.Build());
            }

            Request.Builder request_b = Request.CreateBuilder();
            request_b.SetOperatorCode(OpCodes.kTurnOver);
            request_b.SetBoardInfo(boardInfo_b.Build());
            return request_b.Build();
        }

        /// <summary> Stops the ghost and removes the module. </summary>
        public void ForceRelease()
        {
            if (isReleased)
                return;
            isReleased = true;
            StopAllCoroutines();
            if (OnRelease != null)
                OnRelease();
            Destroy(this);
        }
    }
}
