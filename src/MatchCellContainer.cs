/*
 * Holds the background cells in row-major order, seven per row, and plays a looping sweep across
 * them. The player's cells light up column by column from the left, and the opponent's from the
 * right, both at the same time. Awake assigns each cell its grid position before any sweep reads
 * isMine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MatchCellContainer : MonoBehaviour
{
    [SerializeField]
    private float LineDelay;

    [SerializeField]
    private float LoopDelay;

    [SerializeField]
    private List<MatchBackgroundCell> Cells = new List<MatchBackgroundCell>();

    void Awake()
    {
        for (int i = 0; i < Cells.Count; i++)
        {
            // The list position becomes the cell's grid position, so the inspector order decides
            // the layout.
            Cells[i].Init(i);
        }
    }

    public MatchBackgroundCell GetCell(int x, int y)
    {
        // Only the upper bound is checked; the index is y * 7 + x.
        if (Cells.Count <= y * MatchBackgroundCell.MAX_X + x)
        {
            Debug.LogError("Index Out of range. X : " + x + ", Y : " + y);
            return null;
        }
        return Cells[y * MatchBackgroundCell.MAX_X + x];
    }

    public void RunAnimation()
    {
        StartCoroutine(RunAnimationInternal());
    }

    IEnumerator RunAnimationInternal()
    {
        WaitForSeconds waitDelay = new WaitForSeconds(LoopDelay);

        // Tested once per cycle, after both sweeps and the loop delay.
        while (gameObject.activeSelf)
        {
            StartCoroutine(RunCellAnimation(false));
            // The opponent sweep runs without being awaited; both cover seven columns with the
            // same delay, so waiting on the player's sweep times the cycle.
            yield return StartCoroutine(RunCellAnimation(true));
            yield return waitDelay;
        }
    }

    IEnumerator RunCellAnimation(bool isMine)
    {
        int add = isMine ? 1 : -1;
        // The player's sweep runs columns 0 to 6, the opponent's 6 to 0, one column per LineDelay.
        int startIndex = isMine ? 0 : 6;

        WaitForSeconds waitDelay = new WaitForSeconds(LineDelay);

        while (startIndex >= 0 && startIndex < MatchBackgroundCell.MAX_X)
        {
            // Visits rows 0 to 7, eight rows, which needs at least 56 cells.
            for (int i = 0; i < MatchBackgroundCell.MAX_X + 1; i++)
            {
                var cell = GetCell(startIndex, i);
                if (cell.isMine.Value == isMine)
                {
                    cell.Play();
                }
            }
            yield return waitDelay;
            startIndex += add;
        }
    }
}
