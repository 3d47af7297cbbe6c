/*
 * Creates GUITextures and converts reference rects to pixel rects, adding screen or viewport
 * offsets as each caller needs.
 */
using UnityEngine;

// GUI用のユーティリティ
public class GUI_Util : MonoBehaviour
{
    public static GUITexture CreateGUITexture(Texture2D tex, float zPos, GameObject parent)
    {
        GameObject gameObj = new GameObject(typeof(GUITexture).Name);
        GUITexture guiTexture = gameObj.AddComponent<GUITexture>();

        guiTexture.gameObject.transform.Translate(new Vector3(0, 0, zPos));
        // With a zero scale, pixelInset alone sets the texture's on-screen size.
        guiTexture.gameObject.transform.localScale = Vector3.zero;
        guiTexture.texture = tex;

        GameObjectUtil.SetChild(parent, guiTexture.gameObject);
        return guiTexture;
    }

    public static void Resize(GUITexture texture, Rect rect)
    {
        Rect resizedRect = ScaledMatrix.GetResizedRect(rect);

        // Flips y from a top origin to the bottom-origin pixelInset: camera height 960, y 100 and
        // height 200 give 660.
        resizedRect.y = Camera.main.pixelHeight - resizedRect.y - resizedRect.height;
        texture.pixelInset = resizedRect;
    }

    public static Rect GetResizedRect(Rect rect)
    {
        Rect resizedRect = ScaledMatrix.GetResizedRect(rect);
        // Centres a camera smaller than the screen: a Screen.width of 1136 and a camera width of
        // 960 give a left offset of 88.
        int leftOffset = (int)((Screen.width - Camera.main.pixelWidth) / 2.0f);
        int upOffset = (int)((Screen.height - Camera.main.pixelHeight) / 2.0f);

        resizedRect.x = resizedRect.x + leftOffset;
        resizedRect.y = resizedRect.y + upOffset;

        return resizedRect;
    }

    public static Rect AddCameraOffset(Rect rect)
    {
        Camera cam = Camera.main;
        Rect newRect = new Rect(rect);

        // cam.rect is the normalized viewport, so an x of 0.1 on a 1000-pixel-wide screen adds
        // 100.
        newRect.x += Screen.width * cam.rect.x;
        newRect.y += Screen.height * cam.rect.y;

        return newRect;
    }

}
