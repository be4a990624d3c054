/*
 * Fills the stat bars, name and portrait for one character and marks the character as owned once
 * stage progress reaches its required stage. It then greys the portrait and shows the lock only
 * when the character is still not owned. Clicking a locked character loads that character into the
 * purchase popup before pushing it.
 */
using UnityEngine;

/// <summary>
/// The selected character's view in the character picker, greyed out with a lock until owned.
/// </summary>
public class UI_SelectedCharacter : MonoBehaviour
{
    [SerializeField]
    private UISprite Status_A;
    [SerializeField]
    private UISprite Status_D;
    [SerializeField]
    private UISprite Status_S;

    [Header("")]
    [SerializeField]
    private UISprite CharacterSprite;
    [SerializeField]
    private UILabel CharacterName;
    [SerializeField]
    private GameObject LockObject;

    private CharacterData current;

    public bool hasCharacter { get; private set; }

    public void Init(CharacterData table_data)
    {
        current = table_data;

        // Each bar starts a quarter full and is full at an amount of 0.1; for example, 0.02 gives
        // 0.25 + 0.2 × 0.75 = 0.4.
        Status_A.fillAmount = 0.25f + ((table_data.offensive_amount / 0.1f) * 0.75f);
        Status_D.fillAmount = 0.25f + ((table_data.defensive_amount / 0.1f) * 0.75f);
        Status_S.fillAmount = 0.25f + ((table_data.subsidiary_amount / 0.1f) * 0.75f);
        CharacterName.text = TableDataManager.Instance.GetLocalizeText(table_data.name_text_index);

        CharacterSprite.spriteName = string.Format("popup_character_{0}", table_data.index + 1);

        // 획득한 캐릭터의 스테이지가 해금되어있으면 보유되어 있다고 표기
        if (StageItemManager.Instance.TotalnowStage >= table_data.require_stage)
        {
            // This writes ownership into the game data, so simply showing the view can unlock a
            // character.
            GameManager.Instance.m_GameData.SetHasCharacter(table_data.index, true);
        }

        // This is read after the stage grant, so a character unlocked by stage progress shows as
        // owned at once.
        hasCharacter = GameManager.Instance.m_GameData.GetHasCharacter(table_data.index);

        if (hasCharacter)
        {
            CharacterSprite.color = Color.white;
            LockObject.SetActive(false);
        }
        else
        {
            CharacterSprite.color = Color.gray;
            LockObject.SetActive(true);
        }
    }
	
	public void OnClickSelectedCharacter()
    {
        if (hasCharacter)
            return;

        // A locked character shown here opens its purchase popup.
        Popup_Manager.INSTANCE.popup_list[(int)Popup_list.PurchaseCharacter].GetComponent<UI_PurchaseCharacter>().InitCharacter(current);
        // The purchase popup is loaded with this character before it is pushed, so it opens
        // showing this character's price.
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.PurchaseCharacter;
        Popup_Manager.INSTANCE.Popup_Push();
    }
}
