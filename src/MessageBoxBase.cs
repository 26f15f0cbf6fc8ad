/*
 * Base of the message boxes: Awake runs InitView then RegisterEvent, and OnDestroy runs
 * CancelEvent.
 */
using UnityEngine;

/// <summary>
/// Base of the boxes that MessageBoxView holds, one per MessageType.
/// </summary>
public class MessageBoxBase : MonoBehaviour
{
    /// <summary>
    /// MessageBoxView files each box under this value, so if two boxes share one, only the
    /// later-added box is kept.
    /// </summary>
    public MessageBoxViewType MessageType;

    private void Awake()
    {
        InitView();
        RegisterEvent();
    }

    private void OnDestroy()
    {
        CancelEvent();
    }

    protected virtual void InitView()
    {
    }

    protected virtual void RegisterEvent()
    {
    }

    protected virtual void CancelEvent()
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
