/*
 * Plays a player up to the star gate after stage 20 and checks when the gate popup appears, what
 * it asks for and what unlocking with gold does. ClearStage20AndTapNext saves a player at stage 19
 * with the given gold and stars, starts stage 20, skips the ad, clears the stage and taps next. It
 * returns the screen text three seconds later. The 40 stars and the 3000 gold price come from the
 * tables named in the class summary.
 */
using Xunit;

/// <summary>J04: the star gate before stage 21 (Table/1_gateway: 40 stars), unlocked for gold (Table/8_buyprice row 13: 3000).</summary>
public class GateWayTests : GameTest
{
    /// <summary>A player short of stars clears stage 20 and taps "next": the gate opens on the map instead of stage 21.</summary>
    static string ClearStage20AndTapNext(int gold, int stars = 10)
    {
        // The default of 10 stars is short of the 40 the gate needs, so tapping next shows the
        // gate; passing 40 lets the player straight through.
        SaveReturningPlayer(19, gold, stars);
        Run(StagePlayer.TapStage(Boot(), 20));
        Run("wait 2");
        // The ad shown before the stage is skipped so that ClearStage starts on the board.
        Run("call UI_ADPresent.OnClickSkip");
        Run("wait 1");
        StagePlayer.ClearStage("RP");
        Run("call GameResultPop.nextlevelclick");
        Run("wait 3");
        return Run("screen");
    }

    [Fact]
    public void GateShownAfterStage20IsUnlockedWithGold()
    {
        string screen = ClearStage20AndTapNext(5000);

        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: 11 GateWayPop", screen);
        int stars = SecurityPlayerPrefs.GetInt("MyStar", 0);
        // The label shows the stars still missing: with 12 stars saved after the clear, it reads
        // 28.
        Assert.Equal((40 - stars).ToString(), StagePlayer.Label(screen, "NeedStar_label"));
        Assert.Equal("3000", StagePlayer.Label(screen, "needgold"));
        int gold = SecurityPlayerPrefs.GetInt("MyGold", 0);

        Run("call GateWayPop.UnlockClick");
        Run("wait 1");

        // Unlocking takes exactly the price and starts stage 21 at once.
        Assert.Equal(gold - 3000, SecurityPlayerPrefs.GetInt("MyGold", 0));
        screen = Run("screen");
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Equal("Stage 21", StagePlayer.Label(screen, "StageLabel"));
    }

    [Fact]
    public void AMapTapOrTheSpecialMissionOnAShutGateOpensThePopupInsteadOfTheStage()
    {
        // Saved at stage 20, so stage 21 is the next stage on the map but the gate is still shut.
        SaveReturningPlayer(20, 5000, 10);
        Run(StagePlayer.TapStage(Boot(), 21));
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: 11 GateWayPop", screen);

        Run("call GateWayPop.BackButtonClick");
        Run("wait 1");
        // The tap is built from the current screen text after the popup closed; closing did not
        // unlock anything, so the popup opens again.
        Run(StagePlayer.TapStage(Run("screen"), 21));
        Run("wait 1");
        Assert.Contains("popups: 11 GateWayPop", Run("screen"));

        // The special mission, which starts the furthest stage, is held by the gate too.
        Run("call GateWayPop.BackButtonClick");
        Run("wait 1");
        Run("call WorldMapUI.MissionIconClick");
        Run("wait 1");
        Run("call SpecialMissionPop.ChallengeClick");
        Run("wait 1");
        Run("call MissionPop.StartClick");
        Run("wait 2");
        screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: 11 GateWayPop", screen);
    }

    [Fact]
    public void UnlockWithoutEnoughGoldOpensTheShopAndChargesNothing()
    {
        // 1000 gold is below the 3000 price.
        ClearStage20AndTapNext(1000);
        int gold = SecurityPlayerPrefs.GetInt("MyGold", 0);

        Run("call GateWayPop.UnlockClick");
        Run("wait 1");

        // The shop opens above the gate popup, nothing is charged and unLockGoldCheck stays false.
        Assert.Contains("popups: 2 ShopPop, 11 GateWayPop", Run("screen"));
        Assert.Equal(gold, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.False(GameManager.Instance.unLockGoldCheck);
    }

    [Fact]
    public void PlayerWithTheStarsGoesStraightOnToStage21()
    {
        string screen = ClearStage20AndTapNext(5000, 40);

        Assert.Contains("state: ThreeMatch", screen);
        Assert.Equal("Stage 21", StagePlayer.Label(screen, "StageLabel"));
    }
}
