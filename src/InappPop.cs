/*
 * Fills the popup's title and result labels with localized texts 130 and 131 on Init.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InappPop : MonoBehaviour
{
    public UILabel titletxt;
    public UILabel resulttxt;

    public void Init()
    {
        titletxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(130);
        resulttxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(131);
    }
}
