using UnityEngine;

/// <summary>
/// Base of the full-screen views. Awake runs InitView then OnRegisterEvent once; OnDestroy runs
/// OnCancelEvent.
/// </summary>
public class ViewBase : MonoBehaviour
{
    private void Awake()
    {
        InitView();
        OnRegisterEvent();
    }

    private void OnDestroy()
    {
        OnCancelEvent();
    }

    protected virtual void InitView()
    {
    }

    public virtual void OnRegisterEvent()
    {
    }

    public virtual void OnCancelEvent()
    {
    }

    public virtual void OnOpen(params object[] value)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }
}
