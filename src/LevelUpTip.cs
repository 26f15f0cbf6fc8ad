/*
 * Sets the tip's text and moves it last among its siblings so it draws on top.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpTip : MonoBehaviour
{
    public Text lblText;

    public void ShowTip(string text)
    {
        transform.SetAsLastSibling();
        lblText.text = text;
    }
}
