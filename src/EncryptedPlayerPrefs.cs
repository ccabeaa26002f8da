using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves each value in PlayerPrefs with a check made from one of the keys. A value that is missing,
/// or whose check fits none of the keys, reads as the default.
/// </summary>
public static class EncryptedPlayerPrefs
{
    public static string[] keys;

    private static string Check(string key, string value, string secret)
    {
        return System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key + value + secret)));
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.SetString(key + "_check", Check(key, value, keys[0]));
    }

    public static string GetString(string key, string defaultValue)
    {
        string value = PlayerPrefs.GetString(key, null);
        string check = PlayerPrefs.GetString(key + "_check", null);
        foreach (string secret in keys)
        {
            if (value != null && check == Check(key, value, secret))
            {
                return value;
            }
        }
        return defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }

    public static int GetInt(string key, int defaultValue)
    {
        string value = GetString(key, null);
        return value == null ? defaultValue : int.Parse(value);
    }

    public static void SetFloat(string key, float value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static float GetFloat(string key, float defaultValue)
    {
        string value = GetString(key, null);
        return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
    }
}
