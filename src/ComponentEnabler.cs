/*
 * Restarts the effects of a placed stage object, using the same name-prefix tests in three
 * separate chains as ComponentDisabler. Only invisible floors, the three torch kinds and cyclones
 * get a start call; every other matched prefix has an empty branch, so those objects are left as
 * they are.
 */
using UnityEngine;

public class ComponentEnabler : MonoBehaviour
{
    public static void EnableComponentByType(GameObject instance)
    {
        if (instance.name.StartsWith("InvisibleFloor"))
        {
            instance.GetComponent<InvisibleFloor>().StartInvisibleRepeat();
        }
        else if (instance.name.StartsWith("MoveFloorVertical"))
        {
        }

        if (instance.name.StartsWith("BatHorizontal"))
        {
        }
        else if (instance.name.StartsWith("BatVertical"))
        {
        }
        else if (instance.name.StartsWith("Pumpkin"))
        {
        }
        else if (instance.name.Equals("Torch"))
        {
            // The exact match on Torch keeps TorchHorizontal and TorchRotator out of this branch;
            // TorchHorizontal reaches the same Torch call below.
            instance.GetComponent<Torch>().StartParticle();
        }
        else if (instance.name.StartsWith("TorchHorizontal"))
        {
            instance.GetComponent<Torch>().StartParticle();
        }
        else if (instance.name.StartsWith("TorchRotator"))
        {
            instance.GetComponent<TorchRotator>().StartTorchRotator();
        }

        if (instance.name.StartsWith("Bouncing"))
        {
        }
        else if (instance.name.StartsWith("Clock"))
        {
        }
        else if (instance.name.StartsWith("Coin"))
        {
        }
        else if (instance.name.StartsWith("Cyclone"))
        {
            instance.GetComponent<Cyclone>().StartCyclone();
        }
        else if (instance.name.StartsWith("Roller"))
        {
            // Nothing to do.
        }
    }
}
