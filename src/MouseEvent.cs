/*
 * Tracks a left-button press on one screen rectangle across frames. A press inside the rect sets
 * isDown, and the later release reports whether it ended inside the rect. GetState must be polled
 * every frame because button-down and button-up are each true for one frame only.
 */
using UnityEngine;

public class MouseEvent : MonoBehaviour
{
    public enum Status
    {
        none = -1,
        mouseDown,
        mouseUp,
        mouseUpOnButton,
        mouseDrag,
        mouseEnter,
        mouseExit,
        mouseOver,
    }
    Rect hitRect;
    bool isDown;

    public Status GetState()
    {
        Status currentState = Status.none;
        currentState = GetMouseDownOrUpOrDrag();

        return currentState;
    }

    //当たり判定矩形を設定する。
    public void SetHitRect(Rect rect)
    {
        Rect hitRect = GUI_Util.AddCameraOffset(rect);
        this.hitRect = hitRect;
    }

    Status GetMouseDownOrUpOrDrag()
    {

        if (Input.GetMouseButtonDown(0) && hitRect.Contains(Input.mousePosition))
        {
            isDown = true;
            return Status.mouseDown;
        }

        if (!isDown)
        {
            return Status.none;
        }

        if (Input.GetMouseButton(0))
        {
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDown = false;

            // A release inside the rect gives mouseUpOnButton, and a release after dragging out of
            // the rect gives mouseUp.
            if (hitRect.Contains(Input.mousePosition))
                return Status.mouseUpOnButton;

            return Status.mouseUp;
        }

        return Status.none;
    }
}
