/*
 * Static helpers for the stage editor: picking the object under the mouse, identifying stage
 * objects by their names and parents, and creating instances. The goal and torch checks compare
 * object names, so creation strips the clone suffix that instantiation appends.
 */
using System.Text;
using UnityEngine;

public class StageEditorUtil : MonoBehaviour{

	// クリックした位置のオブジェクトを取得
	public static GameObject GetObjectByMousePosition(){
		// Stays null when the ray hits no collider.
		GameObject result = null;
		
		// クリックした座標からスクリーン(メインカメラ)へのレイ
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		// レイの当たったオブジェクト
		if (Physics.Raycast(ray, out hit)){
			result = hit.collider.gameObject;
			Logger.Log(result.name);
		}
		return result;
	}

	public static void SetActive(string path, bool active){
		try{
			// GameObject.Find ignores inactive objects, so asking to activate an object that is
			// currently inactive silently does nothing.
			GameObject obj = GameObject.Find(path);

			if (obj == null){
				return;
			}

			obj.SetActive(active);
		}
		catch (System.Exception ex){
			Logger.LogWarning(ex.Message);
		}
	}

	public static bool IsStageRootChild(GameObject obj){

		if (obj == null){
			return false;
		}

		Transform parent = obj.transform.parent;

		if (parent == null){
			return false;
		}

		// Walks up the parent chain and returns true if any ancestor, not the object itself, is
		// named StageRoot; for example, in StageRoot/Torch/Barrel this is true for Barrel and
		// Torch but false for StageRoot.
		if (IsStageRootChild(parent.gameObject)
		 || parent.name.Equals("StageRoot")){
			return true;
		}

		return false;
	}

	// 松明の樽ならtrueを返す
	public static bool IsTorch(GameObject obj){

		string objName = obj.name;
		
		if(!objName.StartsWith("Barrel")){
			return false;
		}
		
		// Assumes an object whose name starts with Barrel has a parent.
		GameObject parent = obj.transform.parent.gameObject;
		string parentName = parent.name;

		if(!parentName.StartsWith("Torch")){
			return false;
		}

		return true;
	}
	
	// ゴールならtrueを返す
	public static bool IsGoal(GameObject obj){
		string objName = obj.name;

		// Prefix match, so any name that begins with Goal counts.
		if(!objName.StartsWith("Goal")){
			return false;
		}

		return true;
	}

	public static bool IsGoalExists(){
		GameObject stageRoot = GameObject.Find("/StageEditor/StageRoot");
		// Only a direct child named exactly Goal counts, which is why created instances lose their
		// (Clone) suffix.
		Transform target = stageRoot.transform.Find("Goal");
		if (target == null){
			return false;
		}
		return true;
	}

	// オブジェクトの生成
	public static GameObject CreateInstance(string path, GameObject parent){
		
		GameObject obj = PrefabUtil.LoadResource(path);
		GameObject instance = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		instance.transform.SetParent(parent.transform);

		// "(Clone)"を除去する文字列操作
		instance.name = instance.name.Replace("(Clone)", string.Empty);

		return instance;
	}

	// オブジェクトの生成(プレハブ指定版)
	public static GameObject CreateInstanceFromPrefab(GameObject prefab, Vector3 pos, GameObject parent){
		if(prefab == null){
			Logger.LogWarning("prefab is null.");
			return null;
		}
		
		GameObject instance = Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		instance.transform.SetParent(parent.transform);

		// "(Clone)"を除去する文字列操作
		instance.name = instance.name.Replace("(Clone)", string.Empty);
		
		return instance;
	}

	// UI(Canvas配下)用オブジェクトの生成
	public static GameObject CreateInstanceForUGUI(GameObject prefab, GameObject parent){
		
		GameObject instance = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		// Passing false keeps the prefab's local layout relative to the UI parent instead of
		// preserving its world position.
		instance.transform.SetParent(parent.transform, false);

		return instance;
	}

	// 指定文字列の除去
	public static string RemoveChars(string s, char[] characters){
		StringBuilder sb = new StringBuilder(s);

		foreach (char c in characters){
			// Removes every occurrence of each character; for example, "a-b_c" with '-' and '_'
			// gives "abc".
			sb.Replace(c.ToString(),string.Empty);
		}
		
		return sb.ToString();
	}
}
