/*
 * Builds one CrewDataItem for each Crew table row, in file order, and each item reads its saved
 * unlock flag. Lookups scan the whole list, and the unlocked list is built anew on each call.
 */
using System.Collections.Generic;

public class CrewDataModule
{
    public List<CrewDataItem> listData = new List<CrewDataItem>();

    public CrewDataModule()
    {
        foreach (CrewData data in ConfigTable.Load<CrewData>("Crew"))
        {
            listData.Add(new CrewDataItem(data));
        }
    }

    /// <summary>
    /// Null when there is none.
    /// </summary>
    public CrewDataItem GetDataByID(int id)
    {
        return listData.Find(item => item.Data.ID == id);
    }

    public List<CrewDataItem> GetUnlockListData()
    {
        return listData.FindAll(item => item.IsUnLock);
    }
}
