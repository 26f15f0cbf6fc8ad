/// <summary>
/// Keys the boxes that MessageBoxView opens; OnOpen passes one as value[0].
/// </summary>
public enum MessageBoxViewType
{
    BoxInfo,
    FishStar,
    ItemUnLock,
    Seagull,
    SpinInfo,
    TaskInfo,
    CrewInfo
}
