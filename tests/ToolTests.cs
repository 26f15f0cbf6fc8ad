/*
 * Walks the task chain from a started game. Task 1 tracks FishingNumber, task 2 NowMapLevel, task
 * 3 NowShipLevel and task 4 crew unlocks; completing a task advances NowTaskID, and after the last
 * task it drops to 0 with no task data left.
 */
using Xunit;

public class ToolTests
{
    [Fact]
    public void TaskProgressMovesOnlyForTheCurrentTasksTypeAndCompletionMovesOn()
    {
        Game.Start();
        PlayerInfo player = Game.Player;
        TaskDataModule tasks = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>();
        player.FishingNumber = 1;
        Assert.Equal(1, tasks.GetNowTaskData().NowProgress);

        player.NowMapLevel = 3;
        tasks.GetNowTaskData().IsComplete = true;
        Assert.Equal(2, player.NowTaskID);
        Assert.Equal(3, tasks.GetNowTaskData().NowProgress);
        // Fishing no longer changes progress once task 2 is current.
        player.FishingNumber = 2;
        Assert.Equal(3, tasks.GetNowTaskData().NowProgress);

        player.NowShipLevel = 2;
        player.NowTaskID = 3;
        Assert.Equal(2, tasks.GetNowTaskData().NowProgress);
        Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData[1].IsUnLock = true;
        player.NowTaskID = 4;
        Assert.Equal(1, tasks.GetNowTaskData().NowProgress);

        tasks.GetNowTaskData().IsComplete = true;
        Assert.Equal(0, player.NowTaskID);
        player.FishingNumber = 3;
        Assert.Null(tasks.GetNowTaskData());
    }
}
