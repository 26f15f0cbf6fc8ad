/*
 * Loads the Fish table into items in file order. Stars fetches the shared module and sums the
 * caught ones afresh on every read. For example, caught fish worth 1 and 3 stars give 4.
 */
using System.Collections.Generic;

public class FishDataModule
{
    public List<FishDataItem> listData = new List<FishDataItem>();

    public FishDataModule()
    {
        foreach (FishData data in ConfigTable.Load<FishData>("Fish"))
        {
            listData.Add(new FishDataItem(data));
        }
    }

    /// <summary>
    /// The StarNum of every caught fish added up.
    /// </summary>
    public static int Stars
    {
        get
        {
            int stars = 0;
            foreach (FishDataItem item in DataModuleManger.Instance.GetDataModule<FishDataModule>().listData)
            {
                if (item.IsGet)
                {
                    stars += item.Data.StarNum;
                }
            }
            return stars;
        }
    }
}
