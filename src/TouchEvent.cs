/*
 * Logs when the first touch begins or ends over this object's GUITexture, ignoring touches that
 * miss it.
 */
using UnityEngine;

public class TouchEvent : MonoBehaviour
{
    void ExecuteSmartphoneTouchEvent()
    {
        if (Input.touchCount <= 0) return;

        Touch touch = Input.GetTouch(0);

        if (!guiTexture.HitTest(touch.position)) return;

        if (touch.phase == TouchPhase.Began)
        {
            Logger.Log("Touch Began");
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            Logger.Log("Touch Ended");
        }
    }

}
