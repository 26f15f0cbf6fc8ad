/// <summary>
/// Wraps one Ship table row with no added state.
/// </summary>
public class ShipDataItem
{
    public ShipData Data;

    public ShipDataItem(ShipData data)
    {
        Data = data;
    }
}
