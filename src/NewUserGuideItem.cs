/*
 * One guide step: IsPlay persists per ID, Show keeps a callback and shows the step, and a tap
 * hides the step and then runs the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One step of the guide; a Button on it takes the tap.
/// </summary>
public class NewUserGuideItem : MonoBehaviour
{
    public int ID;

    private Action callback;

    public bool IsPlay
    {
        get { return PlayerPrefsTools.GetBool("NewUserGuide_IsPlay_" + ID, false); }
        set { PlayerPrefsTools.SetData("NewUserGuide_IsPlay_" + ID, value); }
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void Show(Action callback)
    {
        this.callback = callback;
        gameObject.SetActive(true);
    }

    private void OnClick()
    {
        // The step is hidden before the callback runs, so a callback that shows this step again
        // leaves it shown.
        gameObject.SetActive(false);
        if (callback != null)
        {
            callback();
        }
    }
}
