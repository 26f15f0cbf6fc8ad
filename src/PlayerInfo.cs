/*
 * Keeps the player's progress and upgrade modifiers in one singleton. Init reads them from
 * PlayerPrefsTools keys, and the property setters clamp values, and some of them save, fire
 * EventDispatcher events or log to SDKManager. Setting NowShipLevel or NowMapLevel runs
 * OnShipLevelUp or OnMapLevelUp, which raise the recorded maximum, rebuild unlocked skills or open
 * crews, and update the scene. FishingNumber counts catches and drives the first crew unlock, a
 * crew video countdown and fish experience. GameReset folds that experience into a lasting earning
 * bonus and returns ship, map and gold to their start. isInit stays true until Init ends and holds
 * back analytics and map effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfo : Singletons<PlayerInfo>
{
    /// <summary>
    /// Becomes true when the crew video countdown in FishingNumber reaches zero; while it is true,
    /// that countdown does not fire again.
    /// </summary>
    public static bool IsCrewVideo = false;
    private int diamond = 0;

    private double gold = 0;

    /// <summary>
    /// The Add* modifier fields are loaded in Init, but their setters do not write back to
    /// PlayerPrefsTools.
    /// </summary>
    private float addFishingGold = 0f;
    private float addFishNumber = 0;
    private float addAutoFishingSpeed = 0f;
    private float addAutoFishingProbability = 0f;
    private float addOffLineGold = 0f;

    private float addDriftBoxGold = 0f;

    private int addShoalOfFishNumber = 0;

    private float addRefreshShoalOfFish = 0;

    private float refreshSpecialFishTime;

    private float addRefreshSpercialFish = 0;

    private float addSpercialFishProbability;

    private float addSpercialFishPrice = 0;

    private float addAttack = 0;

    private float addBossFishPrice = 0;

    private float addRefreshBoxProbability = 0;

    private float addRefreshBoxTime = 0;

    /// <summary>
    /// Lower and upper bound loaded from one "min;max" string; Init falls back to 0 and 3.
    /// </summary>
    private int minAddFishBody = 0;
    private int maxAddFishBody;

    private int maxOffLineTime;

    /// <summary>
    /// A multiplier that starts at 1, and its setter never lets it fall below 1.
    /// </summary>
    private int addAllGoldReward = 1;

    private double secondGold = 0;

    private int nowShipLevel;
    private int maxShipLevel;
    private int nowMapLevel = 1;
    private int maxMapLevel = 1;

    private int fishingNumber = 0;
    /// <summary>
    /// Countdown of catches left before the crew video event; CheckCrewVideoCD sets it and each
    /// FishingNumber set lowers it by one.
    /// </summary>
    private int fishingCount = 0;

    private int nowTaskID;
    /// <summary>
    /// Current earnings multiplier and its remaining time, which Init shortens by the offline time.
    /// </summary>
    private int earningsMultiple;
    private int earningsMultipleTime = 0;

    private float fishedExp = 0;
    private float nowFishExp = 0;

    private int earningBonus = 0;
    private int lastEarningBonus = 0;

    private float expMultiple = 0;

    private int gameResetCount = 0;

    public List<SkillDataItem> listSkill = new List<SkillDataItem>();

    /// <summary>
    /// True from construction until the end of Init. While it is true, MaxShipLevel and
    /// OnMapLevelUp skip analytics, and OnMapLevelUp also skips the trailing effect and the boss
    /// fish.
    /// </summary>
    private bool isInit = true;
    public void Init()
    {
        // Diamond and gold are written to the fields directly, so their setters' analytics, guide
        // check and change events do not run.
        gold = PlayerPrefsTools.GetDouble("PlayerInfo_Gold_", 0);
        diamond = PlayerPrefsTools.GetInt("PlayerInfo_Diamond_", 0);
        earningBonus = PlayerPrefsTools.GetInt("EarningBonus", 0);
        // The saved maximum is set on the field before NowMapLevel, so OnMapLevelUp compares the
        // saved current map with it and raises MaxMapLevel only if that map is higher. With isInit
        // still true, it opens crews and sets the background but skips the trailing effect and the
        // boss fish.
        maxMapLevel = PlayerPrefsTools.GetInt("MaxMapLevel_", 1);
        NowMapLevel = PlayerPrefsTools.GetInt("PlayerInfo_NowMapID_", 1);
        // Setting the ship level rebuilds listSkill and raises MaxShipLevel only past the record
        // loaded here. The ship data module must already be loaded, or the level is not applied.
        maxShipLevel = PlayerPrefsTools.GetInt("MaxShipLevel_", 0);
        NowShipLevel = PlayerPrefsTools.GetInt("NowShipLevel_", 1);

        //可叠加属性
        AddFishingGold = PlayerPrefsTools.GetFloat("PlayerInfo_AddFishingGold_", 0f);
        // The property setter calls FishPointManager.CreateFishShadow(false), so
        // FishPointManager.instance must exist before Init runs.
        AddFishNumber = PlayerPrefsTools.GetFloat("PlayerInfo_AddFishNumber_", 0f);
        AddAutoFishingSpeed = PlayerPrefsTools.GetFloat("PlayerInfo_AddAutoFishingSpeed_", 0f);
        AddAutoFishingProbability = PlayerPrefsTools.GetFloat("PlayerInfo_AddAutoFishingProbability_", 0f);
        AddOffLineGold = PlayerPrefsTools.GetFloat("PlayerInfo_AddOffLineGold_", 0f);
        AddDriftBoxGold = PlayerPrefsTools.GetFloat("PlayerInfo_AddDriftBoxGold_", 0f);
        // Defaults to 150 rather than 0, and its setter applies no lower bound.
        AddShoalOfFishNumber = PlayerPrefsTools.GetInt("PlayerInfo_AddShoalOfFishNumber_", 150);
        AddRefreshShoalOfFish = PlayerPrefsTools.GetFloat("PlayerInfo_AddRefreshShoalOfFish_", 0f);

        // Defaults to 1, the same floor its setter enforces.
        AddAllGoldReward = PlayerPrefsTools.GetInt("PlayerInfo_AddAllGoldReward_", 1);

        RefreshSpecialFishTime = PlayerPrefsTools.GetFloat("PlayerInfo_RefreshSpecialFishTime_", 30);
        AddRefreshSpercialFish = PlayerPrefsTools.GetFloat("PlayerInfo_AddRefreshSpercialFish_", 0f);
        // Defaults to 0.5; this setter and the RefreshSpecialFishTime setter have no lower bound.
        AddSpercialFishProbability = PlayerPrefsTools.GetFloat("PlayerInfo_AddSpercialFishProbability_", 0.5f);
        AddSpercialFishPrice = PlayerPrefsTools.GetFloat("PlayerInfo_AddSpercialFishPrice_", 0f);

        AddAttack = PlayerPrefsTools.GetFloat("PlayerInfo_AddAttack_", 0f);
        AddBossFishPrice = PlayerPrefsTools.GetFloat("PlayerInfo_AddBossFishPrice_", 0f);

        AddRefreshBoxProbability = PlayerPrefsTools.GetFloat("PlayerInfo_AddRefreshBoxProbability_", 0f);
        AddRefreshBoxTime = PlayerPrefsTools.GetFloat("PlayerInfo_AddRefreshBoxTime_", 0f);

        // An empty string splits into one empty piece, so it falls to the 0 and 3 defaults. "1;4"
        // gives 1 and 4, while a piece that is not an integer makes int.Parse throw.
        string[] fishBodyArr = PlayerPrefsTools.GetString("PlayerInfo_AddFishBody_", string.Empty).Split(';');

        if (fishBodyArr != null && fishBodyArr.Length == 2)
        {
            MinAddFishBody = int.Parse(fishBodyArr[0]);
            MaxAddFishBody = int.Parse(fishBodyArr[1]);
        }
        else
        {
            MinAddFishBody = 0;
            MaxAddFishBody = 3;
        }
        // The default passed is 60 * 60 = 3600, and the setter has no bounds.
        MaxOffLineTime = PlayerPrefsTools.GetInt("PlayerInfo_MaxOffLineTime", 60 * 60);
        SecondGold = PlayerPrefsTools.GetDouble("PlayerInfo_SecondGold_", 0);
        // The NowTaskID setter reads TaskDataModule and updates task progress, so that module must
        // be loaded and hold at least one task.
        NowTaskID = PlayerPrefsTools.GetInt("NowTaskID_", 1);

        earningsMultiple = PlayerPrefsTools.GetInt("EarningsMultiple", 1);
        earningsMultipleTime = PlayerPrefsTools.GetInt("EarningsMultipleTime", 0);
        // The value from GameTools.GetOffLineTime() is taken off the remaining time. A stored 300
        // with 500 taken off gives -200, which resets the time to 0 and the multiplier to 1; a
        // result of exactly 0 keeps the multiplier. These writes bypass the properties, so nothing
        // is saved or announced here.
        earningsMultipleTime -= GameTools.GetOffLineTime();
        if (earningsMultipleTime < 0)
        {
            earningsMultipleTime = 0;
            earningsMultiple = 1;
        }
        nowFishExp = PlayerPrefsTools.GetFloat("NowFishExp", 0);
        fishedExp = PlayerPrefsTools.GetFloat("FishedExp", 0);

        LastEarningBonus = PlayerPrefsTools.GetInt("LastEarningBonus", 0);
        expMultiple = PlayerPrefsTools.GetFloat("ExpMultiple", 0);
        gameResetCount = PlayerPrefsTools.GetInt("GameResetCount", 0);
        // From here on, setters log analytics, and OnMapLevelUp shows the trailing effect and
        // spawns the boss fish.
        isInit = false;
    }
    public int Diamond
    {
        get { return diamond; }
        set
        {
            // Only the size of the change is logged, as a gain or a spend: going from 50 to 80
            // logs 30 under AddDianmondNum. Setting the same value logs nothing but still fires
            // OnDiamondChange, and the amount is not saved here.
            if (value > diamond)
            {
                int getNum = value - diamond;
                SDKManager.LogQuest(getNum, QuestStatus.START, ZALBEDORPoint.AddDianmondNum);
                SDKManager.LogByFlurry(ZALBEDORPoint.AddDianmondNum, getNum.ToString());
                SDKManager.LogByBranch(ZALBEDORPoint.AddDianmondNum, getNum.ToString());
               
            }
            else if (diamond > value)
            {
                int costNum = diamond - value;
                SDKManager.LogQuest(costNum, QuestStatus.START, ZALBEDORPoint.ConsumeDiamondNum);
                SDKManager.LogByFlurry(ZALBEDORPoint.ConsumeDiamondNum, costNum.ToString());
                SDKManager.LogByBranch(ZALBEDORPoint.ConsumeDiamondNum, costNum.ToString());
            }
            diamond = value;
            EventDispatcher.Instance.InvokeTrigger("OnDiamondChange", value);
        }
    }


    public double Gold
    {
        get { return gold; }
        set
        {
            gold = value;
            if (gold < 0)
            {
                gold = 0;
            }
            // Negative results become 0, then Math.Round(x, 0) rounds half to even: 12.5 becomes
            // 12 and 13.5 becomes 14.
            gold = Math.Round(gold, 0);
            // While guide 3 has played and guide 4 has not, reaching 200 gold starts guide 4.
            // NewUserGuideView.instance must therefore exist whenever gold is set.
            if (NewUserGuideView.instance.GetGuideItem(3).IsPlay && !NewUserGuideView.instance.GetGuideItem(4).IsPlay)
            {
                if (gold >= 200)
                {
                    NewUserGuideView.instance.StartGuide(4);
                }
            }
            // The event carries the rounded value; gold is not saved in this setter.
            EventDispatcher.Instance.InvokeTrigger("OnGoldChange", Gold);
        }
    }

    /// <summary>
    /// 钓鱼奖励系数
    /// </summary>
    public float AddFishingGold
    {
        get { return addFishingGold; }
        set
        {
            addFishingGold = value;
            if (addFishingGold < 0)
            {
                addFishingGold = 0;
            }
        }
    }

    public float AddFishNumber
    {
        get { return addFishNumber; }
        set
        {
            addFishNumber = value;
            if (addFishNumber < 0)
            {
                addFishNumber = 0;
            }
            // Every assignment, even an unchanged one, rebuilds the fish shadows.
            FishPointManager.instance.CreateFishShadow(false);
        }
    }

    /// <summary>
    /// 自动钓鱼速度
    /// </summary>
    public float AddAutoFishingSpeed
    {
        get { return addAutoFishingSpeed; }
        set
        {
            addAutoFishingSpeed = value;
            if (addAutoFishingSpeed < 0)
            {
                addAutoFishingSpeed = 0;
            }
        }
    }

    /// <summary>
    /// 自动钓鱼概率
    /// </summary>
    public float AddAutoFishingProbability
    {
        get { return addAutoFishingProbability; }
        set
        {
            addAutoFishingProbability = value;
            if (addAutoFishingProbability < 0)
            {
                addAutoFishingProbability = 0;
            }
        }
    }

    /// <summary>
    /// 离线收益
    /// </summary>
    public float AddOffLineGold
    {
        get { return addOffLineGold; }
        set
        {
            addOffLineGold = value;
            if (addOffLineGold < 0)
            {
                addOffLineGold = 0;
            }
        }
    }

    /// <summary>
    /// 漂流瓶奖励系数
    /// </summary>
    public float AddDriftBoxGold
    {
        get { return addDriftBoxGold; }
        set
        {
            addDriftBoxGold = value;
            if (addDriftBoxGold < 0)
            {
                addDriftBoxGold = 0;
            }
        }
    }

    /// <summary>
    /// 一次刷新出鱼数量增加
    /// </summary>
    public int AddShoalOfFishNumber
    {
        get { return addShoalOfFishNumber; }
        set
        {
            addShoalOfFishNumber = value;
        }
    }

    /// <summary>
    /// 刷新出鱼时间？
    /// </summary>
    public float AddRefreshShoalOfFish
    {
        get { return addRefreshShoalOfFish; }
        set
        {
            addRefreshShoalOfFish = value;
            if (addRefreshShoalOfFish < 0)
            {
                addRefreshShoalOfFish = 0;
            }
        }
    }

    /// <summary>
    /// 通关奖励增加倍数
    /// </summary>
    public int AddAllGoldReward
    {
        get { return addAllGoldReward; }
        set
        {
            addAllGoldReward = value;
            if (addAllGoldReward < 1)
            {
                addAllGoldReward = 1;
            }
        }
    }

    /// <summary>
    /// 珍稀鱼刷新时间
    /// </summary>
    public float RefreshSpecialFishTime
    {
        get { return refreshSpecialFishTime; }
        set
        {
            refreshSpecialFishTime = value;
        }
    }

    /// <summary>
    /// 珍稀鱼刷新数量？
    /// </summary>
    public float AddRefreshSpercialFish
    {
        get { return addRefreshSpercialFish; }
        set
        {
            addRefreshSpercialFish = value;
            if (addRefreshSpercialFish < 0)
            {
                addRefreshSpercialFish = 0;
            }
        }
    }

    /// <summary>
    /// 珍稀鱼出现概率
    /// </summary>
    public float AddSpercialFishProbability
    {
        get { return addSpercialFishProbability; }
        set
        {
            addSpercialFishProbability = value;
        }
    }

    /// <summary>
    /// 珍稀鱼奖励
    /// </summary>
    public float AddSpercialFishPrice
    {
        get { return addSpercialFishPrice; }
        set
        {
            addSpercialFishPrice = value;
            if (addSpercialFishPrice < 0)
            {
                addSpercialFishPrice = 0;
            }
        }
    }

    /// <summary>
    /// 攻击力
    /// </summary>
    public float AddAttack
    {
        get { return addAttack; }
        set
        {
            addAttack = value;
            if (addAttack < 0)
            {
                addAttack = 0;
            }
        }
    }

    /// <summary>
    /// BOSS奖励
    /// </summary>
    public float AddBossFishPrice
    {
        get { return addBossFishPrice; }
        set
        {
            addBossFishPrice = value;
            if (addBossFishPrice < 0)
            {
                addBossFishPrice = 0;
            }
        }
    }

    /// <summary>
    /// 概率刷新宝箱
    /// </summary>
    public float AddRefreshBoxProbability
    {
        get { return addRefreshBoxProbability; }
        set
        {
            addRefreshBoxProbability = value;
            if (addRefreshBoxProbability < 0)
            {
                addRefreshBoxProbability = 0;
            }
        }
    }

    /// <summary>
    /// 刷新宝箱时间
    /// </summary>
    public float AddRefreshBoxTime
    {
        get { return addRefreshBoxTime; }
        set
        {
            addRefreshBoxTime = value;
            if (addRefreshBoxTime < 0)
            {
                addRefreshBoxTime = 0;
            }
        }
    }



    /// <summary>
    /// 最低收集鱼鱼体数
    /// </summary>
    public int MinAddFishBody
    {
        get { return minAddFishBody; }
        set
        {
            minAddFishBody = value;
            if (minAddFishBody < 0)
            {
                minAddFishBody = 0;
            }
        }
    }

    /// <summary>
    /// 最高收集鱼鱼体数
    /// </summary>
    public int MaxAddFishBody
    {
        get { return maxAddFishBody; }
        set
        {
            maxAddFishBody = value;
            if (maxAddFishBody < 0)
            {
                // A negative value becomes 3, not 0, matching the fallback in Init.
                maxAddFishBody = 3;
            }
        }
    }

    /// <summary>
    /// 最多离线几个小时
    /// </summary>
    public int MaxOffLineTime
    {
        get { return maxOffLineTime; }
        set
        {
            maxOffLineTime = value;
        }
    }

    /// <summary>
    /// /每秒增加金币
    /// </summary>
    public double SecondGold
    {
        get { return secondGold; }
        set
        {
            secondGold = value;
            if (secondGold < 0)
            {
                secondGold = 0;
            }
        }
    }

    /// <summary>
    /// 当前地图ID
    /// </summary>
    public int NowMapLevel
    {
        get { return nowMapLevel; }
        set
        {

            // OnMapLevelUp runs on every assignment, even an unchanged one, and reads map data for
            // every level from 1 to MaxMapLevel.
            nowMapLevel = value;
            PlayerPrefsTools.SetData("PlayerInfo_NowMapID_", nowMapLevel);
            OnMapLevelUp();
        }
    }

    /// <summary>
    /// 历史最高地图等级
    /// </summary>
    public int MaxMapLevel
    {
        get { return maxMapLevel; }
        set
        {
            maxMapLevel = value;
            // Unlike in MaxShipLevel, logging here is not held back during Init.
            SDKManager.LogByBranch(ZALBEDORPoint.Mapmaxnum, maxMapLevel.ToString());
            SDKManager.LogByFlurry(ZALBEDORPoint.Mapmaxnum, maxMapLevel.ToString());
            SDKManager.LogQuest(maxMapLevel, QuestStatus.START, ZALBEDORPoint.Mapmaxnum);
            PlayerPrefsTools.SetData("MaxMapLevel_",value);
        }
    }



    /// <summary>
    /// 当前等级
    /// </summary>
    public int NowShipLevel
    {
        get { return nowShipLevel; }
        set
        {
            // A level with no ship data is ignored; a level applied is saved.
            var data = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(value);
            if (data != null)
            {
                nowShipLevel = value;
                PlayerPrefsTools.SetData("NowShipLevel_", nowShipLevel);
                OnShipLevelUp();
            }
        }
    }

    /// <summary>
    /// 历史最高等级
    /// </summary>
    public int MaxShipLevel
    {
        get { return maxShipLevel; }
        set
        {
            maxShipLevel = value;
            // Analytics are skipped while Init runs, but the value is saved either way.
            if (!isInit)
            {
                SDKManager.LogQuest(maxShipLevel, QuestStatus.START, ZALBEDORPoint.ShipmaxCount);
                SDKManager.LogByFlurry(ZALBEDORPoint.ShipmaxCount, maxShipLevel.ToString());
                SDKManager.LogByBranch(ZALBEDORPoint.ShipmaxCount, maxShipLevel.ToString());
            }
            PlayerPrefsTools.SetData("MaxShipLevel_", maxShipLevel);
        }
    }
    //记录钓鱼次数
    public int FishingNumber
    {
        get { return fishingNumber; }
        set
        {
            fishingNumber = value;

            // From 100 catches on, the first crew is unlocked and guide 5 starts if it has not
            // played. Its callback hides the second child of the crew group and opens that crew's
            // info box with the hidden item.
            if(fishingNumber>=100)
            {
                if(!Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData[0].IsUnLock)
                {
                    Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData[0].IsUnLock = true;
                }
                if(!NewUserGuideView.instance.GetGuideItem(5).IsPlay)
                {
                    NewUserGuideView.instance.StartGuide(5, () => {
                        GridItem item = Singletons<ViewManager>.Instance.GetView<MainView>().groupCrew.transform.GetChild(1).GetComponent<GridItem>();
                        item.gameObject.SetActive(false);
                        Singletons<ViewManager>.Instance.OpenView<MessageBoxView>(new object[]{ MessageBoxViewType.CrewInfo, Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData[0], item });
                    });
                }
            }

            // A set that happens before Init finishes seeds the countdown here.
            if (isInit)
            {
                CheckCrewVideoCD();
            }
            // Each assignment counts as one catch whatever the value. The countdown starts at 0,
            // so it reaches zero only if CheckCrewVideoCD has set it to a positive number first.
            fishingCount--;
            // At zero, with no video already pending, the countdown is reseeded and CrewVideo
            // fires with the catch count. While IsCrewVideo stays true, later zeros are passed
            // over and the count keeps falling.
            if (fishingCount == 0&& IsCrewVideo == false)
            {
                CheckCrewVideoCD();
                IsCrewVideo = true;
                EventDispatcher.Instance.InvokeTrigger("CrewVideo", value);
            }
           
            GameTools.SetTaskProgress(TaskType.CatchFish);
            // Each catch adds NowMapLevel / 100 times (1 + ExpMultiple) experience: map 5 with
            // ExpMultiple 0.5 adds 0.05 × 1.5 = 0.075.
            NowFishExp += (NowMapLevel / 100.0f) * (1 + ExpMultiple);
            EventDispatcher.Instance.InvokeTrigger("OnFishingNumberChange", value);
        }
    }
    /// <summary>
    /// Averages LevelUpSpend over unlocked crews with integer division and picks the countdown by
    /// bands: below 20 gives 100, 20 to 29 gives 200, 30 to 49 gives 350, and 50 and up gives 500.
    /// Spends of 20, 25 and 31 average 76 / 3 = 25, giving 200; with no unlocked crew the average
    /// is 0, giving 100.
    /// </summary>
    public void CheckCrewVideoCD()
    {
        List<CrewDataItem> list = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetUnlockListData();
        int add = 0;
        for (int i = 0; i < list.Count; i++)
        {
            add += list[i].LevelUpSpend;
        }
        if (list.Count > 0)
        {
            add /= list.Count;
        }
        if (add < 20)
        {
            fishingCount = 100;
        }
        else if (add >= 20 && add < 30)
        {
            fishingCount = 200;
        }
        else if (add >= 30 && add < 50)
        {
            fishingCount = 350;
        }
        else if (add >= 50)
        {
            fishingCount = 500;
        }
    }

    /// <summary>
    /// 当前任务ID
    /// </summary>
    public int NowTaskID
    {
        get { return nowTaskID; }
        set
        {
            nowTaskID = value;
            int taskCout = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().listData.Count;
            // IDs beyond the last task's ID wrap to 0, not 1: with a last ID of 40, setting 41
            // stores 0. The lookup reads the last entry, so the task list must not be empty.
            if (nowTaskID > Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().listData[taskCout-1].Data.ID)
            {
                nowTaskID = 0;
            }

            PlayerPrefsTools.SetData("NowTaskID_", nowTaskID);
            EventDispatcher.Instance.InvokeTrigger("OnTaskIDChange", nowTaskID);
            // Task progress for map, ship and crew count is rechecked on every task change.
            GameTools.SetTaskProgress(TaskType.LevelUpMap);
            GameTools.SetTaskProgress(TaskType.LevelUpShip);
            GameTools.SetTaskProgress(TaskType.CrewCount);
        }
    }

    /// <summary>
    /// 后续收益倍数
    /// </summary>
    public int EarningsMultiple
    {
        get { return earningsMultiple; }
        set
        {
            earningsMultiple = value;
            // Values below 1 are raised to 1 before saving.
            if(earningsMultiple<1)
            {
                earningsMultiple = 1;
            }
            PlayerPrefsTools.SetData("EarningsMultiple", earningsMultiple);
        }
    }

    /// <summary>
    /// 后续收益倍数时间
    /// </summary>
    public int EarningsMultipleTime
    {
        get { return earningsMultipleTime; }
        set
        {
            earningsMultipleTime = value;
            if(earningsMultipleTime<0)
            {
                earningsMultipleTime = 0;
            }
            // Listeners of OnEarningTimeChange run before the value is saved.
            EventDispatcher.Instance.InvokeTrigger("OnEarningTimeChange");
            PlayerPrefsTools.SetData("EarningsMultipleTime", earningsMultipleTime);
        }
    }

    /// <summary>
    /// 历史鱼经验
    /// </summary>
    public float FishedExp
    {
        get { return fishedExp; }
        set
        {
            fishedExp = value;
            if(fishedExp<0)
            {
                fishedExp = 0;
            }

            PlayerPrefsTools.SetData("FishedExp", value);
        }
    }

    /// <summary>
    /// 当前获得鱼经验
    /// </summary>
    public float NowFishExp
    {
        get { return nowFishExp; }
        set
        {
            nowFishExp = value;
            if(nowFishExp<0)
            {
                nowFishExp = 0;
            }

            EventDispatcher.Instance.InvokeTrigger("OnNowFishExpChange");
            PlayerPrefsTools.SetData("NowFishExp", value);
        }
    }

    /// <summary>
    /// 钓鱼加成
    /// </summary>
    public int EarningBonus
    {
        get { return earningBonus; }
        set
        {
            earningBonus = value;
            if(earningBonus<0)
            {
                earningBonus = 0;
            }
            PlayerPrefsTools.SetData("EarningBonus", earningBonus);
        }
    }

    /// <summary>
    /// 上次钓鱼加成
    /// </summary>
    public int LastEarningBonus
    {
        get { return lastEarningBonus; }
        set
        {
            lastEarningBonus = value;
            if(lastEarningBonus<0)
            {
                lastEarningBonus = 0;
            }
            PlayerPrefsTools.SetData("LastEarningBonus", value);
        }
    }

    public float ExpMultiple
    {
        get { return expMultiple; }
        set
        {
            // No bound is applied; FishingNumber uses it as the factor 1 + ExpMultiple.
            expMultiple = value;
            PlayerPrefsTools.SetData("ExpMultiple", value);
        }
    }

    /// <summary>
    /// 钓鱼重置次数
    /// </summary>
    public int GameResetCount
    {
        get { return gameResetCount; }
        set
        {
            gameResetCount = value;
            PlayerPrefsTools.SetData("GameResetCount", value);
        }
    }


    /// <summary>
    /// 升级配置改变时
    /// </summary>
    private void OnShipLevelUp()
    {
        //保存最高系数
        if (nowShipLevel > MaxShipLevel)
        {
            MaxShipLevel = nowShipLevel;
        }

        // The list is rebuilt from scratch, gathering the skills opened by every level from 1 to
        // the current one, so each of those levels needs ship data.
        listSkill.Clear();
        //已开解技能
        int reduceId = 0;
        for (int i = 1; i <= NowShipLevel; i++)
        {
            var item = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(i);
            // OpenSkillID holds IDs separated by ';', and empty pieces are skipped: "3;;7;" adds
            // skills 3 and 7. An ID listed under two levels is added twice.
            string[] skillIds = item.Data.OpenSkillID.Split(';');
            for (int s = 0; s < skillIds.Length; s++)
            {
                if (!string.IsNullOrEmpty(skillIds[s]))
                {
                    SkillDataItem skillDataItem = Singletons<DataModuleManger>.Instance.GetDataModule<SkillDataModule>().GetDataByID(int.Parse(skillIds[s]));
                    listSkill.Add(skillDataItem);
                    if (skillDataItem.Level > 0)
                        reduceId = skillDataItem.Data.SkillID;
                }
            }
        }
        // Listeners of OnShipLevelUp see the rebuilt list.
        EventDispatcher.Instance.InvokeTrigger("OnShipLevelUp");
    }

    /// <summary>
    /// 地图改变时
    /// </summary>
    private void OnMapLevelUp()
    {
        //保存最高系数
        if (nowMapLevel > maxMapLevel)
        {
            // Goes through the MaxMapLevel property, so a new record is logged and saved.
            MaxMapLevel = nowMapLevel;
        }
        // Crews are opened for every map up to the record, not just the current one, so going back
        // to map 1 keeps them open. A crew ID with no data is skipped.
        for (int i = 1; i <= MaxMapLevel; i++)
        {
            int crewId = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(i).Data.OpenCrewID;
            var crewDataItem = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetDataByID(crewId);
            if (crewDataItem != null)
            {
                crewDataItem.IsOpen = true;
            }
        }

        var mapDataItem = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
        GameManager.instance.BackGroundColorChange(mapDataItem.Data.BGColor);

        EventDispatcher.Instance.InvokeTrigger("OnMapLevelUp");

        if(!isInit)
        {
            SDKManager.LogQuest(NowMapLevel, QuestStatus.START, ZALBEDORPoint.MapLevel);
            SDKManager.LogByFlurry(ZALBEDORPoint.MapLevel, NowMapLevel.ToString());
            SDKManager.LogByBranch(ZALBEDORPoint.MapLevel, NowMapLevel.ToString());
            GameManager.instance.Ship.ShowTrailingEffect(true);
        }

        // No boss fish is spawned for map 1, so a reset to map 1 does not create one.
        if (!isInit&&NowMapLevel > 1)
        {
            FishPointManager.instance.OnCreateBossFish();
        }
    }

    public void GameReset()
    {
        SDKManager.LogClickZALBEDOR(ZALBEDORPoint.RestartCount);
        SDKManager.LogByFlurry(ZALBEDORPoint.RestartCount);
        SDKManager.LogByBranch(ZALBEDORPoint.RestartCount);
        FishPointManager.instance.ClearFishShadow();
        // Current experience is folded into the total first, then truncated. A total of 12.7 gives
        // a bonus of 12 times FishDataModule.Stars, stored as both the current and the last bonus.
        FishedExp += NowFishExp;
        int newExp = (int)FishedExp;
        EarningBonus =newExp*FishDataModule.Stars;
        LastEarningBonus = EarningBonus;
        NowFishExp = 0;
        // Resetting the ship level rebuilds the skill list. Resetting the map runs OnMapLevelUp
        // outside Init, so analytics and the trailing effect fire but no boss fish appears.
        NowShipLevel = 1;
        NowMapLevel = 1;
        GameResetCount += 1;
        Gold = 0;
        // This local list is every skill in SkillDataModule, not the unlocked listSkill field, so
        // each skill is reset.
        List<SkillDataItem> listSkill = Singletons<DataModuleManger>.Instance.GetDataModule<SkillDataModule>().listData;
        for (int i=0;i<listSkill.Count;i++)
        {
            listSkill[i].OnSkillReset();
        }
        // Shadows cleared at the start are recreated only after the levels and skills have been
        // reset.
        FishPointManager.instance.CreateFishShadow(false);
        Singletons<ViewManager>.Instance.GetView<MainView>().mapView.OnRefreshMapIcon();
        Singletons<ViewManager>.Instance.GetView<MainView>().mapView.content.anchoredPosition = new Vector2(0, 100000);



    }
}
