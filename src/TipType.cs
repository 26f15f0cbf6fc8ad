/// <summary>
/// Tip kinds; None is first, so it is the enum's default value.
/// </summary>
public enum TipType
{
    None,
    Main
}
