/*
 * Runs the game HUD, which persists across scenes and switches between pregame, in-game, win and
 * loss panels. Button handlers load scenes: the next name from GameState.Zones, the same scene
 * again, or "Menu". Star, block and start presses go to the Controller given to SetInGameUITarget,
 * which must be set before those buttons are used. SetLevelTime rounds the finish time and saves
 * it when it beats GameState.CurrentBestTime, which GameState.LoadBestTime fills before the next
 * or replayed level loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public
        Transform InGameUI;

    public
        Transform EndGameUI;

    public
        Transform EndGameUILoss;

    public
        Transform PregameUI;

    public
        Text TimeText;

    public
        Button BtnNext;

    public
        Button BtnZoneComplete;

    public GameObject TutorialButton;

    public
        Text ScrollText;

    public
        Text EnemyText;

    public
        Text StarText;

    public
        Text BestTimeText;

    public
        Text UnlockedText;

    private Animator StarTextAnimator;
    private Animator EndGameAnimator;
    /// <summary>
    /// Receives the star, block and start presses; it stays null until SetInGameUITarget is called.
    /// </summary>
    private Controller GameUITarget;
    private float LevelTime = 0f;
    private SFX sfx;
    private MusicController Music;

    // Use this for initialization
    public void Start()
    {
        // Registering here lets GameState.LoadBestTime write into BestTimeText.
        GameState.UI = this;
        InGameUI.gameObject.SetActive(false);
        EndGameUI.gameObject.SetActive(false);

        // Keeps this object, and the GameState.UI reference to it, alive through every
        // Application.LoadLevel call.
        DontDestroyOnLoad(transform.gameObject);

        // Looks up objects by hierarchy path. If either one is missing, GetComponent is called on
        // null and Start throws.
        sfx = GameObject.Find("UI/sfx").GetComponent<SFX>();
        Music = GameObject.Find("UI/music").GetComponent<MusicController>();
        EndGameAnimator = EndGameUI.GetComponent<Animator>();
    }

    public void btnNextRound_Click()
    {
        sfx.Play("swish");
        InGameUI.gameObject.SetActive(true);
        EndGameUI.gameObject.SetActive(false);
        // The index is advanced before LoadBestTime and the scene load, so the best time and the
        // scene match the new level. ShowEndGameUI hides this button on the last level, keeping
        // the index in range.
        GameState.CurrentMapLevel++;
        GameState.LoadBestTime();
        Application.LoadLevel(GameState.Zones[GameState.CurrentMapZone].Levels[GameState.CurrentMapLevel]);
    }

    public void btnReplayRound_Click()
    {
        sfx.Play("swish");
        GameState.LoadBestTime();
        InGameUI.gameObject.SetActive(true);
        EndGameUI.gameObject.SetActive(false);
        EndGameUILoss.gameObject.SetActive(false);
        // Reloads the current scene with the level index unchanged. The best time is reread first,
        // since SetLevelTime may just have saved a faster one.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void ShowEndGameUILoss()
    {
        EndGameUILoss.gameObject.SetActive(true);
    }

    public void ShowEndGameUI()
    {
        InGameUI.gameObject.SetActive(false);
        EndGameUI.gameObject.SetActive(true);

        Debug.Log((GameState.CurrentMapLevel + 1) + "   length is: " + GameState.Zones[GameState.CurrentMapZone].Levels.Length);
        // With 40 levels, finishing index 39 gives 40 >= 40, so the zone-complete button replaces
        // Next.
        if (GameState.CurrentMapLevel + 1 >= GameState.Zones[GameState.CurrentMapZone].Levels.Length)
        {
            Debug.Log("setting inactive");
            BtnNext.gameObject.SetActive(false);
            BtnZoneComplete.gameObject.SetActive(true);

        }
        else
        {
            Debug.Log("setting active");
            BtnNext.gameObject.SetActive(true);
            BtnZoneComplete.gameObject.SetActive(false);
        }



        UnlockedText.text = string.Empty;
        EndGameAnimator.Play("endgameshow");
    }

    public void ShowTutorialButton()
    {
        TutorialButton.SetActive(true);
    }

    public void HideTutorialButton()
    {
        TutorialButton.SetActive(false);
    }

    public void ShowInGameUI()
    {
        InGameUI.gameObject.SetActive(true);
        EndGameUI.gameObject.SetActive(false);
    }

    public void SetInGameUITarget(Controller c)
    {
        GameUITarget = c;
    }

    public void btnStar_Click()
    {
        GameUITarget.btnStar_click();
    }

    public void btnTutorial_Click()
    {
        Debug.Log("Show Tutorial");
        GameState.Tutorial.SetActive(true);
    }

    public int GetEnemyCount()
    {
        // Reads the count back from the label text; int.Parse throws if the text is not an
        // integer.
        return int.Parse(EnemyText.text);
    }

    public void SetScrollCount(int scrollcount)
    {
        ScrollText.text = scrollcount.ToString();
    }

    public int GetScrollCount()
    {
        return int.Parse(ScrollText.text);
    }

    public void btnReset_Click()
    {
        // Reloads the scene without changing panels or the best time.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void btnBack_Click()
    {
        sfx.Play("swish");
        Music.PlayMenuSong();
        InGameUI.gameObject.SetActive(false);
        EndGameUI.gameObject.SetActive(false);
        EndGameUILoss.gameObject.SetActive(false);
        PregameUI.gameObject.SetActive(false);
        // Every panel is hidden first, because this object survives into the menu scene.
        Application.LoadLevel("Menu");
    }

    public void Hide()
    {
        InGameUI.gameObject.SetActive(false);
        EndGameUI.gameObject.SetActive(false);
    }

    public void PressBlock()
    {
        GameUITarget.Block();
    }

    public void ReleaseBlock()
    {
        GameUITarget.StopBlock();
    }

    public void SetCamera(int inCam)
    {
        // Clears the camera's rotation before switching CameraFollow's static view.
        Camera.main.transform.rotation = Quaternion.identity;
        CameraFollow.view = inCam;
    }

    public void ShowPregameUI()
    {
        PregameUI.gameObject.SetActive(true);
    }

    public void btnStart_click()
    {
        sfx.Play("cymbal");
        PregameUI.gameObject.SetActive(false);
        GameUITarget.StartRunning();
    }

    public void SetLevelTime(float inTime)
    {
        // Rounds to milliseconds: 12.34567 becomes 12.346.
        LevelTime = Mathf.Round(inTime*1000)/1000;

        // Saves when no best exists (-1 or 0) or the new time is strictly lower; equal times are
        // not saved. CurrentBestTime itself is not updated here.
        if (GameState.CurrentBestTime <= 0 || (GameState.CurrentBestTime > 0 && LevelTime < GameState.CurrentBestTime))
        {
            Debug.Log("saving time!");

            EncryptedPlayerPrefs.SetFloat(
                GameState.Zones[GameState.CurrentMapZone].Name + GameState.CurrentMapLevel.ToString() + "Time",
                LevelTime);
        }

        // Shows the rounded value, for example "12.346 seconds".
        TimeText.text = LevelTime + " seconds";
    }
}
