/// <summary>
/// Order matters, because GetBoxRewardType casts a random 0 to 2 to this enum.
/// </summary>
public enum RewardType
{
    Diamond,
    Gold,
    Item
}
