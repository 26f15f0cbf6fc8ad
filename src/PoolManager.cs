using UnityEngine;

/// <summary>
/// Places the short-lived effects through poolPrefab.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager instance;

    public PoolPrefab poolPrefab;

    private void Awake()
    {
        instance = this;
        poolPrefab = gameObject.AddComponent<PoolPrefab>();
    }
}
