// Stand-in for the PlayerPrefsX helper: a bool is kept as a PlayerPrefs int (1 or 0) under the same
// key, so PlayerPrefs.HasKey sees it; an unset bool is false.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1;
    }
}
