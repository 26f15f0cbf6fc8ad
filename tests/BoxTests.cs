/*
 * Drives the game's message boxes through the Game helpers: task, cash and diamond boxes, the
 * timed item box, the item box view, the seagull, the boost box and the fish star box. Each test
 * starts with Game.Start, which resets static state and uses a new prefs file. Tests press buttons
 * by path and check gold, diamonds, held items, labels and which groups are active. Several tests
 * keep the box reference from the first OpenBox and keep using it after reopening, so they depend
 * on MessageBoxView reusing the same clone of each box type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class BoxTests
{
    /// <summary>
    /// Every widget of a box sits under this path inside the box's clone; the helpers below prepend
    /// it.
    /// </summary>
    const string Root = "GameObject/Root/";

    /// <summary>
    /// Game.Click runs the onClick listeners directly, whatever interactable says. A repeated click
    /// therefore reaches the view's handler again, and paying only once has to come from the view
    /// itself.
    /// </summary>
    static void Click(MessageBoxBase box, string button) { Game.Click(box, Root + button); }

    static string Text(MessageBoxBase box, string label) { return Game.Text(box, Root + label); }

    /// <summary>
    /// Reads activeSelf, so a group counts as shown even if one of its parents is hidden.
    /// </summary>
    static bool Shown(MessageBoxBase box, string path) { return box.transform.Find(Root + path).gameObject.activeSelf; }

    static GameBoxInfoView OpenBox(RewardType type, GridItem item)
    {
        Game.Open(MessageBoxViewType.BoxInfo, type, item);
        return Game.Box<GameBoxInfoView>();
    }

    static TaskInfoView OpenTask()
    {
        Game.Open(MessageBoxViewType.TaskInfo);
        return Game.Box<TaskInfoView>();
    }

    /// <summary>
    /// Raises FishingNumber one step at a time, so the game sees every single catch and not one
    /// jump.
    /// </summary>
    static void Catch(int fish)
    {
        for (int i = 0; i < fish; i++)
        {
            Game.Player.FishingNumber++;
        }
    }

    static List<ItemDataItem> Items { get { return DataModuleManger.Instance.GetDataModule<ItemDataModule>().listData; } }

    /// <summary>
    /// Total count held across all item kinds, not the number of kinds.
    /// </summary>
    static int ItemsHeld { get { return Items.Sum(item => item.Num); } }

    /// <summary>
    /// The assertions imply a first task of ten catches: five give the slider 5/10 = 0.5 with claim
    /// disabled, and ten enable claim.
    /// </summary>
    [Fact]
    public void TaskPanelShowsProgressAndPaysOnceWhenDoneThenShowsTheNextTask()
    {
        Game.Start();
        Catch(5);
        TaskInfoView task = OpenTask();
        Assert.Equal(0.5f, Game.At<Slider>(task, Root + "Slider").value);
        Assert.False(Game.At<Button>(task, Root + "btnClaim").interactable);

        Catch(5);
        task = OpenTask();
        Assert.True(Game.At<Button>(task, Root + "btnClaim").interactable);
        double gold = Game.Player.Gold;
        // A second click on the closed task must not pay again: gold rises by 200 once.
        Click(task, "btnClaim");
        Click(task, "btnClaim");
        Assert.Equal(gold + 200, Game.Player.Gold);
        // The tip is a TipsView clone under UIRoot, not a child of the box.
        Assert.Equal("+200", Game.Text(ViewManager.Instance.UIRoot, "TipsView(Clone)/lblText"));
        Assert.False(task.gameObject.activeSelf);

        task = OpenTask();
        Assert.Equal("#2", Text(task, "picTaskIndexBg/picTaskIndexBg/lblTaskIndex"));
        Assert.Equal("New Waters", Text(task, "lblTitle"));
    }

    /// <summary>
    /// A claim pays 500. The video pays eight times that, so 8 × 500 = 4000 more than the earlier
    /// gold + 500. The diamond video pays 5 to 10, and closing pays nothing. Every path removes the
    /// board item.
    /// </summary>
    [Fact]
    public void CashBoxPaysByClaimOrEightfoldByVideoAndDiamondBoxByVideoOrCloseRemovesIt()
    {
        Game.Start();
        double gold = Game.Player.Gold;
        int diamond = Game.Player.Diamond;
        GridItem cash = Game.BoardItem();
        GameBoxInfoView box = OpenBox(RewardType.Gold, cash);
        Assert.Equal("Reward: 500", Text(box, "lblRewardValue"));
        Click(box, "GroupGoldBtn/btnClaim");
        Assert.Equal(gold + 500, Game.Player.Gold);
        // Uses UnityEngine.Object's ==, under which a destroyed board item compares equal to null,
        // so this checks that the item was destroyed.
        Assert.True(cash == null);

        cash = Game.BoardItem();
        OpenBox(RewardType.Gold, cash);
        Click(box, "GroupGoldBtn/btnVideo");
        Assert.Equal(gold + 500 + 4000, Game.Player.Gold);
        Assert.True(cash == null);

        GridItem diamondBox = Game.BoardItem();
        OpenBox(RewardType.Diamond, diamondBox);
        Assert.Equal("Contains 5-10", Text(box, "lblDes"));
        Click(box, "GroupDiamondBtn/btnVideo");
        Assert.InRange(Game.Player.Diamond - diamond, 5, 10);
        Assert.True(diamondBox == null);

        diamond = Game.Player.Diamond;
        diamondBox = Game.BoardItem();
        OpenBox(RewardType.Diamond, diamondBox);
        Click(box, "GroupDiamondBtn/btnClose");
        Assert.Equal(diamond, Game.Player.Diamond);
        Assert.True(diamondBox == null);
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void TimedItemBoxCountsDownAndItsVideoEndsTheWaitThenClaimOpensTheItemBox()
    {
        Game.Start();
        GridItem timed = Game.BoardItem(5);
        // The arguments are no reward type, the board item, and a wait of 5 seconds.
        Game.Open(MessageBoxViewType.ItemUnLock, null, timed, 5);
        ItemUnlockInfoView box = Game.Box<ItemUnlockInfoView>();
        Assert.Equal("Opens in:00:00:05", Text(box, "lblOpenTime"));
        // Game.Run(2) steps twenty 0.1 s frames, so the label counts down from 5 to 3.
        Game.Run(2);
        Assert.Equal("Opens in:00:00:03", Text(box, "lblOpenTime"));
        Assert.False(Shown(box, "GroupBtnReward"));

        // The video ends the wait at once: the reward group replaces the video group and the
        // countdown label is emptied.
        Click(box, "GroupBtnVideo/btnVideo");
        Assert.True(Shown(box, "GroupBtnReward"));
        Assert.False(Shown(box, "GroupBtnVideo"));
        Assert.Equal("", Text(box, "lblOpenTime"));

        // Claiming destroys the timed board item and opens OpenItemBoxView; one tap on its
        // background then grants the single item.
        Click(box, "GroupBtnReward/btnReward");
        Assert.True(timed == null);
        Game.Click(Game.View<OpenItemBoxView>(), "picBg");
        Assert.Equal(1, ItemsHeld);
    }

    [Fact]
    public void ItemBoxShowsAndCountsTheNextItemOnEachTapAndTheTapAfterTheLastCloses()
    {
        Game.Start();
        OpenItemBoxView view = Game.View<OpenItemBoxView>();
        // Items 0 and 2 are queued, and item 1 is skipped. The Num arrays below show that each tap
        // grants only the item it reveals.
        ViewManager.Instance.OpenView<OpenItemBoxView>(new List<ItemDataItem> { Items[0], Items[2] }, null);
        Game.Click(view, "picBg");
        Assert.Equal(new[] { 1, 0, 0 }, Items.Select(item => item.Num));
        Assert.Equal("Item_01", Game.At<Image>(view, "GroupItem/picIconMask/picIcon").sprite.name);
        Game.Click(view, "picBg");
        Assert.Equal(new[] { 1, 0, 1 }, Items.Select(item => item.Num));
        Assert.Equal("Item_03", Game.At<Image>(view, "GroupItem/picIconMask/picIcon").sprite.name);
        Assert.True(view.gameObject.activeSelf);

        // The third tap has no item left, so it closes the view; two items were granted in total.
        Game.Click(view, "picBg");
        Assert.False(view.gameObject.activeSelf);
        Assert.Equal(2, ItemsHeld);
    }

    [Fact]
    public void SeagullVideoShowsTheRewardAndClaimGrantsIt()
    {
        Game.Start();
        int diamond = Game.Player.Diamond;
        Game.Open(MessageBoxViewType.Seagull);
        SeagullInfoView gull = Game.Box<SeagullInfoView>();
        // The video only reveals the claim group and the amount; diamonds stay unchanged until the
        // claim.
        Click(gull, "GroupBtnVideo/btnVideo");
        Assert.True(Shown(gull, "GroupBtnClaim"));
        Assert.Equal(diamond, Game.Player.Diamond);
        // The label reads like "Reward:7"; removing the prefix leaves the number, which the claim
        // must then pay.
        int shown = int.Parse(Text(gull, "GroupReward/lblRewardValue").Replace("Reward:", ""));
        Assert.InRange(shown, 5, 10);

        Click(gull, "GroupBtnClaim/btnClaim");
        Assert.Equal(diamond + shown, Game.Player.Diamond);
        Assert.False(gull.gameObject.activeSelf);
    }

    [Fact]
    public void BoostBoxShowsTimeLeftAndMultiplierAndItsVideoSpinsTheWheel()
    {
        Game.Start();
        // 90 seconds format as "00h 01m 30s"; after one second of frames the remaining time is 89.
        Game.Player.EarningsMultiple = 3;
        Game.Player.EarningsMultipleTime = 90;
        Game.Open(MessageBoxViewType.SpinInfo, Game.BoardItem());
        SpinInfoView spin = Game.Box<SpinInfoView>();
        Assert.Equal("Ends in 00h 01m 30s", Text(spin, "lblTime"));
        Assert.Equal("X3", Text(spin, "lblRewardValue"));
        Game.Run(1);
        Assert.Equal("Ends in 00h 01m 29s", Text(spin, "lblTime"));

        Click(spin, "btnVideo");
        Assert.InRange(Game.Player.EarningsMultiple, 2, 5);
        // The video adds TurntableTime to the 89 seconds left and draws a new multiplier from 2 to
        // 5.
        Assert.Equal(89 + GameConfigs.TurntableTime, Game.Player.EarningsMultipleTime);
        Assert.True(Game.View<MainView>().turntableView.gameObject.activeSelf);
        Assert.False(spin.gameObject.activeSelf);
        // The extra 0.1 s makes sure a frame falls past the spin time, since Game.Run steps in 0.1
        // s frames.
        Game.Run(GameConfigs.TurntableSpinTime + 0.1f);
        Assert.False(Game.View<MainView>().turntableView.gameObject.activeSelf);
    }

    [Fact]
    public void FishStarBoxShowsTheFishWithItsIconAndCloseRemovesItAndShowsTheStars()
    {
        Game.Start();
        FishDataModule fish = DataModuleManger.Instance.GetDataModule<FishDataModule>();
        GetFishStarView box = Game.Box<GetFishStarView>();
        string stars = "GroupTop/lblFishStar";
        foreach (int id in new[] { 1, 5 })
        {
            // listData is indexed from 0, so fish id 1 is entry 0 and id 5 is entry 4.
            FishDataItem caught = fish.listData[id - 1];
            caught.IsGet = true;
            GridItem item = Game.BoardItem();
            Game.Open(MessageBoxViewType.FishStar, caught, item);
            // Fish 5 is the boss: it shows the boss icon and is worth five stars. Fish 1 shows the
            // plain icon and is worth one.
            bool boss = id == 5;
            Assert.Equal(caught.Data.Name, Text(box, "lblName"));
            Assert.Equal(boss ? "5" : "1", Text(box, "btnClose/lblStar"));
            Assert.Equal(boss, Shown(box, "picIconBg/picMask/picBossIcon"));
            Assert.Equal(!boss, Shown(box, "picIconBg/picMask/picFishIcon"));
            // The main view's total is only raised when the box closes: 0 then 1 for fish 1, and 1
            // then 1 + 5 = 6 for the boss.
            Assert.Equal(boss ? "1" : "0", Game.Text(Game.View<MainView>(), stars));

            Click(box, "btnClose");
            Assert.True(item == null);
            Assert.Equal(boss ? "6" : "1", Game.Text(Game.View<MainView>(), stars));
        }
    }

    /// <summary>
    /// After a video box pays 8 × 500 = 4000, the next box still shows and pays 500, so the total
    /// is 4500.
    /// </summary>
    [Fact]
    public void APaidCashBoxDoesNotPayAgainAndTheNextBoxPaysItsOwnAmount()
    {
        Game.Start();
        double gold = Game.Player.Gold;
        GameBoxInfoView box = OpenBox(RewardType.Gold, Game.BoardItem());
        Click(box, "GroupGoldBtn/btnVideo");
        Assert.Equal(gold + 4000, Game.Player.Gold);

        OpenBox(RewardType.Gold, Game.BoardItem());
        Assert.Equal("Reward: 500", Text(box, "lblRewardValue"));
        Click(box, "GroupGoldBtn/btnClaim");
        Assert.Equal(gold + 4500, Game.Player.Gold);
    }

    [Fact]
    public void ABoxClosedWithoutAClaimIsShownAgainOnTheBoard()
    {
        Game.Start();
        GameBoxInfoView box = OpenBox(RewardType.Gold, Game.BoardItem());
        Click(box, "GroupGoldBtn/btnClaim");
        double gold = Game.Player.Gold;
        GridItem cash = Game.BoardItem();
        OpenBox(RewardType.Gold, cash);
        // Closing through ViewManager bypasses every button. The board item hidden by BoardItem
        // must become active again, and nothing is paid.
        ViewManager.Instance.CloseView<MessageBoxView>();
        Assert.True(cash.gameObject.activeSelf);
        Assert.Equal(gold, Game.Player.Gold);

        GridItem timed = Game.BoardItem(60);
        // The same holds for a timed item box with a 60 second wait.
        Game.Open(MessageBoxViewType.ItemUnLock, null, timed, 60);
        ViewManager.Instance.CloseView<MessageBoxView>();
        Assert.True(timed.gameObject.activeSelf);
    }

    [Fact]
    public void TheDiamondAmountIsKeptUntilPaid()
    {
        Game.Start();
        // Both draws use seed 1, so the game's next Range(5, 11) repeats rolled. Range's integer
        // upper bound is exclusive, so rolled lies from 5 to 10.
        UnityEngine.Random.InitState(1);
        int rolled = UnityEngine.Random.Range(5, 11);
        UnityEngine.Random.InitState(1);
        int diamond = Game.Player.Diamond;
        GameBoxInfoView box = OpenBox(RewardType.Diamond, Game.BoardItem());
        // Closing pays nothing, yet the later video box must pay exactly rolled.
        Click(box, "GroupDiamondBtn/btnClose");
        Assert.Equal(diamond, Game.Player.Diamond);

        OpenBox(RewardType.Diamond, Game.BoardItem());
        Click(box, "GroupDiamondBtn/btnVideo");
        Assert.Equal(diamond + rolled, Game.Player.Diamond);
    }

    /// <summary>
    /// The icons show the seagull giving diamonds twice and then an item box. The third reward
    /// comes after Restart, so the order is kept in the save.
    /// </summary>
    [Fact]
    public void SeagullGivesDiamondsTwiceThenAnItemBoxAndKeepsTheOrderAcrossARestart()
    {
        Game.Start();
        Assert.Equal("UI_Icon_14", SeagullReward());
        Assert.Equal("UI_Icon_14", SeagullReward());
        Game.Restart();
        Assert.Equal("UI_Icon_12", SeagullReward());
        // The third reward opens the item box view, and one tap collects its single item.
        Game.Click(Game.View<OpenItemBoxView>(), "picBg");
        Assert.Equal(1, ItemsHeld);
    }

    /// <summary>
    /// Reads the icon after the video and before the claim, because the claim closes the box.
    /// </summary>
    static string SeagullReward()
    {
        Game.Open(MessageBoxViewType.Seagull);
        SeagullInfoView gull = Game.Box<SeagullInfoView>();
        Click(gull, "GroupBtnVideo/btnVideo");
        string icon = Game.At<Image>(gull, Root + "picIcon").sprite.name;
        Click(gull, "GroupBtnClaim/btnClaim");
        return icon;
    }
}
