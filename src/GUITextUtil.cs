/*
 * Creates GUIText objects from the MplusText prefab and scales font sizes to the camera width.
 */
using UnityEngine;

// GUITextのユーティリティ
public class GUITextUtil : MonoBehaviour
{
    public static GUIText CreateGUIText(Vector3 pos, int fontSize,
        Color color, GameObject parent)
    {
        // 場所とテキストは後で指定する。
        GUIText text = PrefabUtil.LoadComponent<GUIText>("MplusText", pos);
        text.text = string.Empty;
        text.anchor = TextAnchor.UpperLeft;
        text.fontSize = fontSize;
        text.color = color;

        GameObjectUtil.SetChild(parent, text.gameObject);

        return text;
    }

    public static int GetResizedFontSize(int fontSize)
    {
        // Font sizes scale against a 640-pixel-wide reference: a 960-pixel camera and size 18 give
        // 1.5 × 18 = 27, truncated by the int cast.
        float rate = Camera.main.pixelWidth / 640.0f;
        int resizedFontSize = (int)(rate * fontSize);
        return resizedFontSize;
    }
}
