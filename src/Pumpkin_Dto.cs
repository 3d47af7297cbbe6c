/*
 * Saves and restores a pumpkin's transform and its vertical and horizontal speeds.
 */
using UnityEngine;

public class Pumpkin_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float verticalSpeed;
    public float horizontalSpeed;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        Pumpkin pumpkin = ComponentUtil.GetComponent<Pumpkin>(obj);
        if (pumpkin == null) { return; }

        // Init runs before the speeds are read here, as it does before they are written in
        // SetToObject.
        pumpkin.Init();
        verticalSpeed = pumpkin.VerticalSpeed;
        horizontalSpeed = pumpkin.HorizontalSpeed;
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        Pumpkin pumpkin = ComponentUtil.GetComponent<Pumpkin>(obj);
        // Without a Pumpkin component, only the transform stored in base_Dto is applied.
        if (pumpkin == null) { return; }

        pumpkin.Init();
        pumpkin.VerticalSpeed = verticalSpeed;
        pumpkin.HorizontalSpeed = horizontalSpeed;
    }
}
