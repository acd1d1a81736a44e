// What the tests read off the screen, and the saved games they start from.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Screen
{
    /// <summary>
    /// Throws if the object is missing; use Host.Find with ?. where the object may be absent.
    /// </summary>
    public static string TextOf(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    public static string SpriteOf(string name)
    {
        return Host.Find(name).GetComponent<Image>().sprite.name;
    }

    // Asks the condition once every 0.1 s (it may be a tap) until it holds or the time is up.
    public static bool WaitFor(Func<bool> condition, float seconds)
    {
        // The condition is asked before the first wait, so one that already holds costs no time. A
        // 60 s limit gives up after about 600 waits.
        for (float t = 0f; !condition(); t += 0.1f)
        {
            if (t >= seconds)
                return false;
            Host.Wait(0.1f);
        }
        return true;
    }

    // A saved game: levels 1..reached reached, the ones before done once; then the main screen.
    public static void SavedGame(int reached, int keys, int energy = 5)
    {
        Host.Start(null);
        for (int n = 1; n <= reached; n++)
            PlayerPrefs.SetInt(GameConstants.levelNumber + n, 1);
        for (int n = 1; n < reached; n++)
            PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + n, 1);
        PlayerPrefs.SetInt(GameConstants.keyValue, keys);
        // Energy starts at 5; energy 2 takes away 3, and energy 0 takes away all 5.
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(5 - energy);
    }
}
