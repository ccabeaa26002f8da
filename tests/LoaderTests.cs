/*
 * Checks what the loader sets up at start: progress and costume from a fresh save, the two zones
 * of 40 levels, the rescaled big font, and the switch to the menu scene.
 */
using UnityEngine;
using Xunit;

public class LoaderTests
{
    [Fact]
    public void StartReadsTheSaveRegistersZonesRescalesFontsAndOpensTheMenu()
    {
        Scene.Start();
        Assert.Equal(1, Loader.GardenProgress);
        Assert.Equal(-1, Loader.DojoProgress);
        Assert.Equal("Ninja Black", GameState.CurrentCostume.Name);
        Assert.Equal(new[] { "Garden", "Dojo" }, GameState.Zones.ConvertAll(z => z.Name));
        Assert.All(GameState.Zones, z => Assert.Equal(40, z.Levels.Length));
        Assert.Equal(78, GameObject.Find("Loader").GetComponent<Loader>().FontBig.characterInfo[1].width);
        Assert.True(Loader.IsLoaded);
        Assert.Equal("Menu", Application.loadedLevelName);

        EncryptedPlayerPrefs.SetString("CurrentCostume", "ninjaRed");
        // Keeping the save lets the stored costume key be read back as its display name.
        Scene.Start(keepSave: true);
        Assert.Equal("Ninja Red", GameState.CurrentCostume.Name);
    }
}
