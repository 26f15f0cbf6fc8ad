/// <summary>
/// Pairs a skill row with its level, saved under "SkillLevel_" plus SkillID, which is 0 when
/// nothing is saved.
/// </summary>
public class SkillDataItem
{
    public SkillData Data;
    private int level;

    public SkillDataItem(SkillData data)
    {
        Data = data;
        level = PlayerPrefsTools.GetInt("SkillLevel_" + data.SkillID, 0);
    }

    /// <summary>
    /// Saved.
    /// </summary>
    public int Level
    {
        get { return level; }
        set
        {
            level = value;
            PlayerPrefsTools.SetData("SkillLevel_" + Data.SkillID, level);
        }
    }

    public void OnSkillReset()
    {
        // Goes through the Level setter, so the reset is saved too.
        Level = 0;
    }
}
