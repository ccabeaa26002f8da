/*
 * Tests the persistent side of the game state: how ending a level advances saved garden progress
 * and reports a leaderboard total, and how the saved best time reaches the UI.
 */
using UnityEngine;
using Xunit;

public class GameStateTests
{
    [Fact]
    public void EndLevelMovesProgressForwardOnlyAndBelowTheLevelCount()
    {
        Scene.Start();
        // Progress becomes the level plus one but never moves back (level 2 leaves 6) and stops at
        // 39 for the last level.
        foreach ((int level, int progress) in new[] { (5, 6), (2, 6), (38, 39), (39, 39) })
        {
            GameState.CurrentMapLevel = level;
            GameState.EndLevel();
            Assert.Equal(progress, EncryptedPlayerPrefs.GetInt("GardenProgress", 0));
        }
    }

    [Fact]
    public void EndLevelReportsGardenTotalTimeCountingMissingAndZeroTimesAs10000()
    {
        Scene.Start();
        EncryptedPlayerPrefs.SetFloat("Garden0Time", 30);
        EncryptedPlayerPrefs.SetFloat("Garden7Time", 30);
        EncryptedPlayerPrefs.SetFloat("Garden3Time", 0);
        GameState.EndLevel();
        // Thirty-eight levels counted at 10000 plus two at 30 give 380060, which this assertion
        // expects scaled by 1000; in zone 1 nothing more is reported.
        Assert.Equal(380060000, Assert.Single(Social.scores).value);

        GameState.CurrentMapZone = 1;
        GameState.EndLevel();
        Assert.Single(Social.scores);
    }

    [Fact]
    public void LoadBestTimeShowsTheSavedTimeOrNothing()
    {
        GameUI ui = Scene.Start();
        GameState.LoadBestTime();
        Assert.Equal(string.Empty, ui.BestTimeText.text);

        EncryptedPlayerPrefs.SetFloat("Garden0Time", 12.5f);
        GameState.LoadBestTime();
        Assert.Equal("Best Time: 12.5", ui.BestTimeText.text);
    }
}
