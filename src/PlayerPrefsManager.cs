using UnityEngine;

/// <summary>
/// The saved settings and progress, kept in PlayerPrefs. Music and sfx are stored 0 = on, 1 = off,
/// as GameManager reads "MusicStatus".
/// </summary>
public static class PlayerPrefsManager
{
    public static int CurrentMode
    {
        get { return PlayerPrefs.GetInt("GameMode", 0); }
        set { PlayerPrefs.SetInt("GameMode", value); }
    }

    public static int CurrentLevel
    {
        get { return PlayerPrefs.GetInt("CurrentLevelGM" + CurrentMode, 0); }
        set { PlayerPrefs.SetInt("CurrentLevelGM" + CurrentMode, value); }
    }

    public static int AvailableCredit
    {
        get { return PlayerPrefs.GetInt("AvailableCredit", 0); }
    }

    public static void AddCredit(int amount)
    {
        PlayerPrefs.SetInt("AvailableCredit", AvailableCredit + amount);
    }

    /// <summary>
    /// Deducts the price only when the credit covers it, and says whether it did.
    /// </summary>
    public static bool UseCredit(int price)
    {
        if (AvailableCredit < price)
        {
            return false;
        }
        PlayerPrefs.SetInt("AvailableCredit", AvailableCredit - price);
        return true;
    }

    /// <summary>
    /// The highest unlocked level index of the current mode; the first level is always open.
    /// </summary>
    public static int GetUnlockLevels()
    {
        return PlayerPrefs.GetInt("UnlockLevels" + CurrentMode, 0);
    }

    /// <summary>
    /// The same for the mode whose ModeObject has that name; its last character is the mode index.
    /// </summary>
    public static int GetUnlockLevels(string modeName)
    {
        return PlayerPrefs.GetInt("UnlockLevels" + modeName.Substring(modeName.Length - 1), 0);
    }

    public static int GetLevelStars(int level)
    {
        return PlayerPrefs.GetInt("LevelStars" + CurrentMode + "_" + level, 0);
    }

    public static bool GetModeUnlockStatus(string modeName)
    {
        return PlayerPrefs.GetInt(modeName + "Unlocked", 0) == 1;
    }

    public static void SetModeUnlockStatus(string modeName, bool unlocked)
    {
        PlayerPrefs.SetInt(modeName + "Unlocked", unlocked ? 1 : 0);
    }

    public static bool GetMusicStatus()
    {
        return PlayerPrefs.GetInt("MusicStatus", 0) == 0;
    }

    public static void SetMusicStatus(bool on)
    {
        PlayerPrefs.SetInt("MusicStatus", on ? 0 : 1);
    }

    public static bool GetSfxStatus()
    {
        return PlayerPrefs.GetInt("SfxStatus", 0) == 0;
    }

    public static void SetSfxStatus(bool on)
    {
        PlayerPrefs.SetInt("SfxStatus", on ? 0 : 1);
    }

    /// <summary>
    /// True while the one-time share bonus is still to be paid.
    /// </summary>
    public static bool FacebookShareDone
    {
        get { return PlayerPrefs.GetInt("FacebookShareDone", 1) == 1; }
        set { PlayerPrefs.SetInt("FacebookShareDone", value ? 1 : 0); }
    }

    /// <summary>
    /// The bar value of "Acceleration", "Brake" or "Speed" for the current character.
    /// </summary>
    public static int GetCurrentCharacterStatsBarValue(string stat)
    {
        return PlayerPrefs.GetInt("Character" + Constants.CurrentCharacter + stat, 1);
    }
}
