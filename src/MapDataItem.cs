/// <summary>
/// Wraps a map row and parses its "min;max" DiamondRange into ints once; text without ';' or a
/// number throws.
/// </summary>
public class MapDataItem
{
    public MapData Data;
    public int MinDiamond;
    public int MaxDiamond;

    public MapDataItem(MapData data)
    {
        Data = data;
        string[] range = data.DiamondRange.Split(';');
        MinDiamond = int.Parse(range[0]);
        MaxDiamond = int.Parse(range[1]);
    }
}
