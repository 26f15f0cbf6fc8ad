/*
 * Turns the first touch into game input each frame, and every touch phase resets GameManager's
 * interstitial and idle shoal timers. While the static isTouch allows it, a start shows the child
 * named Collider and broadcasts OnTouchStart with the world point. A move drags that child to the
 * touch, and an end or cancel hides it. When isTouch is false, the child is hidden and nothing
 * else happens.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour
{
    private Transform colliderTrasns;

    public static bool isTouch = true;
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Every touch handler uses this child, so the object needs a direct child named Collider.
        colliderTrasns = transform.Find("Collider");
    }

    // Update is called once per frame
    void Update()
    {
        PhoneUpdate(); 
    }

    /// <summary>
    /// PC端操作控制
    /// </summary>
    private void WindowUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnTouchStart(Input.mousePosition);
        }
        else if (Input.GetMouseButton(0))
        {
            OnTouchMove(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OnTouchEnd(Input.mousePosition);
        }
    }

    /// <summary>
    /// 手机端操作控制
    /// </summary>
    private void PhoneUpdate()
    {
        if (Input.touchCount>0)
        {
            // Only touch 0 is read, and a stationary touch does nothing.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                OnTouchStart(Input.GetTouch(0).position);
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                OnTouchMove(Input.GetTouch(0).position);
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                OnTouchEnd(Input.GetTouch(0).position);
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                OnTouchEnd(Input.GetTouch(0).position);
            }
        }
    }

    /// <summary>
    /// 触摸开始
    /// </summary>
    /// <param name="touchPos"></param>
    private void OnTouchStart(Vector3 touchPos)
    {
        GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
        // The timers are reset before the isTouch check, so blocked touches still count as
        // activity.
        GameManager.instance.IdleRefreshShoalOfFishTimeCD = 10;

        if (!isTouch)
        {
            colliderTrasns.gameObject.SetActive(false);
            return; 
        }
        colliderTrasns.gameObject.SetActive(true);
        // The touch position arrives with z 0, and only x and y of the world point are passed on.
        var pos = CameraShake.instance.camera.ScreenToWorldPoint(touchPos);
        Vector2 newPos = new Vector2(pos.x, pos.y);
        EventDispatcher.Instance.InvokeTrigger("OnTouchStart", newPos);

    }
    /// <summary>
    /// 触摸移动
    /// </summary>
    /// <param name="touchPos"></param>
    private void OnTouchMove(Vector3 touchPos)
    {
        GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
        GameManager.instance.IdleRefreshShoalOfFishTimeCD = 10;
        if (!isTouch)
        {
            colliderTrasns.gameObject.SetActive(false);
            return;
        }
        var pos = CameraShake.instance.camera.ScreenToWorldPoint(touchPos);
        // The collider follows the finger at z 0. A move does not re-enable it, so it tracks only
        // after a start has shown it.
        colliderTrasns.transform.position = new Vector3(pos.x, pos.y, 0);
    }

    /// <summary>
    /// 触摸结束
    /// </summary>
    /// <param name="touchPos"></param>
    private void OnTouchEnd(Vector3 touchPos)
    {
        GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
        GameManager.instance.IdleRefreshShoalOfFishTimeCD = 10;
        if (!isTouch)
        {
            colliderTrasns.gameObject.SetActive(false);
            return;
        }
        colliderTrasns.gameObject.SetActive(false);
    }

}
