using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map list: one icon under content per map row, in table order.
/// </summary>
public class MapView : MonoBehaviour
{
    public RectTransform content;

    /// <summary>
    /// Maps up to MaxMapLevel show as open, the others as locked, and the current one is marked.
    /// </summary>
    public void OnRefreshMapIcon()
    {
        List<MapDataItem> listMap = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().listData;
        for (int i = 0; i < listMap.Count; i++)
        {
            int level = listMap[i].Data.Level;
            Transform icon = content.Find("MapItem" + level);
            icon.Find("picLock").gameObject.SetActive(level > Singletons<PlayerInfo>.Instance.MaxMapLevel);
            icon.Find("picNow").gameObject.SetActive(level == Singletons<PlayerInfo>.Instance.NowMapLevel);
        }
    }
}
