/// <summary>
/// A row of Config/Fish.
/// </summary>
public class FishData
{
    public int ID;
    public string Name;
    public string Des;
    public int StarNum;
    public string Icon;
    public FishType FishType;
    /// <summary>
    /// The map it swims in; for a boss, the map whose boss it is.
    /// </summary>
    public int MapLevel;
}
