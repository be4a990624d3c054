/*
 * Opens the food-truck garage from the world map by a direct call, then checks that Escape returns
 * to the map with no popup left open.
 */
using Xunit;

/// <summary>J23 the food-truck garage.</summary>
public class CarPortTests : GameTest
{
    [Fact]
    public void TheGarageOpensFromTheMapAndTheBackKeyReturnsToTheMap()
    {
        SaveReturningPlayer(2);
        Boot();
        Run("call WorldMapUI.openCarPort");
        Run("wait 1");
        Assert.Contains("state: CarPort", Run("screen"));

        Run("key Escape");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
    }
}
