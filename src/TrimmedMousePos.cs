/*
 * Returns the world point under the mouse, snapped to a 0.5 grid in x and y and placed on z = 0.
 */
using UnityEngine;

public class TrimmedMousePos : MonoBehaviour
{
    public static Vector3 GetPos()
    {
        Vector3 pos = GetMousePos();

        pos = TrimPos(pos);

        return pos;
    }

    static Vector3 GetMousePos()
    {
        Vector3 mousePos = Input.mousePosition;

        mousePos.z = Camera.main.transform.position.z * -1;

        return Camera.main.ScreenToWorldPoint(mousePos);
    }

    static Vector3 TrimPos(Vector3 inPos)
    {
        Vector3 outPos = inPos;

        // C# % keeps the sign of the dividend, so this truncates toward zero: 1.3 gives 1.0, and
        // -1.3 gives -1.0.
        outPos.x -= outPos.x % 0.5f;
        outPos.y -= outPos.y % 0.5f;
        outPos.z = 0;

        return outPos;
    }
}
