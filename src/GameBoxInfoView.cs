/*
 * Shows the details of a diamond or cash box taken from a grid item and pays out its reward.
 * OnOpen reads the reward type and grid item from its arguments. It then picks the matching button
 * group, colors and texts, and computes the reward only when the cached value is zero. A claim
 * click or a video result leads to DoReward, which pays out, zeroes the cached value, marks the
 * box for removal and closes the message box. OnClose then either removes the grid item from the
 * main view or reactivates it, depending on that mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBoxInfoView : MessageBoxBase
{
    Image picIcon;
    Image picRewardDiamondIcon;
    Image picRewardGoldIcon;
    Text lblRewardValue;
    Text lblDes;
    Text lblDesToo;
    Text lblName;

    /// <summary>
    /// Card background tints for each reward type, written as 0-255 channel values divided by 255.
    /// </summary>
    Color goldColor = new Color(249f / 255f, 179f / 255f, 50f / 255f, 1f);
    Color diamondColor = new Color(0f / 255f, 202f / 255f, 220f / 255f, 1f);

    GameObject objDiaBtn;
    GameObject objGoldBtn;
    Button btnDiamondVideo;
    Button btnGoldVideo;
    Button btnGoldClaim;
    Image picBg;

    TweenElement twn;
    Button btnDiamondClsoe;

    /// <summary>
    /// Reward values are kept between opens, and zero means not yet computed, so a box closed
    /// without paying out shows the same amount the next time it opens.
    /// </summary>
    RewardType rewardType;
    int rewardDiamondValue;
    double rewardGoldValue;
    GridItem gridItem;
    /// <summary>
    /// Decides in OnClose whether the grid item is removed from the main view or reactivated;
    /// OnOpen clears it.
    /// </summary>
    bool isGridItemRemove;

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.BoxInfo;
        picBg = GameTools.FindComponent<Image>(transform, "GameObject/Root/picBg (1)");
        picIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIcon");
        picRewardDiamondIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picRewardDiamondIcon");
        picRewardGoldIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picRewardGoldIcon");
        lblRewardValue = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblRewardValue");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDes");
        lblDesToo = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDesToo");
        lblName = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblName");
        objDiaBtn = transform.Find("GameObject/Root/GroupDiamondBtn").gameObject;
        objGoldBtn = transform.Find("GameObject/Root/GroupGoldBtn").gameObject;
        btnDiamondVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupDiamondBtn/btnVideo");
        btnGoldVideo = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupGoldBtn/btnVideo");
        btnGoldClaim = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupGoldBtn/btnClaim");
        btnDiamondClsoe = GameTools.FindComponent<Button>(transform, "GameObject/Root/GroupDiamondBtn/btnClose");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnGoldClaim.onClick.AddListener(OnBtnClaimClick);
        btnGoldVideo.onClick.AddListener(OnBtnVidoeClick);
        btnDiamondVideo.onClick.AddListener(OnBtnVidoeClick);
        btnDiamondClsoe.onClick.AddListener(OnBtnDiamondClose);
    }

    protected override void CancelEvent()
    {
        base.CancelEvent();
    }

    public override void OnOpen(params object[] value)
    {
        twn = GameTools.PlayTweenElement(twn, transform, TweentriggerType._selected);
        // value[1] is the reward type and value[2] the grid item; value[0] is not read here. A
        // type other than Diamond or Gold changes no widgets and leaves gridItem from the previous
        // open.
        rewardType = (RewardType)value[1];
        isGridItemRemove = false;
        if (rewardType == RewardType.Diamond)
        {
            objDiaBtn.SetActive(true);
            objGoldBtn.SetActive(false);
            gridItem = (GridItem)value[2];

            // Computed from the current map level only when nothing is cached, so reopening an
            // unpaid box keeps the earlier amount even if the map level has changed since.
            if (rewardDiamondValue == 0)
            {
                rewardDiamondValue = NumericalFormula.GetBoxRewardDiamond(Singletons<PlayerInfo>.Instance.NowMapLevel);
            }

            picBg.color = diamondColor;
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_Icon_14");
            MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(Singletons<PlayerInfo>.Instance.NowMapLevel);

            lblName.text = "Diamond Box";
            // Shows the map level's diamond range, e.g. "Contains 5-20" for MinDiamond 5 and
            // MaxDiamond 20.
            lblDes.text = "Contains " + mapData.MinDiamond + "-" + mapData.MaxDiamond;
            lblDesToo.text = "Flashing diamond!";
            lblRewardValue.text = rewardDiamondValue.ToString();
            picRewardDiamondIcon.gameObject.SetActive(true);
            picRewardGoldIcon.gameObject.SetActive(false);
        }
        else if (rewardType == RewardType.Gold)
        {
            objDiaBtn.SetActive(false);
            objGoldBtn.SetActive(true);
            gridItem = (GridItem)value[2];
            if (rewardGoldValue == 0)
            {
                rewardGoldValue = NumericalFormula.GetBoxRewardGold(Singletons<PlayerInfo>.Instance.NowMapLevel);
            }

            picBg.color = goldColor;
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/UI_XG_06");

            lblName.text = "Cash Box";
            lblDes.text = "Big Pile Of Cash";
            lblDesToo.text = "Wow!";
            lblRewardValue.text = "Reward: " + GameTools.GoldToString(rewardGoldValue, true, true, false);
            picRewardDiamondIcon.gameObject.SetActive(false);
            picRewardGoldIcon.gameObject.SetActive(true);
        }

        base.OnOpen(value);
    }

    private void OnBtnClaimClick()
    {
        PlaySoundManager.PlayButtonSound();
        DoReward(false);
    }

    private void OnBtnVidoeClick()
    {
        PlaySoundManager.PlayButtonSound();
        // Each reward type requests an ad with its own video event; no reward is paid in this
        // method.
        if (rewardType == RewardType.Gold)
        {
            SDKManager.Instance.ShowRewardAd(VideoEvent.openGameBox);
        }
        else if (rewardType == RewardType.Diamond)
        {
            SDKManager.Instance.ShowRewardAd(VideoEvent.openDiamondBox);
        }
    }

    public void DoReward(bool isVideo)
    {
        if (rewardType == RewardType.Diamond)
        {
            GameTools.SetValueByRewardType(rewardType, rewardDiamondValue);
            isGridItemRemove = true;
            rewardDiamondValue = 0;
        }
        else if (rewardType == RewardType.Gold)
        {
            // A video claim multiplies the gold eightfold, e.g. 1500 becomes 12000; the diamond
            // branch ignores isVideo.
            if (isVideo)
            {
                rewardGoldValue *= 8;
            }
            GameTools.SetValueByRewardType(rewardType, rewardGoldValue);
            isGridItemRemove = true;
            // Zeroing the cache makes the next box of this type compute a fresh amount in OnOpen.
            rewardGoldValue = 0;
        }
        PlaySoundManager.Instance.PlayAudio("define");
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }

    public override void OnClose()
    {
        base.OnClose();
        twn = GameTools.PlayReverseTweenElement(twn, transform, TweentriggerType._selected);
        // Set by DoReward or the diamond close button; otherwise the grid item is reactivated with
        // its reward still cached.
        if (isGridItemRemove)
        {
            Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
            gridItem = null;
        }
        else
        {
            gridItem.gameObject.SetActive(true);
        }
    }

    private void OnBtnDiamondClose()
    {
        // Closing the diamond box without a reward still removes the grid item, but
        // rewardDiamondValue is not cleared, so the next diamond box reuses that amount.
        isGridItemRemove = true;
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }
}
