/*
 * Exercises coupons, backup and restore, and mail against the REST server that StartServer brings
 * up. Tests type into NGUI input fields and press option buttons through Run. Each test checks the
 * screen dump and the stored gold, stage and uuid, so a rejected request must leave them as saved.
 * One test points GAME_SERVER_URL at a port with nothing listening, to see the failure codes.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>J31 coupons, J32 server backup and restore, J35 mail, against the REST server stand-in.</summary>
public class ServerTests : GameTest
{
    static void OpenOptions()
    {
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
    }

    /// <summary>The player types text into the named input field.</summary>
    static void Type(string input, string text)
    {
        // The field's value is set directly, and the click that follows reads it.
        GameObject.Find(input).GetComponent<UIInput>().value = text;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AGoodCouponCreditsItsGoldAsTheOptionsClose(bool languageListClosedFirst)
    {
        StartServer();
        SaveReturningPlayer(2, 500);
        Boot();
        OpenOptions();
        // The second case opens and closes the language list first, so the coupon must still be
        // credited after that detour.
        if (languageListClosedFirst)
        {
            Run("call OptionPop.LanguageClick");
            Run("wait 1");
            Run("key Escape");
            Run("wait 1");
        }

        Type("couponinput", "WELCOME");
        Run("call OptionPop.CouponClick");
        // The coupon grants 1000 gold (500 + 1000 = 1500), and the options popup closes within the
        // 3 s wait.
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Contains("MyGold_Stage: 1,500", screen);
        Assert.Equal(1500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void AnUnknownClosedOrUsedUpCouponSaysWhyAndGrantsNothing()
    {
        StartServer();
        SaveReturningPlayer(2, 500);
        Boot();
        OpenOptions();

        Type("couponinput", "NOSUCHCODE");
        Run("call OptionPop.CouponClick");
        Run("wait 1");
        // Each rejection writes its reason into lb_InputField and keeps the options open for the
        // next code.
        Assert.Contains("OptionPop/lb_InputField: This coupon does not exist.", Run("screen"));
        Type("couponinput", "SPRING2026");
        Run("call OptionPop.CouponClick");
        Run("wait 1");
        Assert.Contains("OptionPop/lb_InputField: This coupon is closed.", Run("screen"));
        Type("couponinput", "FIRSTCOME");
        Run("call OptionPop.CouponClick");
        Run("wait 1");
        Assert.Contains("OptionPop/lb_InputField: No coupon available.", Run("screen"));

        // Escape closes the options. Gold still reads the saved 500, so none of the three codes
        // granted anything.
        Run("key Escape");
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Contains("MyGold_Stage: 500", screen);
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void ABackupRestoredOnAnotherDeviceBringsBackTheProgress()
    {
        StartServer();
        SaveReturningPlayer(12, 750, 20);
        Boot();
        OpenOptions();
        // The uid shown in the options is the key typed into the restore field later on.
        string uid = Regex.Match(Run("screen"), "OptionPop/uuidlabel: (.+)").Groups[1].Value.Trim();
        Run("call OptionPop.BackupClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 33 NoticePop, 1 OptionPop", screen);
        Assert.Contains("NoticeList/noticetxt: Your data has been saved.", screen);
        Run("quit");

        // A separate data directory under DataDir gives the next boot fresh local prefs, as a
        // second device would have.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(DataDir, "other device"));
        SaveReturningPlayer(0, 10);
        Boot();
        OpenOptions();
        Type("restoreinput", uid);
        Run("call OptionPop.RestoreClick");
        Run("wait 1");
        AssertSavedProgressLoaded(Run("screen"));
        // Restoring also takes over the backed-up uuid.
        Assert.Equal(uid, SecurityPlayerPrefs.GetString("uuid"));
    }

    [Fact]
    public void WithoutTheServerBackupAndRestoreFailWithTheirCodesAndChangeNothing()
    {
        // Binding port 0 gets a free loopback port. Stopping the listener leaves that port closed,
        // so every server call fails to connect.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/");
        probe.Stop();
        SaveReturningPlayer(12, 750, 20);
        Boot();
        OpenOptions();

        Run("call OptionPop.BackupClick");
        Run("wait 1");
        Assert.Contains("NoticeList/noticetxt: Saving failed. Error code: 1013", Run("screen"));
        Run("call NoticePop.OkClick");
        Run("wait 1");
        Type("restoreinput", "someone-else");
        Run("call OptionPop.RestoreClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("NoticeList/noticetxt: Loading failed. Error code: 1023", screen);
        // Stage 12, 750 gold and the uuid are unchanged, so the failed restore wrote nothing.
        Assert.Contains("MyGold_Stage: 750", screen);
        Assert.Equal(12, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.NotEqual("someone-else", SecurityPlayerPrefs.GetString("uuid"));
    }

    [Fact]
    public void MailGoldIsCreditedOnceAndTheMailIsDeleted()
    {
        StartServer();
        SaveReturningPlayer(2, 500);
        // The account the game's own test mail is addressed to.
        SecurityPlayerPrefs.SetString("uuid", "user1");
        PlayerPrefs.Save();
        Boot();

        Run("call NetWorkManager.requestSendMail");
        Run("wait 1");
        Run("call NetWorkManager.requestGetMailList");
        Run("wait 1");
        // The mail carries 100000 gold: 500 + 100000 = 100500. The second fetch adds nothing
        // because the mail was deleted.
        Assert.Equal(100500, SecurityPlayerPrefs.GetInt("MyGold", -1));

        Run("call NetWorkManager.requestGetMailList");
        Run("wait 1");
        Assert.Equal(100500, SecurityPlayerPrefs.GetInt("MyGold", -1));

        // A mail fetched while a coupon is checked is credited once, and the coupon answered.
        Run("call NetWorkManager.requestSendMail");
        Run("wait 1");
        OpenOptions();
        Type("couponinput", "NOSUCHCODE");
        // No wait separates the fetch from the coupon click, so both replies arrive within the
        // same second.
        Run("call NetWorkManager.requestGetMailList");
        Run("call OptionPop.CouponClick");
        Run("wait 1");
        Assert.Equal(200500, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Contains("OptionPop/lb_InputField: This coupon does not exist.", Run("screen"));

        // Two requests before a reply: both replies list the mail, which is credited once.
        Run("call NetWorkManager.requestSendMail");
        Run("wait 1");
        Run("call NetWorkManager.requestGetMailList");
        Run("call NetWorkManager.requestGetMailList");
        Run("wait 1");
        // 200500 + 100000 = 300500: one mail's worth, so the duplicate reply added nothing.
        Assert.Equal(300500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }
}
