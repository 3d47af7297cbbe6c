/*
 * Stores a cyclone's name, transform and X/Y force and reapplies them. The forces are copied only
 * when a Cyclone component exists.
 */
using UnityEngine;

public class Cyclone_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float forceX;
    public float forceY;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        Cyclone cyclone = ComponentUtil.GetComponent<Cyclone>(obj);
        if (cyclone == null) { return; }

        forceX = cyclone.ForceX;
        forceY = cyclone.ForceY;
    }

    /// <summary>
    /// Reads base_Dto, which in this class is created only by SetDataFromObject.
    /// </summary>
    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        Cyclone cyclone = ComponentUtil.GetComponent<Cyclone>(obj);
        if (cyclone == null) { return; }

        cyclone.ForceX = forceX;
        cyclone.ForceY = forceY;
    }
}
