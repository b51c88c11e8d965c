/*
 * Reads and writes the game's saved values through PlayerPrefs: a first-start flag, the coin count
 * and the chosen language, each under its own key, giving 0 or an empty string when nothing is
 * saved yet.
 */
using UnityEngine;

public class MyPlayerPrefsManager
{
    public static int loadZeroIfFirstTime()
    {
        return PlayerPrefs.GetInt("ZeroIfFirstTime", 0);
    }

    public static void saveZeroIfFirstTime(int value)
    {
        PlayerPrefs.SetInt("ZeroIfFirstTime", value);
    }

    public static int loadCoin()
    {
        return PlayerPrefs.GetInt("Coin", 0);
    }

    public static void saveCoin(int coin)
    {
        PlayerPrefs.SetInt("Coin", coin);
    }

    //Empty until a language is saved
    public static string loadLanguage()
    {
        return PlayerPrefs.GetString("SelectedLanguage", string.Empty);
    }

    public static void saveLanguage(string language)
    {
        PlayerPrefs.SetString("SelectedLanguage", language);
    }
}
