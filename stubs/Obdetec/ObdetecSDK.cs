// Stand-in for the Obdetec analytics SDK (a native plug-in that cannot run here). Each call prints one line
// with its arguments and is kept in Events, so the host can read what the game reported. See README.
using System;
using System.Collections.Generic;

public enum ADVType { INTERSTITIAL, REWARD }

public enum QuestStatus { START }

public enum QuestType { MAIN }

public static class ObdetecSDK
{
    /// <summary>Every call so far, one line each.</summary>
    public static List<string> Events = new List<string>();

    static void Record(string call, params object[] args)
    {
        string line = call + "(" + string.Join(", ", args) + ")";
        Events.Add(line);
        Console.WriteLine("[analytics] " + line);
    }

    public static void Init() { Record("Init"); }
    public static void SetPersonalizedAdAgree(bool agree) { Record("SetPersonalizedAdAgree", agree); }
    public static void LogAdvReady(string placement, ADVType type, bool ready) { Record("LogAdvReady", placement, type, ready); }
    public static void LogAdvOpen(string placement, ADVType type) { Record("LogAdvOpen", placement, type); }
    public static void LogAdvContentShow(string placement, ADVType type) { Record("LogAdvContentShow", placement, type); }
    public static void LogAdvContentClick(string placement, ADVType type) { Record("LogAdvContentClick", placement, type); }
    public static void LogAdvClose(string placement, ADVType type) { Record("LogAdvClose", placement, type); }
    public static void LogAdvRewarded(string placement) { Record("LogAdvRewarded", placement); }
    public static void LogByFlurry(string eventName) { Record("LogByFlurry", eventName); }
    public static void LogByFlurry(string eventName, KeyValuePair<string, string> pair) { Record("LogByFlurry", eventName, pair.Key + "=" + pair.Value); }
    public static void LogByBranch(string eventName) { Record("LogByBranch", eventName); }
    public static void LogByBranch(string eventName, KeyValuePair<string, string> pair) { Record("LogByBranch", eventName, pair.Key + "=" + pair.Value); }
    public static void LogClick(string eventName) { Record("LogClick", eventName); }

    public static void LogQuest(int questIndex, QuestStatus status, QuestType type, string questId, string questName, int value, int extra)
    {
        Record("LogQuest", questIndex, status, type, questId, questName, value, extra);
    }
}
