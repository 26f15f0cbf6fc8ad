/// <summary>
/// Holds a single value, Reward, which is also the enum's default.
/// </summary>
public enum VideoCallBack
{
    Reward
}
