/// <summary>
/// The scale tween that GameShip plays on a level-up.
/// </summary>
public class TweenScale : TweenElement
{
    /// <summary>
    /// Puts the scale back at its start; play starts the motion at once.
    /// </summary>
    public void ResetToBeginning(bool play)
    {
        Play(true);
        isPlaying = play;
    }

    public void PlayForward()
    {
        Play(true);
    }
}
