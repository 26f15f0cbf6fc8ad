/// <summary>
/// A row of Config/Ship.
/// </summary>
public class ShipData
{
    public int Level;
    /// <summary>
    /// The skills this level opens, as "1;2;".
    /// </summary>
    public string OpenSkillID;
    public float CameraDistance;
}
