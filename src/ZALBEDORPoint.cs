/// <summary>
/// Analytics event names; each is its own name.
/// </summary>
public static class ZALBEDORPoint
{
    /// <summary>
    /// Each value is the exact text of its constant's name, case and spelling included. The string,
    /// not the constant's name, is what reaches analytics, so changing the text starts a new event
    /// name.
    /// </summary>
    public const string AD_BOSSfishClickCount = "AD_BOSSfishClickCount";
    public const string AD_CrewlvlupClickCount = "AD_CrewlvlupClickCount";
    public const string AD_ItemBoxClickCount = "AD_ItemBoxClickCount";
    public const string AD_OfflineClickCount = "AD_OfflineClickCount";
    public const string AD_SkipClickCount = "AD_SkipClickCount";
    public const string AD_seagullClickCount = "AD_seagullClickCount";
    /// <summary>
    /// AddDianmondNum keeps this spelling in its text as well; renaming only the constant leaves
    /// the logged event unchanged, while editing the text renames the event.
    /// </summary>
    public const string AddDianmondNum = "AddDianmondNum";
    public const string ConsumeDiamondNum = "ConsumeDiamondNum";
    public const string DiamondBoxClickADCount = "DiamondBoxClickADCount";
    public const string GoldBoxClickADCount = "GoldBoxClickADCount";
    public const string ItemgainCount = "ItemgainCount";
    public const string MapLevel = "MapLevel";
    public const string Mapmaxnum = "Mapmaxnum";
    public const string RestartCount = "RestartCount";
    public const string ShipmaxCount = "ShipmaxCount";
    public const string Show_interstitial = "Show_interstitial";
    public const string Show_interstitial_request = "Show_interstitial_request";
    public const string TaskCompleteCount = "TaskCompleteCount";
    public const string TurntableClickADCount = "TurntableClickADCount";
}
