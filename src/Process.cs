/*
 * Sets a sprite's width to a clamped 0 to 1 fraction of max minus min and moves it right by half
 * that width.
 */
using UnityEngine;

public class Process : MonoBehaviour
{
    public SpriteRenderer sp;
    public float max;
    public float min;
    private float t = 0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetValue(float process)
    {
        process = Mathf.Clamp(process, 0f, 1f);
        sp.size = new Vector2((max - min)* process, sp.size.y);
        // Example: max 4, min 0, process 0.5 gives width 2 and local x 1.
        transform.localPosition = new Vector3((max - min) * process * 0.5f, 0f, 0f);
    }
}
