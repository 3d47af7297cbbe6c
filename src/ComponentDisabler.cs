/*
 * Turns off the behaviour of a placed stage object so it sits still, choosing what to switch off
 * by the start of the object's name. DisableComponentByType runs four category checks one after
 * another, and each is an if/else-if chain, so an object can be matched once per category but only
 * by the first matching test within each. Besides disabling scripts, it stops torch particle
 * systems, disables their colliders and freezes the goal's cat animator.
 */
using UnityEngine;

public class ComponentDisabler : MonoBehaviour
{
    public static void DisableComponentByType(GameObject instance)
    {
        DisableComponent_Floor(instance);
        DisableComponent_Enemy(instance);
        DisableComponent_Gimmick(instance);
        DisableComponent_Goal(instance);
    }

    /// <summary>
    /// Each matched object must carry the components fetched here; if one is missing, GetComponent
    /// returns null and the enabled assignment throws.
    /// </summary>
    static void DisableComponent_Floor(GameObject instance)
    {
        if (instance.name.StartsWith("InvisibleFloor"))
        {
            instance.GetComponent<InvisibleFloor>().enabled = false;
        }
        else if (instance.name.StartsWith("MoveFloorVertical"))
        {
            instance.GetComponent<MoveFloorVertical>().enabled = false;
            instance.GetComponent<BatVertical>().enabled = false;
        }
    }

    static void DisableComponent_Enemy(GameObject instance)
    {
        if (instance.name.StartsWith("BatHorizontal"))
        {
            instance.GetComponent<BatHorizontal>().enabled = false;
        }
        else if (instance.name.StartsWith("BatVertical"))
        {
            instance.GetComponent<BatVertical>().enabled = false;
        }
        else if (instance.name.StartsWith("Pumpkin"))
        {
            instance.GetComponent<Pumpkin>().enabled = false;
            // Rotator is optional on pumpkins, so it is looked up and checked for null instead of
            // assumed.
            Rotator rotator = instance.GetComponent<Rotator>();
            if (rotator != null)
            {
                rotator.enabled = false;
            }
        }
        else if (instance.name.Equals("Torch"))
        {
            // Plain Torch is matched by exact name, so TorchHorizontal and TorchRotator fall
            // through to their own branches; every torch kind expects a child named Torch that
            // holds a ParticleSystem.
            instance.transform.Find("Torch").GetComponent<ParticleSystem>().Stop();
            ComponentUtil.SetEnabledToCollider(instance, false);
        }
        else if (instance.name.StartsWith("TorchHorizontal"))
        {
            instance.transform.Find("Torch").GetComponent<ParticleSystem>().Stop();
            ComponentUtil.SetEnabledToCollider(instance, false);
            instance.GetComponent<BatHorizontal>().enabled = false;
        }
        else if (instance.name.StartsWith("TorchRotator"))
        {
            instance.transform.Find("Torch").GetComponent<ParticleSystem>().Stop();
            ComponentUtil.SetEnabledToCollider(instance, false);
        }
    }

    static void DisableComponent_Gimmick(GameObject instance)
    {
        if (instance.name.StartsWith("Bouncing"))
        {
            instance.GetComponent<Bouncing>().enabled = false;
        }
        else if (instance.name.StartsWith("Clock"))
        {
            instance.GetComponent<ClockAccelerator>().enabled = false;
        }
        else if (instance.name.StartsWith("Coin"))
        {
            instance.GetComponent<Coin>().enabled = false;
        }
        else if (instance.name.StartsWith("Cyclone"))
        {
            instance.GetComponent<Cyclone>().enabled = false;
        }
        else if (instance.name.StartsWith("Roller"))
        {
            instance.GetComponent<Roller>().enabled = false;
        }
    }

    static void DisableComponent_Goal(GameObject instance)
    {
        if (instance.name.StartsWith("Goal"))
        {
            // The Animator lives on a child named Cat, not on the goal object itself.
            instance.transform.Find("Cat").GetComponent<Animator>().enabled = false;
        }
    }
}
