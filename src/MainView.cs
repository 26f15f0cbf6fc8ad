using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main screen: the crew row, the map list, the turntable, stars, gold and diamonds.
/// </summary>
public class MainView : ViewBase
{
    /// <summary>
    /// Child 0 is the row's template item; child 1 and on hold one GridItem per crew member in
    /// table order.
    /// </summary>
    public Transform groupCrew;
    public MapView mapView;
    public TurntableView turntableView;

    Text lblFishStar;
    Text lblGold;
    Text lblDiamond;

    protected override void InitView()
    {
        base.InitView();
        lblFishStar = GameTools.FindComponent<Text>(transform, "GroupTop/lblFishStar");
        lblGold = GameTools.FindComponent<Text>(transform, "GroupTop/lblGold");
        lblDiamond = GameTools.FindComponent<Text>(transform, "GroupTop/lblDiamond");

        GridItem template = GameTools.FindComponent<GridItem>(groupCrew, "CrewItem");
        template.gameObject.SetActive(false);
        List<CrewDataItem> listCrew = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData;
        for (int i = 0; i < listCrew.Count; i++)
        {
            GridItem item = Instantiate(template, groupCrew);
            item.gameObject.SetActive(true);
        }

        turntableView.gameObject.SetActive(false);
        ShowFishStar();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger("OnGoldChange", OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger("OnDiamondChange", OnDiamondChange);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger("OnGoldChange", OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger("OnDiamondChange", OnDiamondChange);
    }

    private void OnGoldChange(object value)
    {
        lblGold.text = GameTools.GoldToString((double)value);
    }

    private void OnDiamondChange(object value)
    {
        lblDiamond.text = value.ToString();
    }

    public void OpenTurntableView()
    {
        turntableView.gameObject.SetActive(true);
    }

    public void RemoveGameBox(GridItem item)
    {
        Destroy(item.gameObject);
    }

    public void ShowFishStar()
    {
        lblFishStar.text = FishDataModule.Stars.ToString();
    }
}
