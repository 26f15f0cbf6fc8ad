/*
 * Message box showing the current earnings multiplier and the time left on it, with a button to
 * watch a rewarded ad. While open, it listens for "OnEarningTimeChange" to keep the countdown
 * current, and OnClose removes that listener. DoReward closes the message box and hands over to
 * the turntable on MainView.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpinInfoView : MessageBoxBase
{
    Text lblTime;
    Text lblRewardValue;
    Button btnVideo;
    public SpinInfoView ()
    {
    }

    protected override void InitView ()
    {
        base.InitView ();
        MessageType = MessageBoxViewType.SpinInfo;
        lblTime = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblTime");
        lblRewardValue = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblRewardValue");
        btnVideo = GameTools.FindComponent<Button> (this.transform, "GameObject/Root/btnVideo");
    }

    GridItem item;

    public override void OnOpen (params object[] value)
    {
        base.OnOpen (value);
        // value must have at least two entries, and value[1] must be a GridItem.
        item = (GridItem)value [1];
        EventDispatcher.Instance.AddListenerTrigger ("OnEarningTimeChange", OnEarningTimeChange);
        // The handler ignores its argument, so null fills the label at once, before the first
        // event arrives.
        OnEarningTimeChange (null);
        lblRewardValue.text = "X" + Singletons<PlayerInfo>.Instance.EarningsMultiple.ToString ();
    }

    void OnEarningTimeChange (object value)
    {
        string hour, min, sec;
        GameTools.TimeToString (out hour, out min, out sec, Singletons<PlayerInfo>.Instance.EarningsMultipleTime);
        // The three parts are joined with single spaces, so any unit text comes from
        // GameTools.TimeToString.
        lblTime.text = string.Format ("Ends in {0} {1} {2}", hour, min, sec);
    }

    protected override void RegisterEvent ()
    {
        base.RegisterEvent ();

        btnVideo.onClick.AddListener (OnBtnVideoClick);
    }

    protected override void CancelEvent ()
    {
        base.CancelEvent ();
    }

    void OnBtnVideoClick ()
    {
        PlaySoundManager.PlayButtonSound ();
        SDKManager.Instance.ShowRewardAd (VideoEvent.freeTurntable);
    }

    public void DoReward ()
    {
        //获得奖励
        ViewManager.Instance.CloseView<MessageBoxView> ();
        // The turntable is opened first, and only then is DoReward called on
        // MainView.turntableView.
        ViewManager.Instance.GetView<MainView> ().OpenTurntableView ();
        ViewManager.Instance.GetView<MainView> ().turntableView.DoReward ();
    }

    public override void OnClose ()
    {
        // The listener is removed before base.OnClose, so no countdown update reaches this view
        // after it starts closing.
        EventDispatcher.Instance.RemoveListenerTrigger ("OnEarningTimeChange", OnEarningTimeChange);
        base.OnClose ();
    }
}
