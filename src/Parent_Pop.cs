using UnityEngine;

/// <summary>
/// Sits on a parent popup next to its BackClickPop and closes it, either away from a finished
/// match or back into the running one.
/// </summary>
public class Parent_Pop : MonoBehaviour
{
    /// <summary>
    /// Closes the popup. Closing the last popup over a match that has ended (cleared or failed),
    /// as the result and game-over popups do, leaves the match for the world map.
    /// </summary>
    public void MoveToBottom()
    {
        // Read before closing: closing a result popup may end the match in its OnDisable.
        bool isMatchOver = IsMatchScreen()
            && (MatchManager.Instance.m_MatchState == MatchState.GameClear || MatchManager.Instance.m_MatchState == MatchState.GameFail);

        BackClickPop.Close(gameObject);

        if (isMatchOver && Popup_Manager.INSTANCE.popup_stack.Count == 0)
        {
            GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
        }
    }

    /// <summary>
    /// Closes the popup and hands play back to the match: a replay or restart request
    /// (m_replaychk, m_restatchk) starts the same stage again; a failed match plays on.
    /// </summary>
    public void ComeBackGame()
    {
        BackClickPop.Close(gameObject);

        if (!IsMatchScreen())
        {
            return;
        }

        if (GameManager.Instance.m_replaychk || GameManager.Instance.m_restatchk)
        {
            GameManager.Instance.m_replaychk = false;
            GameManager.Instance.m_restatchk = false;
            GameManager.Instance.GameStart(MatchManager.Instance.m_StageIndex);
        }
        else if (MatchManager.Instance.m_MatchState == MatchState.GameFail)
        {
            MatchManager.Instance.SetMatchState(MatchState.Playing);
        }
    }

    bool IsMatchScreen()
    {
        return GameManager.EqualCurrentGameState(GAMESTATE.ThreeMatch) || GameManager.EqualCurrentGameState(GAMESTATE.PVP);
    }
}
