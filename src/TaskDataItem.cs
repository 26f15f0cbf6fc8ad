/// <summary>
/// Pairs a task row with the player's saved progress and completion, each read from PlayerPrefs
/// under keys built from the task ID; the reward type and value pass straight through from the row.
/// </summary>
public class TaskDataItem
{
    public TaskData Data;
    private int nowProgress;
    private bool isComplete;

    public TaskDataItem(TaskData data)
    {
        Data = data;
        nowProgress = PlayerPrefsTools.GetInt("TaskProgress_" + data.ID, 0);
        isComplete = PlayerPrefsTools.GetBool("TaskComplete_" + data.ID, false);
    }

    /// <summary>
    /// Saved.
    /// </summary>
    public int NowProgress
    {
        get { return nowProgress; }
        set
        {
            // Saved as given; nothing here caps it at TaskRequired or marks the task complete.
            nowProgress = value;
            PlayerPrefsTools.SetData("TaskProgress_" + Data.ID, nowProgress);
        }
    }

    /// <summary>
    /// Saved. Setting it to true moves PlayerInfo.NowTaskID on to the next task.
    /// </summary>
    public bool IsComplete
    {
        get { return isComplete; }
        set
        {
            isComplete = value;
            PlayerPrefsTools.SetData("TaskComplete_" + Data.ID, isComplete);
            // Each set to true, repeated or not, adds one to NowTaskID; false only saves.
            if (isComplete)
            {
                Singletons<PlayerInfo>.Instance.NowTaskID += 1;
            }
        }
    }

    public RewardType TaskRewardType
    {
        get { return Data.RewardType; }
    }

    public double RewardValue
    {
        get { return Data.Reward; }
    }
}
