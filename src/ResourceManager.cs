/*
 * Loads assets by path from Resources; a missing asset comes back null.
 */
using UnityEngine;

public static class ResourceManager
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
