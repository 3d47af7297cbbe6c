/*
 * Generic base that hands out one instance of T: Instance finds and caches an active T in the
 * scene, logging an error and returning null if none exists, and Awake removes any extra copy.
 */
using UnityEngine;

// シングルトンなMonoBehaviourを継承したクラス
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    Logger.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }

    protected void Awake()
    {
        //同じGameObjectに存在するかをチェック
        if (this != Instance)
        {
            //存在していたらこのスクリプトコンポーネントを削除
            Logger.LogError("Destroy " + typeof(T) + ". Instance is exists.");
            // Destroys only this component; its GameObject and other components stay.
            Destroy(this);
            return;
        }
    }
}
