/*
 * Drives the back key and the quit popup on the world map. Keep-playing, or a second back press,
 * leaves the host running. Quitting stops it and keeps a BGM toggle made just before.
 */
using UnityEngine;
using Xunit;

/// <summary>J38 the quit popup.</summary>
public class QuitTests : GameTest
{
    [Fact]
    public void TheBackKeyOnTheMapAsksToQuitKeepPlayingStaysAndQuitSavesAndEndsTheApp()
    {
        SaveReturningPlayer(2);
        Boot();
        Run("key Escape");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 13 GameQuitPop", screen);
        Assert.Contains("GameQuit/info: Do you really want to quit?", screen);

        Run("call GameQuitPop.KeepPlay");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Run("key Escape");
        Run("wait 1");
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Assert.False(Host.Stopped);

        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Run("call OptionPop.BgmClick");
        Run("key Escape");
        Run("wait 1");
        Run("key Escape");
        Run("wait 1");
        Run("call GameQuitPop.GameQuit");
        Assert.True(Host.Stopped);
        // After Reset the prefs read isBGM as false, which holds only if quitting saved the
        // toggle.
        Engine.Reset();
        Assert.False(SecurityPlayerPrefs.GetBool("isBGM", true));
    }
}
