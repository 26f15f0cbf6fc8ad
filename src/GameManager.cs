using System;
using UnityEngine;

/// <summary>
/// The start: the scene holds only this. Awake makes the scene's objects, Start loads the player's
/// progress, and Update runs the idle timers.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameShip Ship;

    /// <summary>
    /// Seconds left without a touch before an interstitial.
    /// </summary>
    public float NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;

    /// <summary>
    /// Seconds left without a touch before the shoal is topped up.
    /// </summary>
    public float IdleRefreshShoalOfFishTimeCD = 10;

    private Camera mainCamera;
    private float earningsSecond = 0;

    private void Awake()
    {
        instance = this;

        GameObject cameraObj = new GameObject("Main Camera");
        mainCamera = cameraObj.AddComponent<Camera>();
        // CameraShake scales the fish by the ratio of sizes, so the size must not start at 0.
        mainCamera.orthographicSize = GetShipData(1).Data.CameraDistance;
        cameraObj.AddComponent<CameraShake>();

        new GameObject("SDKManager").AddComponent<SDKManager>();

        // TouchManager looks up its "Collider" child in Awake, so the child comes first.
        GameObject touchObj = new GameObject("TouchManager");
        GameObject colliderObj = new GameObject("Collider");
        colliderObj.transform.SetParent(touchObj.transform);
        colliderObj.AddComponent<ColliderTrigger>();
        colliderObj.SetActive(false);
        touchObj.AddComponent<TouchManager>();

        new GameObject("FishPointManager").AddComponent<FishPointManager>();
        new GameObject("PoolManager").AddComponent<PoolManager>();
        new GameObject("PlaySoundManager").AddComponent<PlaySoundManager>();

        Transform uiRoot = new GameObject("UIRoot").transform;
        Ship = Instantiate(ResourceManager.Load<GameShip>("Prefab/Game/Ship"));
        // PlayerInfo.Gold reads the guide, so it must exist before anything sets gold.
        Instantiate(ResourceManager.Load<NewUserGuideView>("Prefab/Game/UI/View/NewUserGuideView"), uiRoot);
    }

    private void Start()
    {
        Singletons<ViewManager>.Instance.OpenView<MainView>();
        StartGuide(1);
        EventDispatcher.Instance.AddListenerTrigger("OnShipLevelUp", OnShipLevelUp);
        Singletons<PlayerInfo>.Instance.Init();
        Singletons<PlayerInfo>.Instance.CheckCrewVideoCD();
    }

    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("OnShipLevelUp", OnShipLevelUp);
    }

    private void Update()
    {
        NoOptInterstitialTime -= Time.deltaTime;
        if (NoOptInterstitialTime <= 0)
        {
            NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
            SDKManager.Instance.ShowInterstitialAd(false);
        }

        IdleRefreshShoalOfFishTimeCD -= Time.deltaTime;
        if (IdleRefreshShoalOfFishTimeCD <= 0)
        {
            IdleRefreshShoalOfFishTimeCD = 10;
            FishPointManager.instance.CreateFishShadow(true);
        }

        earningsSecond += Time.deltaTime;
        if (earningsSecond >= 1)
        {
            earningsSecond -= 1;
            if (Singletons<PlayerInfo>.Instance.EarningsMultipleTime > 0)
            {
                Singletons<PlayerInfo>.Instance.EarningsMultipleTime -= 1;
            }
        }
    }

    /// <summary>
    /// Guide steps 1 to 3 play in turn, each once; later steps start from the game's own events.
    /// </summary>
    private void StartGuide(int id)
    {
        if (id > 3)
        {
            return;
        }
        if (NewUserGuideView.instance.GetGuideItem(id).IsPlay)
        {
            StartGuide(id + 1);
            return;
        }
        NewUserGuideView.instance.StartGuide(id, () => StartGuide(id + 1));
    }

    private void OnShipLevelUp(object value)
    {
        Ship.ShipData = GetShipData(Singletons<PlayerInfo>.Instance.NowShipLevel);
    }

    private ShipDataItem GetShipData(int level)
    {
        return Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(level);
    }

    /// <summary>
    /// Called when an interstitial closes. The idle count starts again, and after a player's own
    /// action one minute of SecondGold is paid.
    /// </summary>
    public void InterstitialReward(bool isOpt)
    {
        NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
        if (isOpt)
        {
            Singletons<PlayerInfo>.Instance.Gold += Singletons<PlayerInfo>.Instance.SecondGold * 60;
        }
    }

    public void BackGroundColorChange(string html)
    {
        Color color;
        if (ColorUtility.TryParseHtmlString(html, out color))
        {
            mainCamera.backgroundColor = color;
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveData();
        }
    }

    private void OnApplicationQuit()
    {
        SaveData();
    }

    /// <summary>
    /// Gold and diamonds are not saved as they change, so they are saved here with the quit time.
    /// </summary>
    private void SaveData()
    {
        PlayerPrefsTools.SetData("PlayerInfo_Gold_", Singletons<PlayerInfo>.Instance.Gold);
        PlayerPrefsTools.SetData("PlayerInfo_Diamond_", Singletons<PlayerInfo>.Instance.Diamond);
        PlayerPrefsTools.SetData(GameTools.QuitTimeKey, (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds);
        PlayerPrefs.Save();
    }
}
