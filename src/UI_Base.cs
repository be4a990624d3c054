/*
 * Base for screens that implement StartUI and EndUI; EndUI also runs when the screen is destroyed.
 */
using UnityEngine;

public abstract class UI_Base : MonoBehaviour {

    public GAMESTATE m_GameState;

    public abstract void StartUI();
    public abstract void EndUI();

    /// <summary>
    /// Subclasses that override this must call base to keep EndUI running.
    /// </summary>
    public virtual void OnDestroy()
    {
        EndUI();
    }
}
