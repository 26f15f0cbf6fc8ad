public static class GameConfigs
{
    /// <summary>
    /// Seconds without a touch before an interstitial is shown.
    /// </summary>
    public const int NoOptInterstitialTime = 60;

    /// <summary>
    /// Fish shadows on screen before PlayerInfo.AddFishNumber.
    /// </summary>
    public const int FishShadowNumber = 10;

    /// <summary>
    /// Seconds of earnings boost one turntable spin gives.
    /// </summary>
    public const int TurntableTime = 600;

    /// <summary>
    /// Seconds the turntable stays shown for its spin.
    /// </summary>
    public const int TurntableSpinTime = 3;
}
