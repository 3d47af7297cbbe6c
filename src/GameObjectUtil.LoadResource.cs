using UnityEngine;

//ゲームオブジェクトのユーティリティ (リソース読み込み)
public partial class GameObjectUtil
{
	/// <summary>
	/// Loads an asset of type T from a raw Resources path, e.g. "Prefab/TextureButton" or
	/// "Textures/GUI/Button/top". Logs an error and returns null when nothing is found.
	/// </summary>
	public static T LoadResource<T>(string path) where T : UnityEngine.Object
	{
		T resource = Resources.Load(path, typeof(T)) as T;
		if (resource == null)
		{
			Logger.LogError(typeof(T).Name + " is not found. path = " + path);
		}

		return resource;
	}
}
