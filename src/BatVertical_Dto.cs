/*
 * Captures a vertical bat's name, transform, SpeedY and FlipPos and restores them onto a
 * GameObject. Without a BatVertical component, only the base part is captured or applied.
 */
using UnityEngine;

public class BatVertical_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float speedY;
    public float flipPos;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        BatVertical batVertical = ComponentUtil.GetComponent<BatVertical>(obj);
        if (batVertical == null) { return; }

        speedY = batVertical.SpeedY;
        flipPos = batVertical.FlipPos;
    }

    public void SetToObject(GameObject obj)
    {
        // The transform is written before the component check, so it applies even when no
        // BatVertical is present.
        base_Dto.transform.SetToTransform(obj.transform);

        BatVertical batVertical = ComponentUtil.GetComponent<BatVertical>(obj);
        if (batVertical == null) { return; }

        batVertical.SpeedY = speedY;
        batVertical.FlipPos = flipPos;
    }
}
