/*
 * Fills a message box with a crew member's name and description. Closing the box shows again the
 * board item that was hidden while it was open.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a crew member. value[1] is the CrewDataItem and value[2] the GridItem, shown again on
/// close.
/// </summary>
public class CrewInfoView : MessageBoxBase
{
    Text lblName;
    Text lblDes;
    Button btnClose;

    GridItem gridItem;

    protected override void InitView()
    {
        base.InitView();
        MessageType = MessageBoxViewType.CrewInfo;
        lblName = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblName");
        lblDes = GameTools.FindComponent<Text>(transform, "GameObject/Root/lblDes");
        btnClose = GameTools.FindComponent<Button>(transform, "GameObject/Root/btnClose");
    }

    protected override void RegisterEvent()
    {
        base.RegisterEvent();
        btnClose.onClick.AddListener(OnBtnCloseClick);
    }

    public override void OnOpen(params object[] value)
    {
        base.OnOpen(value);
        // Both casts throw when value has fewer than three entries or the entries are of other
        // types.
        CrewDataItem crewData = (CrewDataItem)value[1];
        gridItem = (GridItem)value[2];
        lblName.text = crewData.Data.Name;
        lblDes.text = crewData.Data.Des;
    }

    public override void OnClose()
    {
        base.OnClose();
        // Clearing the field after showing the item means a second close leaves the item alone.
        if (gridItem != null)
        {
            gridItem.gameObject.SetActive(true);
            gridItem = null;
        }
    }

    private void OnBtnCloseClick()
    {
        PlaySoundManager.PlayButtonSound();
        Singletons<ViewManager>.Instance.CloseView<MessageBoxView>();
    }
}
