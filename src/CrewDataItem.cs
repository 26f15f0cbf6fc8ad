public class CrewDataItem
{
    public CrewData Data;
    private bool isUnLock;

    /// <summary>
    /// Set once a map that opens this crew member is reached; not saved (PlayerInfo sets it anew).
    /// </summary>
    public bool IsOpen;

    public CrewDataItem(CrewData data)
    {
        Data = data;
        isUnLock = PlayerPrefsTools.GetBool("CrewUnLock_" + data.ID, false);
    }

    /// <summary>
    /// Saved.
    /// </summary>
    public bool IsUnLock
    {
        get { return isUnLock; }
        set
        {
            isUnLock = value;
            PlayerPrefsTools.SetData("CrewUnLock_" + Data.ID, isUnLock);
        }
    }

    public int LevelUpSpend
    {
        get { return Data.LevelUpSpend; }
    }
}
