// Stand-in for the game's analytics client (CustomAnalytics): keeps and prints each event.
using System;
using System.Collections.Generic;

public static class CustomAnalytics
{
    // Every event logged, in order (for tests).
    public static readonly List<string> events = new List<string>();

    public static void logDesignEvent(string eventName)
    {
        Log("design " + eventName);
    }

    public static void log_select_content(string contentType, int itemId)
    {
        Log("select_content " + contentType + " " + itemId);
    }

    public static void earn_virtual_currency(string currency, int amount)
    {
        Log("earn_virtual_currency " + currency + " " + amount);
    }

    public static void spent_virtual_currency(string currency, int amount)
    {
        Log("spent_virtual_currency " + currency + " " + amount);
    }

    public static void logLevelStarted(string level, string subLevel)
    {
        Log("level_started " + level + " " + subLevel);
    }

    public static void logLevelCompleted(string level, string subLevel)
    {
        Log("level_completed " + level + " " + subLevel);
    }

    public static void logLevelFailed(string level, string subLevel)
    {
        Log("level_failed " + level + " " + subLevel);
    }

    public static void upgrade_item(string itemName, string detail)
    {
        Log("upgrade_item " + itemName + " " + detail);
    }

    static void Log(string e)
    {
        events.Add(e);
        Console.WriteLine("[analytics] " + e);
    }
}
