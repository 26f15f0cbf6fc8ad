using System.Collections;
using UnityEngine;

/// <summary>
/// An item on the board. While openTime is above 0 it counts down once a second and raises
/// "GameBoxItemOpenTime" with its hash code and the time left.
/// </summary>
public class GridItem : MonoBehaviour
{
    public int openTime;

    /// <summary>
    /// The board hides an item while its box is open, and a hidden object runs no coroutine, so
    /// the count runs on the game manager.
    /// </summary>
    private void Awake()
    {
        GameManager.instance.StartCoroutine(YieldOpenTime());
    }

    IEnumerator YieldOpenTime()
    {
        while (this != null)
        {
            yield return new WaitForSeconds(1);
            if (this != null && openTime > 0)
            {
                openTime--;
                EventDispatcher.Instance.InvokeTrigger("GameBoxItemOpenTime", GetHashCode(), openTime);
            }
        }
    }

    /// <summary>
    /// Ends the wait at once.
    /// </summary>
    public void DoReward()
    {
        openTime = 0;
        EventDispatcher.Instance.InvokeTrigger("GameBoxItemOpenTime", GetHashCode(), openTime);
    }
}
