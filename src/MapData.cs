/// <summary>
/// A row of Config/Map.
/// </summary>
public class MapData
{
    public int Level;
    public int OpenCrewID;
    /// <summary>
    /// The background colour, as "#RRGGBB".
    /// </summary>
    public string BGColor;
    /// <summary>
    /// A diamond box's range, as "min;max".
    /// </summary>
    public string DiamondRange;
    public double BoxGold;
}
