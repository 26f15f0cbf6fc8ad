using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one box per MessageBoxViewType. OnOpen(value) opens the box of
/// (MessageBoxViewType)value[0] with the same values, and a video reward goes to the open box.
/// </summary>
public class MessageBoxView : ViewBase
{
    private Dictionary<MessageBoxViewType, MessageBoxBase> boxes = new Dictionary<MessageBoxViewType, MessageBoxBase>();
    private MessageBoxBase openBox;

    protected override void InitView()
    {
        base.InitView();
        AddBox<GameBoxInfoView>();
        AddBox<GetFishStarView>();
        AddBox<ItemUnlockInfoView>();
        AddBox<SeagullInfoView>();
        AddBox<SpinInfoView>();
        AddBox<TaskInfoView>();
        AddBox<CrewInfoView>();
    }

    /// <summary>
    /// The box's InitView sets its MessageType during Instantiate, in its Awake.
    /// </summary>
    private void AddBox<T>() where T : MessageBoxBase
    {
        T box = Instantiate(ResourceManager.Load<T>("Prefab/Game/UI/MessageBox/" + typeof(T).Name), transform);
        box.gameObject.SetActive(false);
        boxes[box.MessageType] = box;
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger("OnViewVideoCallBack", OnViewVideoCallBack);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideoCallBack", OnViewVideoCallBack);
    }

    public override void OnOpen(params object[] value)
    {
        base.OnOpen(value);
        openBox = boxes[(MessageBoxViewType)value[0]];
        openBox.OnOpen(value);
    }

    public override void OnClose()
    {
        // Cleared first: a box's OnClose may open or close views again.
        MessageBoxBase box = openBox;
        openBox = null;
        if (box != null)
        {
            box.OnClose();
        }
        base.OnClose();
    }

    /// <summary>
    /// The payload is an object[] of the video event and the VideoCallBack.
    /// </summary>
    private void OnViewVideoCallBack(object value)
    {
        int videoEvent = (int)((object[])value)[0];
        switch (videoEvent)
        {
            case VideoEvent.openDiamondBox:
            case VideoEvent.openGameBox:
                if (openBox is GameBoxInfoView)
                {
                    ((GameBoxInfoView)openBox).DoReward(true);
                }
                break;
            case VideoEvent.freeTurntable:
                if (openBox is SpinInfoView)
                {
                    ((SpinInfoView)openBox).DoReward();
                }
                break;
            case VideoEvent.turntableRewardAhosit:
                if (openBox is SeagullInfoView)
                {
                    ((SeagullInfoView)openBox).DoReward();
                }
                break;
            case VideoEvent.turntableRewardBuff:
                if (openBox is ItemUnlockInfoView)
                {
                    ((ItemUnlockInfoView)openBox).DoReward();
                }
                break;
        }
    }
}
