// Replacement for PlayerPrefsX, the community helper that keeps arrays in PlayerPrefs: here as comma-separated text.
using System;
using UnityEngine;

public class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        return stored == "" ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
