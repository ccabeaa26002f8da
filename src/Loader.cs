/*
 * Runs once at startup. It sets the EncryptedPlayerPrefs key strings, initializes Unity Ads,
 * registers six costumes and two 40-level zones in GameState, restores the saved costume and zone
 * progress, rescales three fonts to the screen height, then sets IsLoaded and opens the "Menu"
 * scene. Every later lookup by zone or level index uses the lists built here. Start never clears
 * GameState's lists, so each run appends to them again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Loads saved state, initializes services and adjusts font sizes, then opens the menu.
/// </summary>
public class Loader : MonoBehaviour
{
    public Font FontBig;
    public Font FontMedium;
    public Font FontSmall;
    /// <summary>
    /// Stays false until the end of Start.
    /// </summary>
    public static bool IsLoaded = false;
    public static Font NinjaFont;
    //The number of completed levels for each zone
    public static int GardenProgress;
    public static int DojoProgress;

        // Use this for initialization
        void Start()
    {


        //Initialize EncryptedPlayerPrefs keys
        EncryptedPlayerPrefs.keys = new string[5];
        // The key array is filled before any EncryptedPlayerPrefs read or write below.
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_4";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_5";

        // The second argument turns test mode off.
        Advertisement.Initialize("ADS_GAME_ID_PLACEHOLDER", false);
        GameState.AdPlayCount = 0;

        GameState.AddCostume(new Costume("Ninja Black", "ninja"));
        GameState.AddCostume(new Costume("Ninja Green", "ninjaGreen"));
        GameState.AddCostume(new Costume("Ninja Red", "ninjaRed"));
        GameState.AddCostume(new Costume("Ninja Purple", "ninjaPurple"));
        GameState.AddCostume(new Costume("Ninja Skinny", "ninjaSkinny"));
        GameState.AddCostume(new Costume("Ninja Fat", "ninjaFat"));
        // Builds scene names "Garden1" through "Garden40", so level index i loads scene
        // Garden(i+1); index 0 loads Garden1.
        GameState.Zones.Add(new Zone("Garden", Enumerable.Range(1, 40).Select(i => "Garden" + i).ToArray(), "GardenSong"));
        GameState.Zones.Add(new Zone("Dojo", Enumerable.Range(1, 40).Select(i => "Dojo" + i).ToArray(), "DojoSong"));
        // The first costume is the fallback. The loop replaces it with whichever costume's
        // ResourceName matches the saved string, and the default "ninja" matches the first
        // costume.
        GameState.CurrentCostume = GameState.GetCostumes()[0];

        string costume = EncryptedPlayerPrefs.GetString("CurrentCostume", "ninja");
        foreach (Costume c in GameState.GetCostumes())
        {
            if (c.ResourceName == costume)
            {
                GameState.CurrentCostume = c;
            }
        }

        //0 means the zone is unlocked, >= 1 means that the last level id completed (levelcount or less)
        //-1 means the zone is blocked
        GardenProgress = EncryptedPlayerPrefs.GetInt("GardenProgress", 1);
        DojoProgress = EncryptedPlayerPrefs.GetInt("DojoProgress", -1);

        Debug.Log(GardenProgress + " : Garden Progress");
        Debug.Log(DojoProgress + " : Dojo Progress");


        //Correct font sizes to allow for high dpi displays
        Font font = FontBig;
        // On a 1080-pixel-high screen, fontSize is 129, the offset is 51 and each glyph advance is
        // 78.
        int fontSize = (int)(Screen.height * 0.12f);
        int fontSizeOffset = (int)(fontSize*0.4f);
        // A fresh array keeps each glyph's uv and index but replaces its width and vert. It is
        // assigned back whole, which applies the change to the font asset.
        CharacterInfo[] characterInfo = new CharacterInfo[font.characterInfo.Length];
        for (int i = 0; i < characterInfo.Length; i++)
        {
            characterInfo[i].width = fontSize - fontSizeOffset;
            // Makes each glyph quad fontSize square, with its top at fontSize/2 and a negative
            // height so it extends downward.
            characterInfo[i].vert = new Rect(0, fontSize / 2, fontSize, -fontSize);
            characterInfo[i].uv = font.characterInfo[i].uv;
            characterInfo[i].index = font.characterInfo[i].index;
        }
        font.characterInfo = characterInfo;

        font = FontMedium;
        // Medium font at 8% of screen height: 1080 gives 86, offset 34, advance 52.
        fontSize = (int)(Screen.height * 0.08f);
        fontSizeOffset = (int)(fontSize * 0.4f);

        characterInfo = new CharacterInfo[font.characterInfo.Length];
        for (int i = 0; i < characterInfo.Length; i++)
        {
            characterInfo[i].width = fontSize - fontSizeOffset;
            characterInfo[i].vert = new Rect(0, fontSize / 2, fontSize, -fontSize);
            characterInfo[i].uv = font.characterInfo[i].uv;
            characterInfo[i].index = font.characterInfo[i].index;
        }
        font.characterInfo = characterInfo;

        font = FontSmall;
        // Small font at 2.5%: 1080 gives 27, offset 10, advance 17.
        fontSize = (int)(Screen.height * 0.025f);
        fontSizeOffset = (int)(fontSize*0.4f);
        characterInfo = new CharacterInfo[font.characterInfo.Length];
        for (int i = 0; i < characterInfo.Length; i++)
        {
            characterInfo[i].width = fontSize - fontSizeOffset;
            characterInfo[i].vert = new Rect(0, fontSize/2, fontSize, -fontSize);
            characterInfo[i].uv = font.characterInfo[i].uv;
            characterInfo[i].index = font.characterInfo[i].index;
        }
        font.characterInfo = characterInfo;

        
        
        IsLoaded = true;
        // Loads the menu only after all the state above is ready.
        Application.LoadLevel("Menu");
    }
}
