/// <summary>
/// A row of Config/Task.
/// </summary>
public class TaskData
{
    public int ID;
    public string Name;
    public string Des;
    public TaskType TaskType;
    public int TaskRequired;
    public RewardType RewardType;
    public double Reward;
}
