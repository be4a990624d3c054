/*
 * Sets the album title, fills the grid, repositions it and then resets the scroll view so the view
 * starts at the laid-out content. The back key moves the parent popup to the bottom.
 */
using UnityEngine;
using DG.Tweening;

public class TruckAlbumPop : BackClickPop {
	public UIScrollView m_scrollView;
	public UIGrid m_grid;
	public UILabel titletxt;

    public void Init()
	{
		titletxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText (128);
		GridSetting ();
        // The grid is laid out before the scroll view is reset, so the reset uses the new content
        // bounds.
        m_grid.Reposition ();
		m_scrollView.ResetPosition ();
    }

	void GridSetting()
	{
	}



	public override void BackButtonClick ()
	{
		GetComponent<Parent_Pop> ().MoveToBottom ();
	}
}
