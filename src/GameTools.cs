using System;
using System.Globalization;
using UnityEngine;

public static class GameTools
{
    /// <summary>
    /// GameManager saves the quit time under this key, as a double of Unix seconds.
    /// </summary>
    public const string QuitTimeKey = "GameManager_QuitTime_";

    private static readonly string[] GoldUnits = { "", "K", "M", "B", "T" };

    public static T FindComponent<T>(Transform parent, string path) where T : Component
    {
        return parent.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// Returns "hh:mm:ss" and gives the parts as "00h", "00m" and "00s".
    /// </summary>
    public static string TimeToString(out string h, out string m, out string s, int seconds)
    {
        int hour = seconds / 3600;
        int min = seconds % 3600 / 60;
        int sec = seconds % 60;
        h = hour.ToString("00") + "h";
        m = min.ToString("00") + "m";
        s = sec.ToString("00") + "s";
        return string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
    }

    /// <summary>
    /// Whole seconds since the saved quit time; 0 when none was saved.
    /// </summary>
    public static int GetOffLineTime()
    {
        double quitTime = PlayerPrefsTools.GetDouble(QuitTimeKey, 0);
        if (quitTime <= 0)
        {
            return 0;
        }
        double now = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
        return (int)Math.Max(0, now - quitTime);
    }

    /// <summary>
    /// Moves the current task on when it is of this type. There is no current task past the last
    /// one (NowTaskID 0).
    /// </summary>
    public static void SetTaskProgress(TaskType type)
    {
        TaskDataItem task = DataModuleManger.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
        if (task == null || task.Data.TaskType != type)
        {
            return;
        }
        PlayerInfo player = Singletons<PlayerInfo>.Instance;
        switch (type)
        {
            case TaskType.CatchFish:
                task.NowProgress += 1;
                break;
            case TaskType.LevelUpMap:
                task.NowProgress = player.MaxMapLevel;
                break;
            case TaskType.LevelUpShip:
                task.NowProgress = player.MaxShipLevel;
                break;
            case TaskType.CrewCount:
                task.NowProgress = DataModuleManger.Instance.GetDataModule<CrewDataModule>().GetUnlockListData().Count;
                break;
        }
    }

    public static string GetIconNameByRewardType(RewardType type)
    {
        switch (type)
        {
            case RewardType.Diamond:
                return "UI_Icon_14";
            case RewardType.Gold:
                return "UI_Icon_15";
            default:
                return "UI_Icon_12";
        }
    }

    /// <summary>
    /// Adds gold or diamonds; TipType.Main also shows "+amount".
    /// </summary>
    public static void SetValueByRewardType(RewardType type, double value, TipType tip = TipType.None)
    {
        if (type == RewardType.Gold)
        {
            Singletons<PlayerInfo>.Instance.Gold += value;
        }
        else if (type == RewardType.Diamond)
        {
            Singletons<PlayerInfo>.Instance.Diamond += (int)value;
        }
        if (tip == TipType.Main)
        {
            TipsView.ShowTips("+" + GoldToString(value));
        }
    }

    /// <summary>
    /// 1234567 gives "1.23M" (cut, not rounded, to two decimals at most; trailing zeros dropped).
    /// isDecimal = false drops the decimals, isSpace puts a space before the unit, and
    /// isUnit = false gives the plain whole number.
    /// </summary>
    public static string GoldToString(double value, bool isUnit = true, bool isDecimal = true, bool isSpace = false)
    {
        int unit = 0;
        while (isUnit && unit < GoldUnits.Length - 1 && value >= 1000)
        {
            value /= 1000;
            unit++;
        }
        double shown = Math.Floor(value);
        if (isUnit && isDecimal)
        {
            // The small margin keeps 1.23 from showing as 1.22 after the divisions.
            shown = Math.Floor(value * 100 + 1e-6) / 100;
        }
        string text = shown.ToString("0.##", CultureInfo.InvariantCulture);
        if (unit > 0)
        {
            text += (isSpace ? " " : "") + GoldUnits[unit];
        }
        return text;
    }

    public static TweenElement PlayTweenElement(TweenElement twn, Transform target, TweentriggerType type)
    {
        twn = GetTweenElement(twn, target);
        twn.Play(true);
        return twn;
    }

    public static TweenElement PlayReverseTweenElement(TweenElement twn, Transform target, TweentriggerType type)
    {
        twn = GetTweenElement(twn, target);
        twn.Play(false);
        return twn;
    }

    private static TweenElement GetTweenElement(TweenElement twn, Transform target)
    {
        if (twn == null)
        {
            twn = target.GetComponent<TweenElement>();
        }
        if (twn == null)
        {
            twn = target.gameObject.AddComponent<TweenElement>();
        }
        return twn;
    }
}
