/*
 * Wraps a GUITexture together with its reference rect so that it can be laid out again when the
 * screen changes. One Create loads the texture from a prefab, and the other builds it from a
 * Texture2D.
 */
using UnityEngine;

/// <summary>
/// リサイズ可能なテクスチャクラス
/// </summary>
public class ScaleTexture : MonoBehaviour
{
    GUITexture texture;
    Rect rect;

    public static ScaleTexture Create(string path, Rect rect, GameObject parent)
    {
        Vector3 pos = Vector3.zero;
        GUITexture component = PrefabUtil.LoadComponent<GUITexture>(path, pos);
        // This overload sets the inset straight from ScaledMatrix.GetResizedRect, without the y
        // flip that GUI_Util.Resize applies.
        component.pixelInset = ScaledMatrix.GetResizedRect(rect);
        GameObjectUtil.SetChild(parent, component.gameObject);

        ScaleTexture scaleTexture = component.gameObject.AddComponent<ScaleTexture>();
        scaleTexture.texture = component;
        scaleTexture.rect = rect;

        return scaleTexture;
    }


    public static ScaleTexture Create(Texture2D tex, Rect rect, GameObject parent)
    {
        GUITexture guiTexture = GUI_Util.CreateGUITexture(tex, -1.0f, parent);
        GUI_Util.Resize(guiTexture, rect);

        ScaleTexture scaleTexture = guiTexture.gameObject.AddComponent<ScaleTexture>();
        scaleTexture.texture = guiTexture;
        scaleTexture.rect = rect;

        return scaleTexture;
    }

    public void Resize()
    {
        // Rebuilds the layout from the stored reference rect each time, so changes never
        // accumulate.
        GUI_Util.Resize(texture, rect);
    }
}
