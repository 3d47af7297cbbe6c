/*
 * Records and restores a bouncing object's transform, vertical speed and wait time.
 */
using UnityEngine;

public class Bouncing_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float verticalSpeed;
    public float waitTime;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        Bouncing bouncing = ComponentUtil.GetComponent<Bouncing>(obj);
        if (bouncing == null) { return; }

        // Init runs on the component before its properties are read here, and before they are
        // written in SetToObject.
        bouncing.Init();
        verticalSpeed = bouncing.VerticalSpeed;
        waitTime = bouncing.WaitTime;
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        Bouncing bouncing = ComponentUtil.GetComponent<Bouncing>(obj);
        // If the object has no Bouncing component, only the transform is restored.
        if (bouncing == null) { return; }

        bouncing.Init();
        bouncing.VerticalSpeed = verticalSpeed;
        bouncing.WaitTime = waitTime;
    }
}
