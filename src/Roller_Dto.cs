/*
 * Captures a roller's name, transform and Z torque and reapplies them to a GameObject. The torque
 * is copied only when a Roller component is present; the transform is copied in every case.
 */
using UnityEngine;

public class Roller_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float torqueZ;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        Roller roller = ComponentUtil.GetComponent<Roller>(obj);
        if (roller == null) { return; }

        torqueZ = roller.TorqueZ;
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        Roller roller = ComponentUtil.GetComponent<Roller>(obj);
        if (roller == null) { return; }

        roller.TorqueZ = torqueZ;
    }
}
