/*
 * Message box that offers a reward for watching a rewarded ad. OnOpen shows the start state with
 * only the video button. The public DoReward switches to the claim state, chooses the reward type
 * from a count stored under "SeagullGetCount", works out the amount and shows it. The reward
 * itself is granted in OnClose, and only while isReward is set. Claim sets that flag and asks the
 * ViewManager to close the MessageBoxView.
 */
using UnityEngine;
using UnityEngine.UI;
public class SeagullInfoView : MessageBoxBase
{
    Image picIcon;
    public SeagullInfoView ()
    {
    }
    GameObject groupReward;
    Text lblRewardValue;
    Image picRewardIcon;
    Image picStartIcon;
    GameObject groupBtnVideo;
    GameObject groupBtnClaim;
    Button btnClaim;
    Button btnVideo;
    Text lblItemReward;
    protected override void InitView ()
    {
        base.InitView ();
        MessageType = MessageBoxViewType.Seagull;
        picIcon = GameTools.FindComponent<Image> (this.transform, "GameObject/Root/picIcon");
        groupReward = this.transform.Find ("GameObject/Root/GroupReward").gameObject;
        lblItemReward = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblItemReward");
        lblRewardValue = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/GroupReward/lblRewardValue");
        picRewardIcon = GameTools.FindComponent<Image> (this.transform, "GameObject/Root/GroupReward/picRewardIcon");
        picStartIcon = GameTools.FindComponent<Image> (this.transform, "GameObject/Root/picStartIcon");
        groupBtnVideo = this.transform.Find ("GameObject/Root/GroupBtnVideo").gameObject;
        groupBtnClaim = this.transform.Find ("GameObject/Root/GroupBtnClaim").gameObject;
        btnClaim = GameTools.FindComponent<Button> (this.transform, "GameObject/Root/GroupBtnClaim/btnClaim");
        btnVideo = GameTools.FindComponent<Button> (this.transform, "GameObject/Root/GroupBtnVideo/btnVideo");
    }

    protected override void RegisterEvent ()
    {
        base.RegisterEvent ();

        btnClaim.onClick.AddListener (OnBtnClaimClick);
        btnVideo.onClick.AddListener (OnBtnVideoClick);
    }

    /// <summary>
    /// Set by DoReward and by Claim, and cleared by OnOpen and after a grant in OnClose. rewardType
    /// holds a meaningful value only after DoReward has run.
    /// </summary>
    bool isReward;
    RewardType rewardType;

    public override void OnOpen (params object[] value)
    {
        base.OnOpen (value);
        isReward = false;
        picIcon.gameObject.SetActive (false);
        picStartIcon.gameObject.SetActive (true);
        groupBtnVideo.SetActive (true);
        groupBtnClaim.SetActive (false);
        groupReward.SetActive (false);
        lblItemReward.gameObject.SetActive (false);
    }

    /// <summary>
    /// Worked out in DoReward and read back in OnClose to grant the amount that was shown.
    /// </summary>
    int diamondValue;
    double goldValue;

    public override void OnClose ()
    {
        base.OnClose ();
        // DoReward already sets isReward, so once it has run any close grants the reward, not only
        // a close from Claim.
        if (!isReward) {
            return;
        }
        switch (rewardType) {
        case RewardType.Diamond:
            GameTools.SetValueByRewardType (RewardType.Diamond, diamondValue, TipType.Main);
            break;
        case RewardType.Gold:
            GameTools.SetValueByRewardType (RewardType.Gold, goldValue, TipType.Main);
            break;
        case RewardType.Item:
            // OpenItemBoxView.OnOpen expects a List<ItemDataItem> in value[0].
            ViewManager.Instance.OpenView<OpenItemBoxView> (NumericalFormula.GetBoxItem (), null);
            break;
        }
        // Cleared so that a second OnClose cannot grant the same reward again.
        isReward = false;
    }

    void OnBtnClaimClick ()
    {
        isReward = true;
        PlaySoundManager.PlayButtonSound ();
        ViewManager.Instance.CloseView<MessageBoxView> ();
    }

    void OnBtnVideoClick ()
    {
        PlaySoundManager.PlayButtonSound ();
        SDKManager.Instance.ShowRewardAd (VideoEvent.turntableRewardAhosit);
    }

    public void DoReward ()
    {
        isReward = true;
        groupBtnVideo.SetActive (false);
        groupBtnClaim.SetActive (true);
        picStartIcon.gameObject.SetActive (false);
        // Counts 0 and 1 give diamonds, count 2 gives an item box, and from the fourth reward on
        // NumericalFormula.GetBoxRewardType decides. The count rises and is saved on every
        // DoReward, whether or not the reward is later claimed.
        int num = PlayerPrefsTools.GetInt ("SeagullGetCount", 0);
        if (num == 0) {
            rewardType = RewardType.Diamond;
        } else if (num == 1) {
            rewardType = RewardType.Diamond;
        } else if (num == 2) {
            rewardType = RewardType.Item;
        } else {
            rewardType = NumericalFormula.GetBoxRewardType ();
        }
        num++;
        PlayerPrefsTools.SetData ("SeagullGetCount", num);

        picIcon.gameObject.SetActive (true);
        // The value row is for diamonds and gold only. An item reward shows lblItemReward instead.
        // If the type matches none of the three cases, the sprites and text keep their earlier
        // values.
        groupReward.SetActive (rewardType != RewardType.Item);
        lblItemReward.gameObject.SetActive (rewardType == RewardType.Item);
        switch (rewardType) {
        case RewardType.Diamond:
            picIcon.sprite = ResourceManager.Load<Sprite> ("Texture/UI_Icon_14");
            diamondValue = NumericalFormula.GetBoxRewardDiamond (Singletons<PlayerInfo>.Instance.NowMapLevel);
            picRewardIcon.sprite = ResourceManager.Load<Sprite> ("Texture/" + GameTools.GetIconNameByRewardType (RewardType.Diamond));
            lblRewardValue.text = "Reward:" + diamondValue;
            break;
        case RewardType.Gold:
            picIcon.sprite = ResourceManager.Load<Sprite> ("Texture/UI_Icon_15");
            goldValue = NumericalFormula.GetBoxRewardGold (Singletons<PlayerInfo>.Instance.NowMapLevel);
            picRewardIcon.sprite = ResourceManager.Load<Sprite> ("Texture/" + GameTools.GetIconNameByRewardType (RewardType.Gold));
            // Only gold is multiplied, after the icon is set. For example, a base of 1000 becomes
            // 8000, and that is both the value displayed and the value OnClose grants.
            goldValue *= 8;
            lblRewardValue.text = "Reward:" + GameTools.GoldToString (goldValue);
            break;
        case RewardType.Item:
            picIcon.sprite = ResourceManager.Load<Sprite> ("Texture/UI_Icon_12");
            lblRewardValue.text = string.Empty;
            break;
        }
    }
}
