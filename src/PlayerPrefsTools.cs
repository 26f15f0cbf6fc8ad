/*
 * Typed PlayerPrefs access: the bool and double forms are stored as an int and a string, so each
 * key must be read back as the type it was written with.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// Typed access to PlayerPrefs. A bool is kept as 0 or 1, a double as its round-trip text.
/// </summary>
public static class PlayerPrefsTools
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        // Any stored value other than 1 reads as false; for example, 2 gives false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static double GetDouble(string key, double defaultValue)
    {
        // A missing key returns defaultValue; otherwise the stored text is parsed, and text that
        // isn't a number throws.
        if (!PlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }
        return double.Parse(PlayerPrefs.GetString(key, "0"), CultureInfo.InvariantCulture);
    }

    public static void SetData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetData(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SetData(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static void SetData(string key, double value)
    {
        // Invariant culture keeps the decimal point a dot, so text saved under one locale parses
        // under another.
        PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
    }
}
