/*
 * Wraps a GUIText and remembers its base font size so that the text can be rescaled to the current
 * camera width.
 */
using UnityEngine;

// リサイズ可能なテキスト
public class ScaleText : MonoBehaviour
{
    GUIText text;
    int fontSize;

    public static ScaleText Create(Vector3 pos, int fontSize,
        Color color, GameObject parent)
    {
        GUIText text = GUITextUtil.CreateGUIText(pos, fontSize, color, parent);

        ScaleText scaleText = text.gameObject.AddComponent<ScaleText>();
        scaleText.text = text;
        scaleText.fontSize = fontSize;
        return scaleText;
    }

    public GUIText Text
    {
        get { return text; }
        set { text = value; }
    }

    public int FontSize
    {
        get { return fontSize; }
        set { fontSize = value; }
    }

    public void Resize()
    {
        // The size is always computed from the stored base size, so repeated resizes do not
        // compound.
        text.fontSize = GUITextUtil.GetResizedFontSize(fontSize);
    }
}
