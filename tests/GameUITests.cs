/*
 * Drives the game UI through its buttons and display methods against a freshly started scene,
 * checking the panels shown, the sounds played, the level loaded and the saved best times. The
 * tests read and change static game state, saved preferences and the shared scene object list, so
 * parallel test runs are switched off for the whole assembly.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameUITests
{
    /// <summary>
    /// Name of the clip last played by the audio source at the given path, or null when nothing has
    /// played there.
    /// </summary>
    static string Played(string path) => GameObject.Find(path).GetComponent<AudioSource>().played?.name;

    [Fact]
    public void SetLevelTimeRoundsShowsAndSavesOnlyANewOrFasterTime()
    {
        GameUI ui = Scene.Start();
        // 12.34567 is rounded to three places and saved as the first time; 20 is shown but is
        // slower, so 12.346 stays saved; 10 is faster and replaces it.
        foreach ((float time, string shown, float saved) in new[] { (12.34567f, "12.346", 12.346f), (20f, "20", 12.346f), (10f, "10", 10f) })
        {
            // Reloading each pass makes the comparison use the best time saved by the previous
            // pass.
            GameState.LoadBestTime();
            ui.SetLevelTime(time);
            Assert.Equal(saved, EncryptedPlayerPrefs.GetFloat("Garden0Time", -1));
            Assert.Equal(shown + " seconds", ui.TimeText.text);
        }
    }

    [Fact]
    public void EndScreensShowNextOrZoneCompleteOnTheLastLevel()
    {
        GameUI ui = Scene.Start();
        ui.ShowEndGameUI();
        Assert.True(ui.BtnNext.gameObject.activeSelf && !ui.BtnZoneComplete.gameObject.activeSelf);
        Assert.Equal("endgameshow", ui.EndGameUI.GetComponent<Animator>().state);
        // Level 39 is the last of a zone's 40 levels, so the next button gives way to the zone
        // complete button.
        GameState.CurrentMapLevel = 39;
        ui.ShowEndGameUI();
        Assert.True(!ui.BtnNext.gameObject.activeSelf && ui.BtnZoneComplete.gameObject.activeSelf);
        ui.ShowEndGameUILoss();
        Assert.True(ui.EndGameUILoss.gameObject.activeSelf);
    }

    [Fact]
    public void NextRoundLoadsTheNextLevelAndItsBestTime()
    {
        GameUI ui = Scene.Start();
        EncryptedPlayerPrefs.SetFloat("Garden1Time", 9);
        // From a fresh start this loads scene Garden2 and shows the time saved under Garden1Time.
        ui.btnNextRound_Click();
        Assert.Equal("Garden2", Application.loadedLevelName);
        Assert.Equal("Best Time: 9", ui.BestTimeText.text);
        Assert.Equal("swish", Played("UI/sfx"));
    }

    [Fact]
    public void ReplayAndResetLoadTheSameLevelAgain()
    {
        GameUI ui = Scene.Start();
        Application.LoadLevel("Garden3");
        ui.EndGameUILoss.gameObject.SetActive(true);
        // A nonzero timer shows that the replay reloads the level and does not leave it running.
        Time.timeSinceLevelLoad = 5;
        ui.btnReplayRound_Click();
        Assert.Equal(("Garden3", 0f), (Application.loadedLevelName, Time.timeSinceLevelLoad));
        Assert.True(ui.InGameUI.gameObject.activeSelf && !ui.EndGameUILoss.gameObject.activeSelf);
        Time.timeSinceLevelLoad = 5;
        ui.btnReset_Click();
        Assert.Equal(("Garden3", 0f), (Application.loadedLevelName, Time.timeSinceLevelLoad));
    }

    [Fact]
    public void BackPlaysTheMenuSongHidesThePanelsAndOpensTheMenu()
    {
        GameUI ui = Scene.Start();
        ui.ShowPregameUI();
        Application.LoadLevel("Garden1");
        ui.btnBack_Click();
        Assert.Equal("MenuSong", Played("UI/music"));
        Assert.False(ui.PregameUI.gameObject.activeSelf || ui.InGameUI.gameObject.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void StartPlaysTheCymbalAndThePlayerRuns()
    {
        GameUI ui = Scene.Start();
        Controller ninja = Scene.Player();
        ui.ShowPregameUI();
        // Before start the player stays at x 0; after it a single update moves it 2 units.
        ninja.gameObject.SendMessage("Update");
        Assert.Equal(0, ninja.transform.position.x);
        ui.btnStart_click();
        ninja.gameObject.SendMessage("Update");
        Assert.Equal(2, ninja.transform.position.x);
        Assert.Equal("cymbal", Played("UI/sfx"));
        Assert.False(ui.PregameUI.gameObject.activeSelf);
    }

    [Fact]
    public void BlockPlaysBlockThenRun()
    {
        GameUI ui = Scene.Start();
        Controller ninja = Scene.Player();
        ui.PressBlock();
        Assert.Equal("block", ninja.NinjaAnimator.state);
        ui.ReleaseBlock();
        Assert.Equal("run", ninja.NinjaAnimator.state);
    }

    [Fact]
    public void StarIsThrownAfterTheFirstSecondAtMostOnceASecond()
    {
        GameUI ui = Scene.Start();
        Controller ninja = Scene.Player();
        int objects = GameObject.scene.Count;
        // Before the first second the throw is refused; at 1.5 two clicks at the same moment add
        // only one star.
        Time.timeSinceLevelLoad = 0.5f;
        ui.btnStar_Click();
        Assert.Equal(objects, GameObject.scene.Count);

        Time.timeSinceLevelLoad = 1.5f;
        ui.btnStar_Click();
        ui.btnStar_Click();
        GameObject thrown = Assert.Single(GameObject.scene.GetRange(objects, GameObject.scene.Count - objects));
        // One update moves the star 3 units along x, and the star button plays its fade.
        thrown.SendMessage("Update");
        Assert.Equal(new Vector3(3, 0, 0), thrown.transform.position);
        Assert.Equal("fadeButton", ninja.btnStar.GetComponent<Animator>().state);
    }

    [Fact]
    public void SetCameraResetsTheRotationAndTheCameraFollowsWithThatView()
    {
        GameUI ui = Scene.Start();
        GameObject cameraObject = Scene.Camera(Scene.Player().transform).gameObject;
        // The 30 degree turn shows that SetCamera clears the rotation; the follow then places the
        // camera at (0, 5, -20).
        cameraObject.transform.Rotate(Vector3.up * 30);
        ui.SetCamera(1);
        cameraObject.SendMessage("LateUpdate");
        Assert.Equal(Quaternion.identity, cameraObject.transform.rotation);
        Assert.Equal(new Vector3(0, 5, -20), cameraObject.transform.position);
    }

    [Fact]
    public void TutorialButtonShowsHidesAndOpensTheTutorial()
    {
        GameUI ui = Scene.Start();
        // The test supplies the tutorial object and starts it inactive so the click can be seen to
        // activate it.
        GameState.Tutorial = new GameObject("Tutorial");
        GameState.Tutorial.SetActive(false);
        ui.btnTutorial_Click();
        Assert.True(GameState.Tutorial.activeSelf);
        ui.HideTutorialButton();
        Assert.False(ui.TutorialButton.activeSelf);
        ui.ShowTutorialButton();
        Assert.True(ui.TutorialButton.activeSelf);
    }

    [Fact]
    public void HudShowsHidesAndCounts()
    {
        GameUI ui = Scene.Start();
        ui.ShowInGameUI();
        Assert.True(ui.InGameUI.gameObject.activeSelf);
        ui.Hide();
        Assert.False(ui.InGameUI.gameObject.activeSelf || ui.EndGameUI.gameObject.activeSelf);
        ui.SetScrollCount(3);
        Assert.Equal(3, ui.GetScrollCount());
        ui.EnemyText.text = "4";
        Assert.Equal(4, ui.GetEnemyCount());
        // The enemy count is parsed from the label text, so a word there throws FormatException.
        ui.EnemyText.text = "three";
        Assert.Throws<FormatException>(() => ui.GetEnemyCount());
    }
}
