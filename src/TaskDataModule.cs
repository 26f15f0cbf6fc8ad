using System.Collections.Generic;

public class TaskDataModule
{
    public List<TaskDataItem> listData = new List<TaskDataItem>();

    public TaskDataModule()
    {
        foreach (TaskData data in ConfigTable.Load<TaskData>("Task"))
        {
            listData.Add(new TaskDataItem(data));
        }
    }

    /// <summary>
    /// The task of PlayerInfo.NowTaskID; null past the last task (ID 0).
    /// </summary>
    public TaskDataItem GetNowTaskData()
    {
        int id = Singletons<PlayerInfo>.Instance.NowTaskID;
        return listData.Find(item => item.Data.ID == id);
    }
}
