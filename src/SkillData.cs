/// <summary>
/// A row of Config/Skill.
/// </summary>
public class SkillData
{
    public int SkillID;
}
