/// <summary>
/// Boss marks the fish FishPointManager places as a map's boss.
/// </summary>
public enum FishType
{
    Normal,
    Boss
}
