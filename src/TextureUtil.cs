using UnityEngine;

// テクスチャのユーティリティ
public class TextureUtil : MonoBehaviour
{
	/// <summary>
	/// Creates a texture filled with one colour, e.g. a 2x2 half-transparent white for a background.
	/// </summary>
	public static Texture2D CreateTexture(int width, int height, Color color)
	{
		Texture2D texture = new Texture2D(width, height);
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				texture.SetPixel(x, y, color);
			}
		}
		texture.Apply();

		return texture;
	}
}
