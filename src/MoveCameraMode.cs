/*
 * Pans the main camera by dragging with the mouse. MoveCameraMode adds a DragDifference to its own
 * object in Init. Each frame it shows the camera's x and y, then adds DoDrag's result to the
 * camera position. DragDifference tracks the left button in a two-state machine: entering DRAGGING
 * stores a reference point, and each dragging frame returns the pointer's world movement since
 * then, negated.
 */
using UnityEngine;

public class DragDifference : MonoBehaviour
{
    enum STEP
    {
        NONE = -1,
        IDLE = 0,
        DRAGGING,
    }

    STEP step = STEP.IDLE;
    STEP stepNext = STEP.NONE;

    bool isDrag = false;
    Vector3 screenPoint;
    Vector3 offset;

    /// <summary>
    /// ドラッグが動かした座標
    /// </summary>
    public Vector3 DoDrag()
    {
        UpdateMouseState();

        switch (step)
        {
            case STEP.IDLE:
                if (isDrag)
                {
                    stepNext = STEP.DRAGGING;
                }
                break;

            case STEP.DRAGGING:
                if (!isDrag)
                {
                    stepNext = STEP.IDLE;
                }
                break;
        }

        // Applies a pending transition and runs its entry action. Entering DRAGGING calls
        // BeginDragging in the same frame, so the first dragging frame returns zero.
        while (stepNext != STEP.NONE)
        {
            step = stepNext;
            stepNext = STEP.NONE;

            switch (step)
            {
                case STEP.DRAGGING:
                    BeginDragging();
                    break;
            }
        }

        Vector3 dragDifference = Vector3.zero;

        switch (step)
        {
            case STEP.DRAGGING:
                dragDifference = DoDragging();
                break;
        }

        return dragDifference;
    }

    void UpdateMouseState()
    {
        if (!isDrag && Input.GetMouseButtonDown(0))
        {
            isDrag = true;
        }

        if (isDrag && !Input.GetMouseButton(0))
        {
            isDrag = false;
        }
    }

    void BeginDragging()
    {
        // The object's screen depth is used as z for every pointer conversion during the drag.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        
        Vector3 curScreenPoint = GetCurrentScreenPoint();
        offset = transform.position - Camera.main.ScreenToWorldPoint(curScreenPoint);
    }

    /// <summary>
    /// T is this object's position and offset = T - W0, so the result is T - (W + offset) = W0 - W.
    /// Example, with T unchanged: start point x = 2 and pointer now at x = 3 gives -1. The camera
    /// moves left by 1, that pixel maps back to x = 2, and the next frame returns zero if the
    /// pointer stays.
    /// </summary>
    Vector3 DoDragging()
    {
        Vector3 curScreenPoint = GetCurrentScreenPoint();
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        Vector3 dragDifference = transform.position - curPosition;
        return dragDifference;
    }

    Vector3 GetCurrentScreenPoint()
    {
        float x = Input.mousePosition.x;
        float y = Input.mousePosition.y;
        Vector3 curScreenPoint = new Vector3(x, y, screenPoint.z);
        return curScreenPoint;
    }
}

public class MoveCameraMode : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject target;
    DragDifference dragDifference;

    /// <summary>
    /// Must run before Update, which reads target and dragDifference.
    /// </summary>
    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;

        target = GameObject.Find("/Main Camera");

        dragDifference = gameObject.AddComponent<DragDifference>();
    }

    void Update()
    {
        Vector3 pos = target.transform.position;
        stageEditor.SetInfoText("X, Y : " + pos.x.ToString("F2") + ", " + pos.y.ToString("F2"));

        Vector3 difPos = dragDifference.DoDrag();

        target.transform.position += difPos;
    }
}
