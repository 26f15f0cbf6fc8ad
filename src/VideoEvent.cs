/// <summary>
/// What a reward video is for; SDKManager.GamePoint logs each, and the boxes get it back.
/// </summary>
public static class VideoEvent
{
    public const int levelUpBoat1 = 10001;
    public const int levelUpBoat2 = 10002;
    public const int openDiamondBox = 10003;
    public const int openGameBox = 10004;
    public const int reward = 10005;
    public const int freeTurntable = 10006;
    public const int turntableRewardDouble = 10007;
    public const int turntableRewardAhosit = 10008;
    public const int turntableRewardBuff = 10009;
    public const int killBoss = 10010;
    public const int skip = 10011;
}
