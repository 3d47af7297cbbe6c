using UnityEngine;

// 640x960の基準レイアウトから画面のピクセルへの変換
public class ScaledMatrix : MonoBehaviour
{
	/// <summary>
	/// Scales a rect of the 640-wide reference layout to camera pixels, e.g. on a 1280-pixel camera
	/// (50, 100, 540, 840) becomes (100, 200, 1080, 1680). The y-axis is not flipped; callers do that
	/// where they need it.
	/// </summary>
	public static Rect GetResizedRect(Rect layoutRect)
	{
		float rate = Camera.main.pixelWidth / 640.0f;

		Rect resizedRect = new Rect(
			layoutRect.x * rate,
			layoutRect.y * rate,
			layoutRect.width * rate,
			layoutRect.height * rate);

		return resizedRect;
	}
}
