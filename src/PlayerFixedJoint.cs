/*
 * Keeps one FixedJoint per touched object, keyed by instance ID, so the player can be held to what
 * it grabs and then released from all of it at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerFixedJoint : MonoBehaviour
{
    Dictionary<int, FixedJoint> collisions = new Dictionary<int, FixedJoint>();

    public void AddFixedJoint(GameObject targetObj)
    {
        int id = targetObj.GetInstanceID();
        if (collisions.ContainsKey(id))
        {
            return;
        }

        FixedJoint fixedJoint = this.gameObject.AddComponent<FixedJoint>();
        Rigidbody targetRigidbody = targetObj.rigidbody;
        fixedJoint.connectedBody = targetRigidbody;
        collisions.Add(id, fixedJoint);
    }

    /// <summary>
    /// DestroyImmediate removes the joints at once, which the jump path in FixedUpdate uses before
    /// adding its impulse; DestroyJoint instead defers removal to the end of the frame.
    /// </summary>
    public void DestroyJoint_Immediate()
    {
        foreach (FixedJoint fixedJoint in collisions.Values)
        {
            DestroyImmediate(fixedJoint);
        }
        collisions.Clear();
    }

    public void DestroyJoint()
    {
        foreach (FixedJoint fixedJoint in collisions.Values)
        {
            Destroy(fixedJoint);
        }
        collisions.Clear();
    }

    public int GetJointCount()
    {
        return collisions.Count;
    }
}
