/*
 * Clears stage 10, which holds a gold box, and checks the gold shown on the result screen and
 * saved in prefs. The star gold depends on the stars the clear earned, read back from MyStar, and
 * the box gold appears only on a first clear.
 */
using Xunit;

/// <summary>J06: the gold box on stage 10 (Table/2_goldbox: 500 gold) paid on its clear, once.</summary>
public class GoldBoxTests : GameTest
{
    [Fact]
    public void ClearingTheGoldBoxStagePaysItsGoldBesideTheStarGold()
    {
        SaveReturningPlayer(9, 1000);
        Run(StagePlayer.TapStage(Boot(), 10));
        Run("wait 2");

        string result = StagePlayer.ClearStage("RP");

        // No stars were saved before, so MyStar holds this clear's stars. A 2-star clear picks 50,
        // the label reads "+50 (+500)" and gold becomes 1550.
        int starGold = new[] { 20, 50, 100 }[SecurityPlayerPrefs.GetInt("MyStar", 0) - 1];
        Assert.Equal("+" + starGold + " (+500)", StagePlayer.Label(result, "rewardgold"));
        Assert.Equal(1000 + starGold + 500, SecurityPlayerPrefs.GetInt("MyGold", 0));
    }

    [Fact]
    public void ReplayingAnAlreadyClearedBoxStagePaysNoBox()
    {
        SaveReturningPlayer(10, 1000, 1);
        // A saved record for stage 10 with one clear marks the stage as already cleared, so the
        // box is not paid again.
        SecurityPlayerPrefs.SetString("SSD_10", "{\"BestScore\":100,\"BestStartCnt\":1,\"FailCount\":0,\"TotalPlayCnt\":1,\"TotalClearCnt\":1,\"TotalFailCnt\":0}");
        UnityEngine.PlayerPrefs.Save();
        Run(StagePlayer.TapStage(Boot(), 10));
        Run("wait 2");

        string result = StagePlayer.ClearStage("RP");

        // One star was saved before the replay, so MyStar minus 1 indexes this table: ending at 3
        // stars picks 80 and gold 1080, while ending at 1 star picks 0.
        int starGold = new[] { 0, 30, 80 }[SecurityPlayerPrefs.GetInt("MyStar", 0) - 1];
        Assert.Equal("+" + starGold, StagePlayer.Label(result, "rewardgold"));
        Assert.Equal(1000 + starGold, SecurityPlayerPrefs.GetInt("MyGold", 0));
    }
}
