using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The new player's guide: one step per id, each played once.
/// </summary>
public class NewUserGuideView : MonoBehaviour
{
    public static NewUserGuideView instance;

    private Dictionary<int, NewUserGuideItem> items = new Dictionary<int, NewUserGuideItem>();

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The step of this id is the child "GuideItem" + id, hidden until it starts.
    /// </summary>
    public NewUserGuideItem GetGuideItem(int id)
    {
        NewUserGuideItem item;
        if (!items.TryGetValue(id, out item))
        {
            item = GameTools.FindComponent<NewUserGuideItem>(transform, "GuideItem" + id);
            item.ID = id;
            item.gameObject.SetActive(false);
            items.Add(id, item);
        }
        return item;
    }

    /// <summary>
    /// Marks the step played and shows it; a tap on it hides it and runs callback.
    /// </summary>
    public void StartGuide(int id, Action callback = null)
    {
        NewUserGuideItem item = GetGuideItem(id);
        item.IsPlay = true;
        transform.SetAsLastSibling();
        item.Show(callback);
    }
}
