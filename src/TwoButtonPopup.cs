using System;
using UnityEngine;

/// <summary>
/// Yes/no dialog whose close callback is static and shared by every instance.
/// </summary>
public class TwoButtonPopup : OneButtonPopup
{
	public static Action CloseButtonAction = null;

	public void OnCloseClickButton()
    {
		// 잠깐 옵션 껏다켜면 종료버튼이 바뀌는 경우가 있어서 한번씩만 실행되게 변경
		if (CloseButtonAction != null)
			CloseButtonAction();
		// Cleared after the call so a later close cannot run the same action twice.
		CloseButtonAction = null;

		ExitClick();
		
	}

    public override void BackButtonClick()
    {
		ExitClick();

        OnCloseClickButton();
    }
}
