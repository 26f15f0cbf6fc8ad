using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the fish shadows and the boss fish as its children.
/// </summary>
public class FishPointManager : MonoBehaviour
{
    public static FishPointManager instance;

    private List<GameObject> listShadow = new List<GameObject>();
    private GameObject bossFish;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// GameConfigs.FishShadowNumber plus AddFishNumber shadows: all made anew, or with refresh
    /// only the missing ones added.
    /// </summary>
    public void CreateFishShadow(bool refresh)
    {
        if (!refresh)
        {
            ClearFishShadow();
        }
        // Shadows destroyed elsewhere compare equal to null.
        listShadow.RemoveAll(shadow => shadow == null);
        int count = GameConfigs.FishShadowNumber + (int)Singletons<PlayerInfo>.Instance.AddFishNumber;
        while (listShadow.Count < count)
        {
            listShadow.Add(CreateFish("Prefab/Game/FishShadow"));
        }
    }

    /// <summary>
    /// Removes every fish, the boss too.
    /// </summary>
    public void ClearFishShadow()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        listShadow.Clear();
    }

    /// <summary>
    /// Places the boss of the current map, in place of any boss before it.
    /// </summary>
    public void OnCreateBossFish()
    {
        int mapLevel = Singletons<PlayerInfo>.Instance.NowMapLevel;
        FishDataItem boss = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().listData.Find(
            fish => fish.FishType == FishType.Boss && fish.Data.MapLevel == mapLevel);
        if (bossFish != null)
        {
            Destroy(bossFish);
        }
        bossFish = CreateFish("Prefab/Game/BossFish");
        bossFish.name = "BossFish_" + boss.Data.ID;
    }

    /// <summary>
    /// Scales the fish positions with the camera zoom.
    /// </summary>
    public void SetChildPos(float ratio)
    {
        foreach (Transform child in transform)
        {
            child.localPosition = child.localPosition * ratio;
        }
    }

    private GameObject CreateFish(string path)
    {
        GameObject fish = Instantiate(ResourceManager.Load<GameObject>(path), transform);
        fish.transform.localPosition = new Vector3(Random.Range(-3f, 3f), Random.Range(-5f, 3f), 0);
        return fish;
    }
}
