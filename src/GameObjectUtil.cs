/*
 * Static helpers for building GameObject trees. They create a named empty object, parent one
 * object under another, instantiate prefabs or existing objects at a position, and search a
 * hierarchy by name. LoadComponent and CopyComponent build on LoadGameObject and CopyGameObject
 * and return GetComponent's result, which is null when the new object lacks that component.
 */
using UnityEngine;

//ゲームオブジェクトのユーティリティ
public partial class GameObjectUtil : MonoBehaviour
{
    public static GameObject Create(string name)
    {
        GameObject gameObj = new GameObject();
        gameObj.name = name;

        return gameObj;
    }

    public static void SetChild(GameObject parent, GameObject child)
    {
        if (parent == null)
        {
            Logger.LogError("parent is null. Input parameter error.");
        }

        if (child == null)
        {
            Logger.LogError("child is null. Input parameter error.");
        }

        // Setting transform.parent keeps the child's world position and recalculates its local
        // position.
        child.transform.parent = parent.transform;
    }

    //Prefabからゲームオブジェクトを生成する。
    public static GameObject LoadGameObject(string path, Vector3 pos)
    {
        //インスタンス(生成物)の元(=型)となるプレハブを取得
        GameObject original = LoadResource<GameObject>(path);

        //空のゲームオブジェクトを生成して取得
        GameObject result = Instantiate(original, pos, Quaternion.identity) as GameObject;

        return result;
    }

    //Componentを持たせたPrefabからComponentを取得する。
    public static TYPE LoadComponent<TYPE>(string path, Vector3 pos) where TYPE : Component
    {
        GameObject gameObj = LoadGameObject(path, pos);
        TYPE component = gameObj.GetComponent<TYPE>();
        return component;
    }

    //ゲームオブジェクトを複製する。
    public static GameObject CopyGameObject(GameObject gameObj, Vector3 pos)
    {
        GameObject result = Instantiate(gameObj, pos, Quaternion.identity) as GameObject;
        return result;
    }

    //ゲームオブジェクトを複製してその中にあるComponentを取得する。
    public static TYPE CopyComponent<TYPE>(Component componentObj, Vector3 pos) where TYPE : Component
    {
        // Clones the whole GameObject that carries the component, then looks the component up on
        // the copy.
        GameObject gameObj = CopyGameObject(componentObj.gameObject, pos);
        TYPE component = gameObj.GetComponent<TYPE>();
        return component;
    }

    public static GameObject Find(GameObject parent, string name)
    {
        // GetComponentsInChildren includes parent itself and, by default, only active objects.
        // Find can therefore return parent, skips inactive children, and returns the first match
        // in that list.
        Transform[] children = parent.GetComponentsInChildren<Transform>();
        foreach (var child in children)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
        }

        return null;
    }
}
