using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes each view from its prefab under UIRoot on first use and keeps it.
/// </summary>
public class ViewManager : Singletons<ViewManager>
{
    private Transform uiRoot;
    private Dictionary<Type, ViewBase> views = new Dictionary<Type, ViewBase>();

    /// <summary>
    /// Looked up again when the old one is gone, for example after a scene load.
    /// </summary>
    public Transform UIRoot
    {
        get
        {
            if (uiRoot == null)
            {
                uiRoot = GameObject.Find("UIRoot").transform;
            }
            return uiRoot;
        }
    }

    public T GetView<T>() where T : ViewBase
    {
        ViewBase view;
        if (!views.TryGetValue(typeof(T), out view))
        {
            view = UnityEngine.Object.Instantiate(ResourceManager.Load<T>("Prefab/Game/UI/View/" + typeof(T).Name), UIRoot);
            views[typeof(T)] = view;
        }
        return (T)view;
    }

    public void OpenView<T>(params object[] values) where T : ViewBase
    {
        GetView<T>().OnOpen(values);
    }

    public void CloseView<T>() where T : ViewBase
    {
        GetView<T>().OnClose();
    }
}
