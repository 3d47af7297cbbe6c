/*
 * Switches an assigned material's main texture between its original and two face textures.
 * Assigning Mat records the current texture for SetDefulat, so Mat must be set before any Set
 * call.
 */
using UnityEngine;

public class GirlTextureSwitcher : MonoBehaviour {

	private Material mat = null;

	private Texture defulat;	

	private Texture komari;
	private Texture warai;
	

	void Awake () {
		komari = GameObjectUtil.LoadResource<Texture>("Textures/Girl/komari");
		warai = GameObjectUtil.LoadResource<Texture>("Textures/Girl/warai");
	}


	// 外部からの参照のみ
	public Material Mat {
		get { return mat; }
		set {
			mat = value;

			defulat = mat.mainTexture;
		}
	}


	public void SetDefulat() {
		mat.mainTexture = defulat;
	}
	public void SetKomari() {
		mat.mainTexture= komari;
	}
	public void SetWarai() {
		mat.mainTexture= warai;
	}


}
