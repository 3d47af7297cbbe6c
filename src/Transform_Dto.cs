/*
 * Holds a transform as three vectors, world position, rotation as Euler angles and local scale,
 * and writes them back in that order.
 */
using UnityEngine;

public class Transform_Dto
{
    public Vector3_Dto position;
    public Vector3_Dto rotation;
    public Vector3_Dto scale;

    /// <summary>
    /// Every part starts at zero, scale included.
    /// </summary>
    public Transform_Dto()
    {
        position = new Vector3_Dto(Vector3.zero);
        rotation = new Vector3_Dto(Vector3.zero);
        scale    = new Vector3_Dto(Vector3.zero);
    }

    public Transform_Dto(Transform transform)
    {
        position = new Vector3_Dto(transform.position);
        // Rotation is kept as eulerAngles, which Unity reports in degrees in the 0 to 360 range.
        rotation = new Vector3_Dto(transform.rotation.eulerAngles);
        scale    = new Vector3_Dto(transform.localScale);
    }

    public void SetToTransform(Transform transform)
    {
        transform.position = position.GetVector3();
        transform.eulerAngles = rotation.GetVector3();
        transform.localScale = scale.GetVector3();
    }
}
