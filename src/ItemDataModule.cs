/*
 * Builds one ItemDataItem per row of the Item table, in table order, at construction.
 */
using System.Collections.Generic;

public class ItemDataModule
{
    public List<ItemDataItem> listData = new List<ItemDataItem>();

    public ItemDataModule()
    {
        foreach (ItemData data in ConfigTable.Load<ItemData>("Item"))
        {
            listData.Add(new ItemDataItem(data));
        }
    }
}
