/*
 * Shows a fish's name, description, star count and icon for a grid item. On close it removes that
 * item from the main view and asks the main view to show its fish stars. OnOpen reads the fish
 * data from value[1] and the grid item from value[2]. The close button only closes the message
 * box, which in turn leads to OnClose.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetFishStarView : MessageBoxBase
{
    Text lblName;
    Text lblDes;
    Image picFishIcon;
    Image picBossIcon;
    Text lblStar;
    Button btnClose;

    FishDataItem fishData;
    GridItem gridItem;

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.FishStar;
        lblName = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblName");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDes");
        lblStar = GameTools.FindComponent<Text>(transform, "GameObject/Root/btnClose/lblStar");
        btnClose = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClose");
        picFishIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIconBg/picMask/picFishIcon");
        picBossIcon = GameTools.FindComponent<Image>(transform, "GameObject/Root/picIconBg/picMask/picBossIcon");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClose.onClick.AddListener(OnBtnCloseClick);
    }

    public override void OnOpen(params object[] value)
    {
        base.OnOpen(value);
        fishData = (FishDataItem)value[1];
        gridItem = (GridItem)value[2];
        lblName.text = fishData.Data.Name;
        lblDes.text = fishData.Data.Des;
        lblStar.text = fishData.Data.StarNum.ToString();
        // Boss fish use a separate image slot and the other slot is hidden. Both slots load the
        // icon from the Texture folder by the data's icon name.
        if (fishData.FishType == FishType.Boss)
        {
            picFishIcon.gameObject.SetActive(false);
            picBossIcon.gameObject.SetActive(true);
            picBossIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);
        }
        else
        {
            picFishIcon.gameObject.SetActive(true);
            picBossIcon.gameObject.SetActive(false);
            picFishIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.Icon);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        // Clearing gridItem after removal makes a repeated OnClose do nothing until the next
        // OnOpen sets it again.
        if (gridItem != null)
        {
            Singletons<ViewManager>.Instance.GetView<MainView>().RemoveGameBox(gridItem);
            gridItem = null;
            Singletons<ViewManager>.Instance.GetView<MainView>().ShowFishStar();
        }
    }

    private void OnBtnCloseClick()
    {
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }
}
