using UnityEngine;

/// <summary>
/// Bool arrays kept in PlayerPrefs as a string of 0s and 1s.
/// </summary>
public class MyPlayerPrefs
{
    /// <summary>
    /// An empty array when nothing is saved under the key.
    /// </summary>
    public static bool[] GetBoolArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        bool[] values = new bool[saved.Length];
        for (int i = 0; i < saved.Length; i++)
        {
            values[i] = saved[i] == '1';
        }
        return values;
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        string saved = "";
        foreach (bool value in values)
        {
            saved += value ? "1" : "0";
        }
        PlayerPrefs.SetString(key, saved);
    }
}
