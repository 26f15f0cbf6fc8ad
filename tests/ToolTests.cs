using UnityEngine;
using Xunit;

public class ToolTests
{
    [Fact]
    public void EventListenersGetNullOneValueOrAllValues()
    {
        Game.Fresh();
        object got = "unset";
        EventDispatcher.Instance.AddListenerTrigger("E", value => got = value);
        EventDispatcher.Instance.InvokeTrigger("E");
        Assert.Null(got);
        EventDispatcher.Instance.InvokeTrigger("E", 7);
        Assert.Equal(7, got);
        EventDispatcher.Instance.InvokeTrigger("E", 7, 8);
        Assert.Equal(new object[] { 7, 8 }, got);
    }

    [Fact]
    public void TimesAndGoldAreWrittenForTheScreen()
    {
        string h, m, s;
        Assert.Equal("01:02:05", GameTools.TimeToString(out h, out m, out s, 3725));
        Assert.Equal("01h 02m 05s", h + " " + m + " " + s);
        Assert.Equal("999", GameTools.GoldToString(999));
        Assert.Equal("1.5K", GameTools.GoldToString(1500));
        Assert.Equal("1.23M", GameTools.GoldToString(1234567));
        Assert.Equal("2 B", GameTools.GoldToString(2e9, true, true, true));
        Assert.Equal("1234567", GameTools.GoldToString(1234567, false));
    }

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

    [Fact]
    public void BoxDiamondsStayInTheMapsRange()
    {
        Game.Start();
        MapDataItem map = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(2);
        Random.InitState(1);
        for (int i = 0; i < 50; i++)
        {
            Assert.InRange(NumericalFormula.GetBoxRewardDiamond(2), map.MinDiamond, map.MaxDiamond);
        }
    }
}
