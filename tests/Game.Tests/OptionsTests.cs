/*
 * Tests the option switches and the language choice, checking both the secure prefs they write and
 * what a restart shows. Options fetches the OptionPop component from the popup manager's list by
 * its Popup_list index, so the check marks can be read directly after reopening. OpenOptions opens
 * the popup from the world map and waits a second.
 */
using UnityEngine;
using Xunit;

/// <summary>J29 options switches, J30 language.</summary>
public class OptionsTests : GameTest
{
    static OptionPop Options
    {
        get { return Popup_Manager.INSTANCE.popup_list[(int)Popup_list.OptionPop].GetComponent<OptionPop>(); }
    }

    static void OpenOptions()
    {
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
    }

    [Fact]
    public void TheOptionSwitchesAreSavedAndStillOffAfterARestart()
    {
        SaveReturningPlayer(2);
        Boot();
        OpenOptions();
        Assert.Contains("popups: 1 OptionPop", Run("screen"));

        // Each click turns its setting off here: isBGM and isEffect become false and notification
        // becomes 0.
        Run("call OptionPop.BgmClick");
        Run("call OptionPop.EffectClick");
        Run("call OptionPop.NotificationClick");
        Assert.False(SecurityPlayerPrefs.GetBool("isBGM", true));
        Assert.False(SecurityPlayerPrefs.GetBool("isEffect", true));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("notification", 1));

        Run("quit");
        Boot();
        OpenOptions();
        // After the restart the check marks are inactive, which shows the saved values were read
        // back.
        Assert.False(Options.bgmcheck.activeSelf);
        Assert.False(Options.effectcheck.activeSelf);
        Assert.False(Options.notificationcheck.activeSelf);
    }

    [Fact]
    public void AChosenLanguageIsSavedUsedForTheTextsAndKeptOverARestart()
    {
        SaveReturningPlayer(2);
        Boot();
        OpenOptions();
        Run("call OptionPop.LanguageClick");
        Run("wait 1");
        Assert.Contains("popups: 32 LanguagePop, 1 OptionPop", Run("screen"));

        // The code ko picks Korean, saved in CurrenLanguage as the int value of the enum.
        Run("call LanguagePop.LanguageClick ko");
        Run("wait 1");
        Assert.Contains("popups: 1 OptionPop", Run("screen"));
        Assert.Equal((int)TableDataManager.Language.KO, SecurityPlayerPrefs.GetInt("CurrenLanguage", -1));
        // The first Escape closes the options and the second opens the quit popup, whose title
        // then shows in Korean.
        Run("key Escape");
        Run("wait 1");
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("GameQuit/title: 게임 종료", Run("screen"));

        Run("quit");
        // After the restart a single Escape on the map opens the quit popup, still in Korean.
        Boot();
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("GameQuit/title: 게임 종료", Run("screen"));
    }

    [Fact]
    public void AnUnknownLanguageCodeKeepsTheCurrentLanguage()
    {
        SaveReturningPlayer(2);
        Boot();
        OpenOptions();
        Run("call OptionPop.LanguageClick");
        Run("wait 1");

        // An unknown code leaves the saved language at English, and the quit title stays in
        // English.
        Run("call LanguagePop.LanguageClick xx");
        Run("wait 1");
        Assert.Equal((int)TableDataManager.Language.EN, SecurityPlayerPrefs.GetInt("CurrenLanguage", -1));
        Run("key Escape");
        Run("wait 1");
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("GameQuit/title: Quit Game", Run("screen"));
    }
}
