using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rolls of the reward boxes.
/// </summary>
public static class NumericalFormula
{
    /// <summary>
    /// 1 to 3 items of the item table at random (the same one may come twice).
    /// </summary>
    public static List<ItemDataItem> GetBoxItem()
    {
        List<ItemDataItem> items = DataModuleManger.Instance.GetDataModule<ItemDataModule>().listData;
        List<ItemDataItem> list = new List<ItemDataItem>();
        int count = Random.Range(1, 4);
        for (int i = 0; i < count; i++)
        {
            list.Add(items[Random.Range(0, items.Count)]);
        }
        return list;
    }

    public static RewardType GetBoxRewardType()
    {
        return (RewardType)Random.Range(0, 3);
    }

    /// <summary>
    /// In the map's MinDiamond..MaxDiamond, both included.
    /// </summary>
    public static int GetBoxRewardDiamond(int mapLevel)
    {
        MapDataItem map = DataModuleManger.Instance.GetDataModule<MapDataModule>().GetDataByLevel(mapLevel);
        return Random.Range(map.MinDiamond, map.MaxDiamond + 1);
    }

    public static double GetBoxRewardGold(int mapLevel)
    {
        return DataModuleManger.Instance.GetDataModule<MapDataModule>().GetDataByLevel(mapLevel).Data.BoxGold;
    }
}
