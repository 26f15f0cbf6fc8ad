using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One revealed item of an item box.
/// </summary>
public class OpenBoxItemIcon : MonoBehaviour
{
    public Image picIcon;
    public Text lblNum;

    public void RefereshItem(ItemDataItem item)
    {
        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + item.Data.Icon);
        lblNum.text = item.Num.ToString();
    }
}
