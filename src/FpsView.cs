/*
 * Shows the frame rate plus camera and screen pixel sizes as text. Update counts frames, and once
 * at least INTERVAL seconds of real time pass it writes the average and resets the count. Create
 * registers the object with ScreenSizeChecker, and OnScreenSizeChanged rescales the font.
 */
using UnityEngine;

// FPS表示クラス
public class FpsView : MonoBehaviour
{
    const float INTERVAL = 1.0f;
    ScaleText scaleText;

    float oldTime;
    int frame;

    public static GameObject Create(GameObject parentObj)
    {
        GameObject gameObj = GameObjectUtil.Create(typeof(FpsView).Name);
        FpsView fpsView = gameObj.AddComponent<FpsView>();
        fpsView.transform.parent = parentObj.transform;

        fpsView.scaleText = ScaleText.Create(new Vector3(0.01f, 0.05f, 0.1f),
        18, Color.black, gameObj);
        fpsView.scaleText.Text.anchor = TextAnchor.UpperLeft;
        fpsView.scaleText.Text.alignment = TextAlignment.Left;
        ScreenSizeChecker.AddTarget(gameObj);

        return gameObj;
    }

    void Start()
    {
        oldTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float time = Time.realtimeSinceStartup - oldTime;
        ++frame;

        if (time >= INTERVAL)
        {
            // This is the average over the elapsed window: 75 frames in 1.25 s gives 60.00.
            // realtimeSinceStartup is used, so Time.timeScale does not affect the result.
            float fps = frame / time;
            string str = fps.ToString("F2") + "\n" +
                Camera.main.pixelWidth.ToString("F2") + " - " +
                Camera.main.pixelHeight.ToString("F2") + "\n" +
            Screen.width.ToString() + " - " +
                Screen.height.ToString();

            scaleText.Text.text = str;

            oldTime = Time.realtimeSinceStartup;
            frame = 0;
        }

    }

    void OnScreenSizeChanged()
    {
        scaleText.Resize();
    }
}
