/*
 * Stores int, float and string values in Unity PlayerPrefs under the name a DeckDownloadState
 * value's ToString gives, so renaming an enum member leaves values saved under the old name
 * unreachable. Load methods return the supplied default when the key is absent.
 */
using System;
using UnityEngine;

public static class PlayerPrefsStore
{
    public static void SaveInt(DeckDownloadState key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
    }

    public static void SaveFloat(DeckDownloadState key, float value)
    {
        PlayerPrefs.SetFloat(key.ToString(), value);
    }

    public static void SaveString(DeckDownloadState key, string value)
    {
        PlayerPrefs.SetString(key.ToString(), value);
    }

    public static int LoadInt(DeckDownloadState key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key.ToString(), defaultValue);
    }

    public static float LoadFloat(DeckDownloadState key, float defaultValue = 0f)
    {
        return PlayerPrefs.GetFloat(key.ToString(), defaultValue);
    }

    public static string LoadString(DeckDownloadState key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key.ToString(), defaultValue);
    }

    public static void DeleteAllKeys()
    {
        // This clears only the keys for underlying values 0, 1 and 2. A value with no named member
        // turns into its digits, such as "2", via ToString.
        for (Int32 i = 0; i < 3; i++)
        {
            PlayerPrefs.DeleteKey(((DeckDownloadState)i).ToString());
        }
    }
}
