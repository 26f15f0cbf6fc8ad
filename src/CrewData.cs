/// <summary>
/// A row of Config/Crew.
/// </summary>
public class CrewData
{
    public int ID;
    public string Name;
    public string Des;
    public int LevelUpSpend;
}
