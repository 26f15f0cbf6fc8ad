/*
 * Reveals the items of a list one per click, as a box-opening sequence. OnOpen takes the list,
 * sets the index back to zero and hides the icons left from earlier openings. Each click on the
 * background reveals the next item through RefreshItem, and once every item has been shown the
 * next click closes the view. A reveal plays the open animation, shows a one-second flash, adds
 * one to the item's Num and logs the gain. Icon objects are built from a prefab the first time an
 * index is reached and reused on later openings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class OpenItemBoxView : ViewBase
{
    Transform groupItem;
    Image picIcon;
    Transform gameItemList;
    Button btnClick;
    Animator ani;
    TweenElement twn;
    GameObject openEffect;
    public OpenItemBoxView ()
    {
    }
    /// <summary>
    /// Pool of icons, where index i holds the icon for the i-th item of whichever list is open. It
    /// only grows.
    /// </summary>
    List<OpenBoxItemIcon> listItem = new List<OpenBoxItemIcon> ();
    protected override void InitView ()
    {
        base.InitView ();
        groupItem = this.transform.Find ("GroupItem");
        picIcon = GameTools.FindComponent<Image> (this.transform, "GroupItem/picIconMask/picIcon");
        gameItemList = this.transform.Find ("GroupItemList");
        btnClick = GameTools.FindComponent<Button> (this.transform, "picBg");
        ani = GameTools.FindComponent<Animator> (this.transform, "AN_Article_Box_02");
        openEffect = this.transform.Find ("AN_Article_Box_02/EF_Box_Flash_02").gameObject;

    }

    public override void OnRegisterEvent ()
    {
        base.OnRegisterEvent ();
        btnClick.onClick.AddListener (OnBtnClick);
    }

    List<ItemDataItem> listData;
    /// <summary>
    /// Index of the next item to reveal. It runs from 0 up to listData.Count.
    /// </summary>
    int itemIndex;
    public override void OnCancelEvent ()
    {
        base.OnCancelEvent ();
        btnClick.onClick.RemoveListener (OnBtnClick);
    }

    /// <summary>
    /// value[0] must be a List&lt;ItemDataItem&gt;, and the cast throws otherwise. For example,
    /// after a 5-item opening followed by a 3-item list, all five icons are hidden here, and only
    /// the first three come back as they are clicked.
    /// </summary>
    public override void OnOpen (params object[] value)
    {
        base.OnOpen (value);
        groupItem.gameObject.SetActive (false);
        listData = (List<ItemDataItem>)value [0];
        itemIndex = 0;
        ani.Play ("AN_Article_Box02_01");
        for (int i = 0; i < listItem.Count; i++) {
            listItem [i].gameObject.SetActive (false);
        }
    }

    public override void OnClose ()
    {
        base.OnClose ();
    }

    void OnBtnClick ()
    {
        PlaySoundManager.PlayButtonSound ();
        // With 3 items, clicks one to three reveal items 0 to 2, and the fourth click closes the
        // view.
        if (itemIndex < listData.Count) {
            RefreshItem ();
        } else {
            OnClose ();
        }
    }

    void RefreshItem ()
    {
        groupItem.gameObject.SetActive (true);
        twn = GameTools.PlayTweenElement (twn, groupItem.transform, TweentriggerType._selected);
        ani.Play ("AN_Article_Box02_02");
        openEffect.SetActive (true);

        // Restarts the timer, so a quick second reveal keeps the flash on for a full second after
        // the latest click.
        if (yieldCloseEffect != null) {
            StopCoroutine (yieldCloseEffect);
        }
        yieldCloseEffect = StartCoroutine (YieldCloseEffect ());

        // itemIndex never exceeds listItem.Count, because it starts at 0 and rises by one per
        // reveal. So this branch runs only when they are equal, and Add puts the new icon at index
        // itemIndex.
        if (itemIndex >= listItem.Count) {
            OpenBoxItemIcon item = GameObject.Instantiate (ResourceManager.Load<OpenBoxItemIcon> ("Prefab/Game/UI/Item/OpenBoxItemIcon"));
            item.transform.parent = gameItemList;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.RefereshItem (listData [itemIndex]);
            listItem.Add (item);
        } else {
            listItem [itemIndex].gameObject.SetActive (true);
            listItem [itemIndex].RefereshItem (listData [itemIndex]);
        }
        // Num changes on the ItemDataItem object held in the list passed to OnOpen, so the
        // caller's list sees the new count.
        listData [itemIndex].Num++;

        SDKManager.LogQuest (listData [itemIndex].Data.ItemID, QuestStatus.START, ZALBEDORPoint.ItemgainCount);
        SDKManager.LogByFlurry (ZALBEDORPoint.ItemgainCount, listData [itemIndex].Data.ItemID.ToString ());
        SDKManager.LogByBranch (ZALBEDORPoint.ItemgainCount, listData [itemIndex].Data.ItemID.ToString ());

        picIcon.sprite = ResourceManager.Load<Sprite> ("Texture/" + listData [itemIndex].Data.Icon);
        // Advanced last, because every step above reads the current index.
        itemIndex++;
    }
    Coroutine yieldCloseEffect;

    IEnumerator YieldCloseEffect ()
    {
        yield return new WaitForSeconds (1);
        openEffect.SetActive (false);
    }
}
