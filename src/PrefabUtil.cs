/*
 * Prefixes names with the Prefab folder before loading, so "MplusText" becomes "Prefab/MplusText",
 * then passes the path to GameObjectUtil.
 */
using UnityEngine;


public class PrefabUtil : MonoBehaviour
{
    public static GameObject LoadResource(string path)
    {
        string dir = "Prefab/" + path;
        GameObject obj = GameObjectUtil.LoadResource<GameObject>(dir);
        return obj;
    }

    public static TYPE LoadComponent<TYPE>(string path, Vector3 pos) where TYPE : Component
    {
        string dir = "Prefab/" + path;
        TYPE obj = GameObjectUtil.LoadComponent<TYPE>(dir, pos);
        return obj;
    }
}
