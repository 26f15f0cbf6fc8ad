/// <summary>
/// A row of Config/Item.
/// </summary>
public class ItemData
{
    public int ItemID;
    public string Icon;
}
