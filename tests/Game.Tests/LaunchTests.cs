/*
 * Captures console output over a first launch and a quit, then checks the launch-time service log
 * lines and the LogScreen pref that the quit sets.
 */
using System;
using System.IO;
using Xunit;

/// <summary>J42 the launch-time calls to LiveOps, analytics and attribution.</summary>
public class LaunchTests : GameTest
{
    [Fact]
    public void TheFirstLaunchReachesLiveOpsAnalyticsAndAttributionAndTheFirstQuitIsRemembered()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Output goes to a buffer and is restored in finally, so a failing boot still leaves later
        // tests writing to the real console.
        Console.SetOut(log);
        try
        {
            Boot();
            Run("quit");
        }
        finally
        {
            Console.SetOut(console);
        }

        string text = log.ToString();
        Assert.Contains("[IGAWorks] session started", text);
        Assert.Contains("[IGAWorks] popup popupspace shown", text);
        Assert.Contains("[Google Analytics] event Info / LoadingTime", text);
        Assert.Contains("[AppsFlyer] tracking started", text);
        Assert.Contains("[Facebook] app activated", text);
        // The first quit is remembered as LogScreen reading 1.
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("LogScreen", 0));
    }
}
