/*
 * On each mouse release, moves the main camera 4 units along z: forward when IsZoomIn is true,
 * back otherwise. From z = -10, that gives -6 or -14.
 */
using UnityEngine;

public class ZoomInOut : MonoBehaviour
{
    const float zoomValue = 4;
    Camera cam;

    bool isZoomIn = false;
    public bool IsZoomIn { get { return isZoomIn; } set { isZoomIn = value; } }

    void Start()
    {
        cam = Camera.main;
    }

    void Update()
    {
        if (!Input.GetMouseButtonUp(0)) { return; }

        Vector3 pos = cam.gameObject.transform.position;
        if (isZoomIn)
        {
            pos.z += zoomValue;
        }
        else
        {
            pos.z -= zoomValue;
        }
        cam.gameObject.transform.position = pos;
    }
}
