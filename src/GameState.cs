/*
 * Holds game-wide static state that scenes share: zones, costumes, current zone and level indices,
 * objective and ad counters, and the live GameUI. Loader fills Zones and Costumes at startup.
 * EndLevel runs when a level is won: it reports achievements, submits a leaderboard score for the
 * first zone built from stored best times, and raises the zone's saved progress. LoadBestTime
 * reads the current level's stored best into CurrentBestTime and writes it to UI.BestTimeText, so
 * UI must already be set, which GameUI.Start does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;


internal static class GameState
{
    public static List<Zone> Zones = new List<Zone>();
    public static int ObjectiveCount = 0;
    public static int ObjectiveCountCurrent = 0;
    public static float LevelStartTime = 0;
    public static Costume CurrentCostume;
    public static int AdPlayCount = 0;
    public static int AdLevelsCompleted = 0;
    public static float AdLastPlayTime = 0;
    public static GameUI UI;
    public static int CurrentMapZone = 0;
    public static int CurrentMapLevel = 0;
    public static float CurrentBestTime = 0;
    public static GameObject Tutorial;
    /// <summary>
    /// Only AddCostume adds to this list. GetCostumes returns the same list instance, not a copy.
    /// </summary>
    private static List<Costume> Costumes = new List<Costume>();

    public static void AddCostume(Costume costume)
    {
        Costumes.Add(costume);
    }

    public static List<Costume> GetCostumes()
    {
        return Costumes;
    }

    public static void EndLevel()
    {
        Debug.Log("EndLevel: current:" + CurrentMapLevel + " current Progress:" +
                  EncryptedPlayerPrefs.GetInt(Zones[CurrentMapZone].Name + "Progress", 0));

        //unlock achievements

        if (CurrentMapZone == 0)
        {
            // Reported at 100 percent after every win in that zone; the callback ignores the
            // result.
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_1", 100, success => { });
        }

        if (CurrentMapZone == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 100, success => { });
        }

        //finish game
        if (CurrentMapZone == 0 && CurrentMapLevel == 39)
        {
            // Level indices are zero-based, so 39 is the last of the 40 levels Loader builds for
            // each zone.
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_3", 100, success => { });
        }
        if (CurrentMapZone == 1 && CurrentMapLevel == 39)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_4", 100, success => { });
        }

        //level 33 zone 1
        if (CurrentMapZone == 0 && CurrentMapLevel == 32)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_5", 100, success => { });
        }

        //overall time - garden
        float time = 0;
        for (int i = 0; i < Zones[CurrentMapZone].Levels.Length; i++)
        {
            // Best times are stored under zone name + level index + "Time". Missing or zero
            // entries count as 10000 s. Example: 38 levels at 20 s plus 2 unplayed gives 760 +
            // 20000 = 20760.
            float t = EncryptedPlayerPrefs.GetFloat(Zones[CurrentMapZone].Name + i.ToString() + "Time", 10000);
            if (t == 0) t = 10000;
            time += t;
        }

        if (CurrentMapZone == 0)
        {
             // Converted to whole milliseconds; the 20760 s example becomes 20760000.
             Social.ReportScore((long) (time*1000), "LEADERBOARD_ID_PLACEHOLDER", success => { });
        }

        // Progress holds the index of the next playable level and only ever goes up, never past
        // the last index. Finishing level 4 with progress 3 saves 5. Finishing level 39 of 40
        // changes nothing, since 40 < 40 is false.
        if (CurrentMapLevel + 1 > EncryptedPlayerPrefs.GetInt(Zones[CurrentMapZone].Name + "Progress", 0) &&
            CurrentMapLevel + 1 < Zones[CurrentMapZone].Levels.Length)
        {
            EncryptedPlayerPrefs.SetInt(Zones[CurrentMapZone].Name + "Progress", CurrentMapLevel + 1);
        }
    }

    public static void LoadBestTime()
    {
        // Defaults to -1 when nothing is stored, so only a positive value is shown.
        CurrentBestTime = EncryptedPlayerPrefs.GetFloat(
            Zones[CurrentMapZone].Name + CurrentMapLevel.ToString() + "Time", -1);
        if (CurrentBestTime > 0)
        {
            UI.BestTimeText.text = "Best Time: " + CurrentBestTime;
        }
        else
        {
            UI.BestTimeText.text = string.Empty;
        }
    }
}

public class Costume
{
    public string Name = string.Empty;
    public string ResourceName = string.Empty;

    public Costume(string name, string resourceName)
    {
        Name = name;
        ResourceName = resourceName;
    }
}

public class Zone
{
    public string Name;
    public int Count;
    public AudioClip Song;
    public string[] Levels;

    public Zone(string name, string[] levels, string song)
    {
        Name = name;
        Count = levels.Length;
        Song = Resources.Load<AudioClip>(song);
        Levels = levels;
    }
}
