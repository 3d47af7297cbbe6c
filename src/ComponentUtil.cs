/*
 * Static helpers for components on a GameObject: a logging lookup, collider switching and a
 * velocity reset, each returning quietly on a null object or a missing component.
 */
using UnityEngine;

public class ComponentUtil : MonoBehaviour
{
	public ComponentUtil ()
	{
	}

    /// <summary>
    /// Returns null after logging the component type's name, e.g. "Rigidbody is null.", so callers
    /// must still check the result.
    /// </summary>
    public static TYPE GetComponent<TYPE>(GameObject obj) where TYPE : Component
    {
        TYPE instance = obj.GetComponent<TYPE>();
        if (instance == null)
        {
            Logger.LogWarning(typeof(TYPE).Name + " is null.");
            return null;
        }
        return instance;
    }

    public static void SetEnabledToCollider(GameObject instance, bool enabled)
    {
        if (instance == null)
        {
            return;
        }

        // Only one collider is switched: a BoxCollider wins, a SphereCollider is used only when
        // there is no BoxCollider, and other collider types are ignored.
        BoxCollider boxCollider = instance.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = enabled;
            return;
        }

        SphereCollider sphereCollider = instance.GetComponent<SphereCollider>();
        if (sphereCollider != null)
        {
            sphereCollider.enabled = enabled;
            return;
        }
    }

    public static void SetVelocityZero(GameObject instance)
    {
        if (instance == null)
        {
            return;
        }

        Rigidbody rigidbody = instance.GetComponent<Rigidbody>();
        if (rigidbody == null)
        {
            return;
        }

        rigidbody.velocity = Vector3.zero;
    }
}
