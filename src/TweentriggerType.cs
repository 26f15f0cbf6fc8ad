/// <summary>
/// Holds the single value _selected, which is also its default.
/// </summary>
public enum TweentriggerType
{
    _selected
}
