/*
 * Builds a ready-to-use button from the TextureButton prefab and computes horizontally centred
 * rects.
 */
using UnityEngine;

public class TextureButtonUtil : MonoBehaviour
{
    public static TextureButton LoadButton(string path, Rect rect,
        GameObject listener, GameObject parent)
    {
        TextureButton button = PrefabUtil.LoadComponent<TextureButton>("TextureButton", Vector3.zero);
        button.LoadTexture(path);
        button.SetRect(rect);
        button.SetOwner(listener);
        // Resize depends on the rect set above and lays out both the image and the hit area.
        button.Resize();
        button.SetPositionZ(0.1f);
        GameObjectUtil.SetChild(parent, button.gameObject);
        return button;
    }

    //X軸中心に配置するRect
    public static Rect Get_X_AxisCenterRect(float top, Vector2 size)
    {
        Rect rect = new Rect(0, top, size.x, size.y);
        // Centres the rect on x = 320, so a 200-wide rect gets x = 220.
        rect.x = 320.0f - rect.width / 2;
        return rect;
    }
}
