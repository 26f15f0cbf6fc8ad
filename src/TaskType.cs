/// <summary>
/// What a task counts toward; each TaskData row names one in TaskType.
/// </summary>
public enum TaskType
{
    CatchFish,
    LevelUpMap,
    LevelUpShip,
    CrewCount
}
