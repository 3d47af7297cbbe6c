/*
 * Swaps an assigned material's main texture to a face texture loaded at Awake; Mat must be set
 * before SetWarai.
 */
using UnityEngine;

public class CatTextureSwitcher : MonoBehaviour {

	private Material mat = null;

	private Texture warai;
	

	void Awake () {
		warai = GameObjectUtil.LoadResource<Texture>("Textures/Cat/warai");
	}

	// 外部からの参照のみ
	public Material Mat {
		get { return mat; }
		set { mat = value; }
	}

	public void SetWarai() {
		mat.mainTexture= warai;
	}
}
