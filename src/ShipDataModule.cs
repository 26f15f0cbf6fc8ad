using System.Collections.Generic;

public class ShipDataModule
{
    private List<ShipDataItem> listData = new List<ShipDataItem>();

    public ShipDataModule()
    {
        foreach (ShipData data in ConfigTable.Load<ShipData>("Ship"))
        {
            listData.Add(new ShipDataItem(data));
        }
    }

    /// <summary>
    /// Null when there is no ship of that level.
    /// </summary>
    public ShipDataItem GetDataByLevel(int level)
    {
        return listData.Find(item => item.Data.Level == level);
    }
}
