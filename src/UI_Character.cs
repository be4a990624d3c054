/*
 * Shows the PVP character screen: the player's name, win and loss stats, the equipped character in
 * a detail view and the other characters as selectable slots. Enabling the object runs
 * InitializeInfo, which clears the character-updated flag, reads the equipped index, fills the
 * stats and calls SelectableCharacterInit to lay out the remaining characters. A tap, by sprite or
 * by index, sets PreSelectedCharacterIndex and refreshes the detail view and the slots.
 * OnClickSelect then equips and saves that character only when the detail view reports it as
 * owned.
 */
using UnityEngine;
using System.Collections.Generic;
using Jewel.Net;

public class UI_Character : BackClickPop
{
	[SerializeField][Header("Top UI")]
	private UILabel TopLabel;
	[SerializeField][Header("CharacterSelect UI")]
	private List<SelectableCharacter> SelectableCharacters;
	[SerializeField]
	private UI_SelectedCharacter selectedCharacterScript;
	[SerializeField][Header("ArenaStats UI")]
	private UILabel WinCount;
	[SerializeField]
	private UILabel LoseCount;
	[SerializeField]
	private UILabel WinRatio;
	[SerializeField]
	private GameObject BlockBoard;

	/// <summary>
	/// Index of the equipped character; it changes only when OnClickSelect accepts a choice.
	/// </summary>
	private int SelectedCharacterIndex;
	/// <summary>
	/// Character shown in the detail view and left out of the slots; unlike SelectedCharacterIndex
	/// it may point to a locked character.
	/// </summary>
	private int PreSelectedCharacterIndex;

	void OnEnable()
	{
		InitializeInfo();
		BlockBoard.SetActive(false);
	}

	public void InitializeInfo()
	{
		// The update flag is cleared both in memory and in saved prefs each time the screen opens.
		GameManager.Instance.m_GameData.isPVPCharacterUpdated = false;
		SecurityPlayerPrefs.SetBool("isPVPCharacterUpdated", GameManager.Instance.m_GameData.isPVPCharacterUpdated);

		SelectedCharacterIndex = GameManager.Instance.m_GameData.EquipCharacterIndex;
		PreSelectedCharacterIndex = SelectedCharacterIndex;

		TopLabel.text = PVP_Manager.Instance.GetMySelf().DisplayName;

		WinCount.text = GameManager.Instance.m_GameData.WinCount.ToString("N0");
		// Losses are derived as plays minus wins, e.g. 8 plays and 3 wins show 5.
		LoseCount.text = (GameManager.Instance.m_GameData.PVPPlayCount - GameManager.Instance.m_GameData.WinCount).ToString("N0");
		// The guard avoids dividing by zero before the first match; 100f makes the division float,
		// so 3 wins of 8 give 37.5, shown as "37.50%", where integer math would give 37.
		if(GameManager.Instance.m_GameData.PVPPlayCount > 0)
		{
			WinRatio.text = (((GameManager.Instance.m_GameData.WinCount * 100f) / GameManager.Instance.m_GameData.PVPPlayCount)).ToString("N2") + "%";
		}
		else
		{
			WinRatio.text = "--%";
		}

		// m_characters is read by list position using the stored index, so that index must be a
		// valid position in the table.
		selectedCharacterScript.Init(Singleton<TableDataManager>.Instance.m_characters[SelectedCharacterIndex]);
		SelectableCharacterInit();
	}
	private void SelectableCharacterInit()
	{
		// idx counts filled slots apart from i because the pre-selected character is skipped, so
		// the slot list needs at least one entry fewer than the table. With characters 0..3 and 1
		// pre-selected, slots 0, 1 and 2 get characters 0, 2 and 3 and sprites popup_character_1,
		// _3 and _4.
		int idx = 0;
		bool hasCharacter = false;
		for (int i = 0; i < Singleton<TableDataManager>.Instance.m_characters.Count; i++)
		{
			if (Singleton<TableDataManager>.Instance.m_characters[i].index == PreSelectedCharacterIndex)
			{
				continue;
			}

			SelectableCharacters[idx].Index = Singleton<TableDataManager>.Instance.m_characters[i].index;
			SelectableCharacters[idx].Sprite.spriteName = string.Format("popup_character_{0}", Singleton<TableDataManager>.Instance.m_characters[i].index + 1);

			// Reaching a character's required stage grants it here; this loop only grants
			// ownership and never revokes it.
			if(StageItemManager.Instance.TotalnowStage >= Singleton<TableDataManager>.Instance.m_characters[i].require_stage)
			{
				GameManager.Instance.m_GameData.SetHasCharacter(Singleton<TableDataManager>.Instance.m_characters[i].index, true);
			}

			hasCharacter = GameManager.Instance.m_GameData.GetHasCharacter(Singleton<TableDataManager>.Instance.m_characters[i].index);

			if (hasCharacter)
			{
				SelectableCharacters[idx].Sprite.color = Color.white;
				SelectableCharacters[idx].LockObject.SetActive(false);
			}
			else
			{
				SelectableCharacters[idx].Sprite.color = Color.gray;
				SelectableCharacters[idx].LockObject.SetActive(true);
			}
			idx++;
		}
	}

	public void OnClickCharacter(UISprite clickedSprite)
	{
        Singleton<SoundManager>.Instance.PlayEffect("button_click", false);

		// clickedSprite must belong to one of the slots, or Find returns null and reading Index
		// throws.
		PreSelectedCharacterIndex = SelectableCharacters.Find((target) => { return target.Sprite == clickedSprite; }).Index;
		// A locked character is shown in the selected view too, where a tap opens its purchase
		// popup; OnClickSelect equips only a character the player owns.
		selectedCharacterScript.Init(Singleton<TableDataManager>.Instance.m_characters[PreSelectedCharacterIndex]);
		
		SelectableCharacterInit();
		OnClickSelect();
	}

	/// <summary>
	/// The tap handler by character index; OnClickSelect still refuses to equip a character the
	/// selected view reports as not owned.
	/// </summary>
	public void CmdClickCharacter(int index)
	{
        Singleton<SoundManager>.Instance.PlayEffect("button_click", false);

		PreSelectedCharacterIndex = index;
		selectedCharacterScript.Init(Singleton<TableDataManager>.Instance.m_characters[PreSelectedCharacterIndex]);

		SelectableCharacterInit();
		OnClickSelect();
	}

	public void OnClickSelect()
	{
        Singleton<SoundManager>.Instance.PlayEffect("button_click", false);

		// hasCharacter reflects the character last passed to Init, which is the pre-selected one;
		// when it is false nothing is equipped or saved and the previous equip stays.
		if (selectedCharacterScript.hasCharacter)
		{
			SelectedCharacterIndex = PreSelectedCharacterIndex;
			GameManager.Instance.m_GameData.EquipCharacterIndex = SelectedCharacterIndex;

            SecurityPlayerPrefs.SetInt("EquipCharacterIndex", GameManager.Instance.m_GameData.EquipCharacterIndex);

			WorldMapUI.instance.UpdateIcon();
		}
	}

	[System.Serializable]
	private class SelectableCharacter
	{
		[System.NonSerialized]
		public int Index;
		public UISprite Sprite;
		public GameObject LockObject;
	}
	
	public override void BackButtonClick()
	{
		GetComponent<Parent_Pop>().MoveToBottom();
	}
}
