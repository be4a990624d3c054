/*
 * Tests the recorded PVP replays: the bundled replays play the rival in practice matches, and a
 * practice match the player plays is saved as a new replay. A replay is a GhostPlayData object
 * kept as JSON twice: in a file under DataDir named GhostPlayData_1_ followed by the slot and
 * .txt, and in a secure pref of the same name. The tests read the file back with JsonUtility and
 * decode each packet with Request.ParseFrom. PlayBattlePractice and LeaveResult hold the shared
 * steps, and LeaveResult asserts the return to the world map.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Jewel.Net;
using Jewel.Net.Packet;
using UnityEngine;
using Xunit;

/// <summary>J28 ghost replays: the bundled ones play the rival, a played match is recorded.</summary>
public class GhostPlayTests : GameTest
{
    [Fact]
    public void TheBundledReplaysOfTimeScoreAndOccupationPlayTheRival()
    {
        SaveReturningPlayer(20);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        // After 35 seconds the time practice must be running one of stages 21000 to 21004, and the
        // rival's score must start with a digit from 1 to 9, so the replay has scored.
        Run("call PVPMap.TimePractice");
        Run("wait 35");
        string screen = Run("screen");
        Assert.Contains("state: PVP", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2100[0-4]"), screen);
        Assert.Matches(new Regex("UI_PVP/OpponentUI/Score: [1-9]"), screen);
        // The further 45 seconds let the match end so its result can be left.
        Run("wait 45");
        LeaveResult();

        Run("call PVPMap.OccPractice");
        Run("wait 20");
        screen = Run("screen");
        Assert.Contains("state: PVP", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2200[0-4]"), screen);
        // Occupation practice must run one of stages 22000 to 22004, with a turn count of 10 to 15
        // after 20 seconds.
        Assert.Matches(new Regex("UI_PVP/TurnCount: 1[0-5]"), screen);
    }

    /// <summary>From the PVP map: a Character Battle practice the player plays with matches, then exit.</summary>
    static void PlayBattlePractice()
    {
        Run("call PVPMap.BattlePractice");
        Run("wait 7");
        // 120 rounds of half a second give about a minute of play. A round swaps only when the
        // screen shows a board and FindSwap finds a move; otherwise it just waits.
        for (int i = 0; i < 120; i++)
        {
            string screen = Run("screen");
            string swap = screen.Contains("board:") ? StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true) : null;
            if (swap != null) Run(swap);
            Run("wait 0.5");
        }
        Run("wait 15");
        LeaveResult();
    }

    /// <summary>Leaves a practice result for the world map.</summary>
    static void LeaveResult()
    {
        // Both result button sets are tapped with a zero drag; the assertion below needs the world
        // map either way.
        Run("drag MatchResult/Buttons1.Button 0 0");
        Run("drag MatchResult/Buttons2.Button 0 0");
        Run("wait 1");
        Assert.Contains("state: WorldMap", Run("screen"));
    }

    [Fact]
    public void APlayedPracticeMatchIsRecordedAsAReplay()
    {
        SaveReturningPlayer(20);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        PlayBattlePractice();

        // Exactly one recording file must exist, for type 1.
        string file = Assert.Single(Directory.GetFiles(DataDir, "GhostPlayData_1_*.txt"));
        string saved = File.ReadAllText(file);
        var replay = JsonUtility.FromJson<GhostPlayData>(saved);
        Assert.Equal(1, replay.PlayType);
        Assert.True(replay.DataList.Count >= 20);
        // The same JSON is also kept in the secure prefs, under the file name without .txt.
        Assert.Equal(saved, SecurityPlayerPrefs.GetString(Path.GetFileNameWithoutExtension(file), ""));
    }

    [Fact]
    public void ARecordingAfterAnOccupationMatchHoldsOnlyItsOwnPacketsInTheFreeSlot()
    {
        SaveReturningPlayer(20);
        // Replays recorded earlier fill slots 1 to 8; the bundled one holds slot 0, the slot a
        // recording asks for.
        var saved = new string[9];
        // Each slot gets a copy of the bundled type-1 replay 0 with its own index, written only to
        // prefs. The array keeps the JSON so the test can check at the end that the recording left
        // these slots untouched.
        for (int slot = 1; slot <= 8; slot++)
        {
            var replay = JsonUtility.FromJson<GhostPlayData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Ghost", "1", "0.txt")));
            replay.index = slot;
            saved[slot] = JsonUtility.ToJson(replay);
            SecurityPlayerPrefs.SetString("GhostPlayData_1_" + slot, saved[slot]);
        }
        PlayerPrefs.Save();
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.OccPractice");
        // 240 seconds let the occupation match end before the battle practice that gets recorded.
        Run("wait 240");
        LeaveResult();
        PlayBattlePractice();

        string file = Assert.Single(Directory.GetFiles(DataDir, "GhostPlayData_1_*.txt"));
        // With slots 0 to 8 taken, the new recording must go to slot 9.
        Assert.Equal("GhostPlayData_1_9.txt", Path.GetFileName(file));
        var codes = JsonUtility.FromJson<GhostPlayData>(File.ReadAllText(file)).DataList.ConvertAll(packet => Request.ParseFrom(packet.Data).OperatorCode);
        // The recording must hold one account exchange packet and no turn-over packet, so nothing
        // from the occupation match played before was carried into it.
        Assert.Single(codes, code => code == OpCodes.kExChangeAccountInfo);
        Assert.DoesNotContain(OpCodes.kTurnOver, codes);
        for (int slot = 1; slot <= 8; slot++)
            Assert.Equal(saved[slot], SecurityPlayerPrefs.GetString("GhostPlayData_1_" + slot, ""));
    }
}
