/*
 * Shows how long until a grid item's box opens and lets the player claim it once the timer reaches
 * zero. OnOpen reads the grid item from value[2] and the remaining time from value[3], and
 * subscribes to the "GameBoxItemOpenTime" event. It then shows either the countdown with a video
 * button or the claim button. RefreshOpenTime updates the countdown while the view is open, and
 * OnClose unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUnlockInfoView : MessageBoxBase
{
    Text lblOpenTime;

    GameObject objBtnVideo;
    GameObject objBtnReward;
    Button btnVideo;
    Button btnReward;

    int rewardTime;
    GridItem gridItem;
    bool isRemoveEvent;

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.ItemUnLock;
        lblOpenTime = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblOpenTime");

        objBtnVideo = transform.Find("GameObject/Root/GroupBtnVideo").gameObject;
        objBtnReward = transform.Find("GameObject/Root/GroupBtnReward").gameObject;
        btnReward = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupBtnReward/btnReward");
        btnVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupBtnVideo/btnVideo");
    }

    public override void OnOpen(params object[] value)
    {
        base.OnOpen(value);
        gridItem = (GridItem)value[2];
        rewardTime = (int)value[3];

        // Subscribed on every open and removed in OnClose, so the listener is active only while
        // this view is shown.
        EventDispatcher.Instance.AddListenerTrigger("GameBoxItemOpenTime", RefreshOpenTime);
        if (rewardTime > 0)
        {
            isRemoveEvent = false;
            string hour;
            string min;
            string sec;
            lblOpenTime.text = "Opens in:" + GameTools.TimeToString(out hour, out min, out sec, rewardTime);
            objBtnReward.gameObject.SetActive(false);
            objBtnVideo.gameObject.SetActive(true);
        }
        else
        {
            lblOpenTime.text = string.Empty;
            objBtnReward.gameObject.SetActive(true);
            objBtnVideo.gameObject.SetActive(false);
            isRemoveEvent = true;
        }
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnReward.onClick.AddListener(OnBtnRewardClick);
        btnVideo.onClick.AddListener(OnBtnVideoClick);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
    }

    public override void OnClose()
    {
        base.OnClose();

        if (gridItem != null)
        {
            gridItem.gameObject.SetActive(true);
        }
        EventDispatcher.Instance.RemoveListenerTrigger("GameBoxItemOpenTime", RefreshOpenTime);
    }

    private void RefreshOpenTime(object value)
    {
        object[] list = (object[])value;
        int hashCode = (int)list[0];
        // The event payload is an array holding a hash code and the remaining time. Payloads for
        // other grid items are ignored by comparing against this item's hash code.
        if (hashCode == gridItem.GetHashCode())
        {
            rewardTime = (int)list[1];
            if (rewardTime > 0)
            {
                string hour;
                string min;
                string sec;
                lblOpenTime.text = "Opens in:" + GameTools.TimeToString(out hour, out min, out sec, rewardTime);
            }
            else
            {
                // At zero or below the view switches to the claim button, the same state OnOpen
                // shows for a box that is already open.
                objBtnReward.gameObject.SetActive(true);
                objBtnVideo.gameObject.SetActive(false);
                lblOpenTime.text = string.Empty;
            }
        }
    }

    private void OnBtnRewardClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Passes a box item from NumericalFormula and this view to the item-box view. It then
        // removes the grid item and clears the field so OnClose does not reactivate it.
        Singletons<ViewManager>.Instance.OpenView<OpenItemBoxView>(new object[] { NumericalFormula.GetBoxItem(), this });
        if (gridItem != null)
        {
            Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
            gridItem = null;
        }
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    private void OnBtnVideoClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Uses the turntableRewardBuff video event; the ad result is not handled in this view.
        SDKManager.Instance.ShowRewardAd(VideoEvent.turntableRewardBuff);
    }

    public void DoReward()
    {
        // Delegates the reward to the grid item.
        gridItem.DoReward();
    }
}
