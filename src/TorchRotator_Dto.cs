/*
 * Stores a rotating torch's name, transform and angle and writes them back. The angle is read and
 * set only when a TorchRotator component is found.
 */
using UnityEngine;

public class TorchRotator_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float angle;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        TorchRotator torchRotator = ComponentUtil.GetComponent<TorchRotator>(obj);
        if (torchRotator == null) { return; }

        angle = torchRotator.Angle;
    }

    public void SetToObject(GameObject obj)
    {
        // The transform goes on first, so it is restored even without the component.
        base_Dto.transform.SetToTransform(obj.transform);

        TorchRotator torchRotator = ComponentUtil.GetComponent<TorchRotator>(obj);
        if (torchRotator == null) { return; }

        torchRotator.Angle = angle;
    }
}
