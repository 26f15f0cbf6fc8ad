/// <summary>
/// Pairs a Fish table row with its caught flag. The flag is read from player prefs under "FishGet_"
/// plus the row ID, and written back on every set.
/// </summary>
public class FishDataItem
{
    public FishData Data;
    private bool isGet;

    public FishDataItem(FishData data)
    {
        Data = data;
        isGet = PlayerPrefsTools.GetBool("FishGet_" + data.ID, false);
    }

    public FishType FishType
    {
        get { return Data.FishType; }
    }

    /// <summary>
    /// Caught at least once. Saved.
    /// </summary>
    public bool IsGet
    {
        get { return isGet; }
        set
        {
            isGet = value;
            PlayerPrefsTools.SetData("FishGet_" + Data.ID, isGet);
        }
    }
}
