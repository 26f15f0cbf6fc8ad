using System.Collections;
using UnityEngine;

/// <summary>
/// The wheel of the earnings boost.
/// </summary>
public class TurntableView : MonoBehaviour
{
    /// <summary>
    /// One spin: a multiplier of x2 to x5 at random, and GameConfigs.TurntableTime more seconds of
    /// boost. The wheel hides itself once the spin is done.
    /// </summary>
    public void DoReward()
    {
        Singletons<PlayerInfo>.Instance.EarningsMultiple = Random.Range(2, 6);
        Singletons<PlayerInfo>.Instance.EarningsMultipleTime += GameConfigs.TurntableTime;
        StartCoroutine(YieldClose());
    }

    IEnumerator YieldClose()
    {
        yield return new WaitForSeconds(GameConfigs.TurntableSpinTime);
        gameObject.SetActive(false);
    }
}
