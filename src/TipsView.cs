/*
 * Shows a short text notice above the UI for two seconds. A single shared instance is created from
 * a prefab under UIRoot on first use and reused after that. Each ShowTips call reactivates it,
 * sets the text and restarts the hide timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TipsView : MonoBehaviour
{
    public Text lblText;
    /// <summary>
    /// Shared across calls. If the object has been destroyed, Unity's null check is true, so it is
    /// built again.
    /// </summary>
    static TipsView instance;

    public TipsView ()
    {
    }

    public static void ShowTips (string text)
    {
        if (instance == null) {
            instance = Instantiate (ResourceManager.Load<TipsView> ("Prefab/Game/UI/View/TipsView"));
            instance.transform.parent = ViewManager.Instance.UIRoot;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
            // Sorting order 500 draws the notice above canvases with a lower order.
            instance.GetComponent<Canvas> ().sortingOrder = 500;
        }
        // Activated before Show, because StartCoroutine needs an active object.
        instance.gameObject.SetActive (true);
        instance.Show (text);
    }

    void Show (string text)
    {
        // Moves the notice to the end of its parent's children, so it draws after its siblings.
        transform.SetAsLastSibling ();
        lblText.text = text;

        // Restart the two-second timer on each notice, so an earlier timer cannot hide a newer
        // notice before its full two seconds are up.
        if (yieldClose != null) {
            StopCoroutine (yieldClose);
        }
        yieldClose = StartCoroutine (YieldClose ());
    }
    Coroutine yieldClose;

    IEnumerator YieldClose ()
    {
        yield return new WaitForSeconds (2);
        this.gameObject.SetActive (false);
    }
}
