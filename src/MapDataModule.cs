/*
 * Loads every Map row and looks rows up by Level, including the player's current NowMapLevel.
 */
using System.Collections.Generic;

public class MapDataModule
{
    public List<MapDataItem> listData = new List<MapDataItem>();

    public MapDataModule()
    {
        foreach (MapData data in ConfigTable.Load<MapData>("Map"))
        {
            listData.Add(new MapDataItem(data));
        }
    }

    public MapDataItem GetDataByLevel(int level)
    {
        // Returns the first match in table order, or null when no row has that level.
        return listData.Find(item => item.Data.Level == level);
    }

    public MapDataItem GetNowMapData()
    {
        return GetDataByLevel(Singletons<PlayerInfo>.Instance.NowMapLevel);
    }
}
