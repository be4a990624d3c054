/*
 * Tests open the character popup from the world map and pick a slot by calling OnClickCharacter
 * with its sprite name. They check the equipped index, the screen labels and bits of the
 * CharacterInventory mask, where buying character n sets bit n. Buying goes through
 * UI_PurchaseCharacter.itembuy, which either charges gold, opens the shop when gold is short, or
 * goes through the store.
 */
using UnityEngine;
using Xunit;

/// <summary>J21 choose a character (popup 43), J22 buy a character with gold or through the store (popup 44).</summary>
public class CharacterTests : GameTest
{
    static void OpenCharacters()
    {
        Boot();
        Run("call WorldMapUI.OnClickCharacterIcon");
        Run("wait 1");
    }

    [Fact]
    public void TappingACharacterUnlockedByProgressEquipsIt()
    {
        SaveReturningPlayer(30);
        SecurityPlayerPrefs.SetInt("WinCount", 3);
        SecurityPlayerPrefs.SetInt("PVPPlayCount", 8);
        SecurityPlayerPrefs.SetBool("isPVPCharacterUpdated", true);
        PlayerPrefs.Save();
        OpenCharacters();
        string screen = Run("screen");
        Assert.Contains("popups: 43 UI_Character", screen);
        Assert.Contains("Character/WinCount: 3", screen);
        Assert.Contains("Character/LoseCount: 5", screen);
        // PVPPlayCount 8 with WinCount 3 gives LoseCount 8 − 3 = 5 and WinRatio 3 / 8 = 37.50%.
        Assert.Contains("Character/WinRatio: 37.50%", screen);
        // The default of true makes this pass only if opening the popup saved the flag as false.
        Assert.False(SecurityPlayerPrefs.GetBool("isPVPCharacterUpdated", true));

        // The slots hold every character but the equipped one (0): slot 0 is character 1 (stage 30).
        Run("call UI_Character.OnClickCharacter SelectableCharacters0.Sprite");
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("EquipCharacterIndex", -1));
        Assert.Contains("selectedCharacterScript/CharacterName: Sapphire", Run("screen"));
        // Equipping also changes the sprite of the world map's Icon.
        Assert.Equal("popup_character_2_1", GameObject.Find("WorldMapUI/Icon").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void TappingALockedCharacterShowsItWithoutEquippingAndItIsBoughtWithGold()
    {
        SaveReturningPlayer(30, 70000);
        OpenCharacters();

        // Slot 1 is character 2 (stage 60): shown in the selected view, not equipped.
        Run("call UI_Character.OnClickCharacter SelectableCharacters1.Sprite");
        // The default of 0 lets this pass whether the key is unset or 0, so tapping a locked
        // character must equip nothing.
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0));
        Run("call UI_SelectedCharacter.OnClickSelectedCharacter");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 44 UI_PurchaseCharacter, 43 UI_Character", screen);
        Assert.Contains("PurchaseCharacter/CharacterName: Emerald", screen);
        Assert.Contains("PurchaseCharacter/itempricelabel: 60,000", screen);

        Run("call UI_PurchaseCharacter.itembuy");
        Run("wait 1");
        screen = Run("screen");
        // 70000 − 60,000 leaves 10,000, which matches the stage gold label checked below.
        Assert.Equal(10000, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.NotEqual(0L, SecurityPlayerPrefs.GetLong("CharacterInventory", 0) & (1L << 2));
        Assert.Contains("popups: 43 UI_Character", screen);
        Assert.Contains("StageMode/MyGold_Stage: 10,000", screen);
    }

    [Fact]
    public void TheRealMoneyCharacterIsBoughtThroughTheStore()
    {
        SaveReturningPlayer(30);
        OpenCharacters();
        Run("call UI_Character.OnClickCharacter SelectableCharacters2.Sprite");
        Run("call UI_SelectedCharacter.OnClickSelectedCharacter");
        Run("wait 1");

        Run("call UI_PurchaseCharacter.itembuy");
        Run("wait 1");
        // Without a paid purchase the first tap leaves bit 3 clear; setting
        // StandardPurchasingModule.TestPaid makes the second tap set it.
        Assert.Equal(0L, SecurityPlayerPrefs.GetLong("CharacterInventory", 0) & (1L << 3));
        UnityEngine.Purchasing.StandardPurchasingModule.TestPaid = true;
        Run("call UI_PurchaseCharacter.itembuy");
        Run("wait 1");
        Assert.NotEqual(0L, SecurityPlayerPrefs.GetLong("CharacterInventory", 0) & (1L << 3));
    }

    [Fact]
    public void WithoutEnoughGoldTheShopOpensAndNothingIsCharged()
    {
        // 59999 is one gold short of the 60,000 price.
        SaveReturningPlayer(30, 59999);
        OpenCharacters();
        Run("call UI_Character.OnClickCharacter SelectableCharacters1.Sprite");
        Run("call UI_SelectedCharacter.OnClickSelectedCharacter");
        Run("wait 1");

        Run("call UI_PurchaseCharacter.itembuy");
        Run("wait 1");
        Assert.Contains("popups: 2 ShopPop, 44 UI_PurchaseCharacter", Run("screen"));
        Assert.Equal(59999, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(0L, SecurityPlayerPrefs.GetLong("CharacterInventory", 0) & (1L << 2));
    }
}
