using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main screen: the crew row, the map list, the turntable and the stars.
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

    protected override void InitView()
    {
        base.InitView();
        lblFishStar = GameTools.FindComponent<Text>(transform, "GroupTop/lblFishStar");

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
