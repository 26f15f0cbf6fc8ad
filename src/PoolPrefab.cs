using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns an effect prefab and removes it after its time.
/// </summary>
public class PoolPrefab : MonoBehaviour
{
    public void DoSpawnEffect(string name, Transform parent, Vector3 position, float seconds)
    {
        GameObject effect = Instantiate(ResourceManager.Load<GameObject>("Prefab/Effect/" + name), parent);
        effect.transform.position = position;
        StartCoroutine(YieldDestroy(effect, seconds));
    }

    IEnumerator YieldDestroy(GameObject effect, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(effect);
    }
}
