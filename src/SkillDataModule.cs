/*
 * Loads one SkillDataItem per Skill row and finds a skill by its SkillID.
 */
using System.Collections.Generic;

public class SkillDataModule
{
    public List<SkillDataItem> listData = new List<SkillDataItem>();

    public SkillDataModule()
    {
        foreach (SkillData data in ConfigTable.Load<SkillData>("Skill"))
        {
            listData.Add(new SkillDataItem(data));
        }
    }

    public SkillDataItem GetDataByID(int id)
    {
        // Returns the first match in table order, or null for an unknown id.
        return listData.Find(item => item.Data.SkillID == id);
    }
}
