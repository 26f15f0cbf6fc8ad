using UnityEngine;

/// <summary>
/// Scales its object from a small size up to one over a short time (or back down when played
/// backward).
/// </summary>
public class TweenElement : MonoBehaviour
{
    private const float Duration = 0.3f;
    private const float StartScale = 0.5f;

    private float time;
    private bool isForward = true;
    protected bool isPlaying;

    public void Play(bool forward)
    {
        isForward = forward;
        time = 0;
        isPlaying = true;
        SetScale(0);
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        time += Time.deltaTime;
        float t = Mathf.Clamp01(time / Duration);
        SetScale(t);
        if (t >= 1)
        {
            isPlaying = false;
        }
    }

    private void SetScale(float t)
    {
        float scale = Mathf.Lerp(StartScale, 1f, isForward ? t : 1 - t);
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
