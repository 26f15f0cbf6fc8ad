/*
 * Zooms an orthographic camera to a target size over about one second. On each frame of the zoom,
 * it passes the ratio of new size to old size to FishPointManager.SetChildPos. The static
 * instance, set in Awake, is how other scripts reach this camera.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static CameraShake instance;

    [HideInInspector]
    public new Camera camera;

    private float newSize = 0;
    private float oldSize = 0;

    private float cameraSize = 0;
    private float targetSize = 0;
    private float sizeValue = 0;
    private bool isSizeTwn = false;
    private void Awake()
    {
        instance = this;
        camera = transform.GetComponent<Camera>();
    }


    private void OnEnable()
    {
    }

    void Update()
    {
        if (isSizeTwn)
        {
            oldSize = camera.orthographicSize;
            // The rate per second is the whole gap, so a zoom lasts about one second: going from 5
            // to 8, the size grows by 3 per second.
            camera.orthographicSize += sizeValue / 1f * Time.deltaTime;
            // The zoom stops at the target, growing or shrinking (sizeValue gives the direction).
            if ((camera.orthographicSize - targetSize) * sizeValue >= 0)
            {
                camera.orthographicSize = targetSize;
                isSizeTwn = false;
            }
            newSize = camera.orthographicSize;
            FishPointManager.instance.SetChildPos(newSize / oldSize);
        }
    }

    /// <summary>
    /// 开始镜头缩放
    /// </summary>
    /// <param name="size"></param>
    public void SetSize(float size)
    {
        cameraSize = camera.orthographicSize;

        targetSize = size;
        sizeValue = targetSize - cameraSize;
        isSizeTwn = true;
    }
}
