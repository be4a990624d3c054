using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// A game run through the host as a player runs it: its own data folder, the device offline unless a
/// test says otherwise, typed commands only. Job tests derive from it.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Environment.SetEnvironmentVariable("GAME_ONLINE", "0");
    }

    RestServer server;
    NtpServer timeServer;

    /// <summary>The game's REST server stand-in on a free local port, with its shipped coupon file.</summary>
    protected void StartServer()
    {
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new RestServer(port, Path.Combine(DataDir, "server"), Path.Combine(AppContext.BaseDirectory, "coupons.txt"));
        server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
    }

    /// <summary>The device online, with this machine's NTP server answering the given UTC time.</summary>
    protected void StartTimeServer(DateTime utc)
    {
        timeServer = new NtpServer(123, utc);
        timeServer.Start();
        Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
        Environment.SetEnvironmentVariable("GAME_NTP_HOST", "127.0.0.1");
    }

    public virtual void Dispose()
    {
        Host.Quit();
        server?.Stop();
        timeServer?.Stop();
        foreach (string name in new[] { "GAME_DATA_DIR", "GAME_ONLINE", "GAME_SERVER_URL", "GAME_NTP_HOST", "GAME_LANGUAGE", "GAME_CHEAT" })
            Environment.SetEnvironmentVariable(name, null);
        UnityEngine.Purchasing.StandardPurchasingModule.TestPaid = false;
        if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
    }

    /// <summary>The saved game of a player who has played before and cleared `cleared` stages, within the
    /// super-sale period that the first launch set.</summary>
    protected static void SaveReturningPlayer(int cleared, int gold = 0, int stars = 0)
    {
        Engine.Reset();
        SecurityPlayerPrefs.SetBool("GamePalyFirst", false);
        SecurityPlayerPrefs.SetInt("CurrentStage", cleared);
        SecurityPlayerPrefs.SetInt("MyGold", gold);
        SecurityPlayerPrefs.SetInt("MyStar", stars);
        SecurityPlayerPrefs.SetInt("CurrenLanguage", (int)TableDataManager.Language.EN);
        PlayerPrefs.SetString("SuperSaleDay", DateTime.Now.AddDays(5).ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    /// <summary>After a load of the game that SaveReturningPlayer(12, 750, 20) saved: the notice, and that
    /// progress on the map and in the saved game.</summary>
    protected static void AssertSavedProgressLoaded(string screen)
    {
        Assert.Contains("NoticeList/noticetxt: Your data has been loaded.", screen);
        Assert.Contains("MyGold_Stage: 750", screen);
        Assert.Contains("MyStar: 20", screen);
        Assert.Equal(750, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(12, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
    }

    /// <summary>Starts the app from the splash screen and lets it boot; the same run every time.</summary>
    protected static string Boot(float seconds = 3)
    {
        Host.Start("Splash");
        UnityEngine.Random.InitState(1);
        Host.Execute("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
        return Host.Execute("screen");
    }

    /// <summary>Runs one typed command and returns what it printed.</summary>
    protected static string Run(string command)
    {
        return Host.Execute(command);
    }
}
