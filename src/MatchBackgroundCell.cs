/*
 * Places one background cell in a grid seven columns wide and assigns it to a side. The side
 * depends on which side of the anti-diagonal the cell falls. Init must run before isMine is read,
 * and Play replays the cell's tweens.
 */
using UnityEngine;

public class MatchBackgroundCell : MonoBehaviour
{
    public const int MAX_X = 7;

    public bool isInitialized { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public bool? isMine;

    [SerializeField]
    private UISprite CellSprite;

    [SerializeField]
    private UITweenerResetter TweenResetter;

    static readonly string CellSpriteFormat = "mode_2_charactor{0}";

    public void Init(int index)
    {
        if (TweenResetter == null)
        {
            TweenResetter = GetComponent<UITweenerResetter>();
        }
        // Row-major layout: index 10 gives X = 3 and Y = 1.
        X = index % MAX_X;
        Y = index / MAX_X;

        // Cells on or above the anti-diagonal belong to the player. For index 10, 3 <= 6 - 1
        // holds, so it is mine; index 13 (X 6, Y 1) is not.
        if (X <= (MAX_X - 1) - Y)
        {
            isMine = true;
            CellSprite.spriteName = string.Format(CellSpriteFormat, 1);
        }
        else
        {
            isMine = false;
            CellSprite.spriteName = string.Format(CellSpriteFormat, 2);
        }

        isInitialized = true;
    }

    public void Play(bool withReset = true)
    {
        TweenResetter.Play(withReset);
    }

    void OnDisable()
    {
        // Hides the cell on disable, so it stays invisible until its tween plays again.
        CellSprite.alpha = 0;
    }
}
