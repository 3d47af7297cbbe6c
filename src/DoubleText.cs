/*
 * Draws the same string twice as two resizable texts under one GameObject. The second text is
 * shifted by an offset and its font size changed by an offset, and setting Text, setting the
 * anchor or resizing applies to both.
 */
using UnityEngine;

//表示群クラス
public class DoubleText : MonoBehaviour
{
    ScaleText frontText;
    ScaleText backText;

    string text;

    public static DoubleText Create(Vector3 pos, int fontSize, Vector2 offsetPos, int offsetFontSize,
        Color frontColor, Color backColor, GameObject parent)
    {
        GameObject gameObj = GameObjectUtil.Create(typeof(DoubleText).Name);
        DoubleText doubleText = gameObj.AddComponent<DoubleText>();

        doubleText.frontText = ScaleText.Create(pos, fontSize, frontColor, gameObj);
        // pos is a copy, so shifting it moves only the back text: pos (0.5, 0.5) with offset
        // (0.002, -0.002) places it at (0.502, 0.498).
        int backFontSize = fontSize + offsetFontSize;
        pos.x += offsetPos.x;
        pos.y += offsetPos.y;
        doubleText.backText = ScaleText.Create(pos, backFontSize, backColor, gameObj);

        GameObjectUtil.SetChild(parent, gameObj);
        return doubleText;
    }

    public string Text
    {
        get { return text; }
        set
        {
            text = value;
            frontText.Text.text = value;
            backText.Text.text = value;
        }
    }

    public void SetAnchor(TextAnchor anchor)
    {
        frontText.Text.anchor = anchor;
        backText.Text.anchor = anchor;
    }

    public void Resize()
    {
        frontText.Resize();
        backText.Resize();
    }
}
