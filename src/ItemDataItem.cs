/// <summary>
/// Pairs an item row with the player's held count, saved in PlayerPrefs under "ItemNum_" plus its
/// ItemID.
/// </summary>
public class ItemDataItem
{
    public ItemData Data;
    private int num;

    public ItemDataItem(ItemData data)
    {
        Data = data;
        num = PlayerPrefsTools.GetInt("ItemNum_" + data.ItemID, 0);
    }

    /// <summary>
    /// How many the player holds. Saved.
    /// </summary>
    public int Num
    {
        get { return num; }
        set
        {
            num = value;
            // Each set writes at once, and the default of 0 holds until the first set.
            PlayerPrefsTools.SetData("ItemNum_" + Data.ItemID, num);
        }
    }
}
