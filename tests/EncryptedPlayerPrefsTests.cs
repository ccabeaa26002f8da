using UnityEngine;
using Xunit;

public class EncryptedPlayerPrefsTests
{
    [Fact]
    public void ValuesReadBackAndMissingOrEditedOnesReadAsTheDefault()
    {
        Scene.Start();
        EncryptedPlayerPrefs.SetInt("GardenProgress", 7);
        EncryptedPlayerPrefs.SetFloat("Garden0Time", 12.5f);
        EncryptedPlayerPrefs.SetString("CurrentCostume", "ninjaRed");
        Assert.Equal(7, EncryptedPlayerPrefs.GetInt("GardenProgress", 1));
        Assert.Equal(12.5f, EncryptedPlayerPrefs.GetFloat("Garden0Time", -1));
        Assert.Equal("ninjaRed", EncryptedPlayerPrefs.GetString("CurrentCostume", "ninja"));

        // A value written straight to PlayerPrefs under the same key reads back as the default,
        // not 40.
        PlayerPrefs.SetString("GardenProgress", "40");
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("GardenProgress", 1));
        Assert.Equal(-1, EncryptedPlayerPrefs.GetInt("DojoProgress", -1));
    }
}
