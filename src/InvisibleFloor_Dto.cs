/*
 * Saves and restores an invisible floor's transform and its three timing values: waiting time, off
 * time and on time.
 */
using UnityEngine;

public class InvisibleFloor_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float waitingTime;
    public float offTime;
    public float onTime;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        InvisibleFloor invisibleFloor = ComponentUtil.GetComponent<InvisibleFloor>(obj);
        // With no InvisibleFloor, the name and transform are still captured while the timings keep
        // their previous values.
        if (invisibleFloor == null) { return; }

        waitingTime = invisibleFloor.WaitingTime;
        offTime = invisibleFloor.OffTime;
        onTime = invisibleFloor.OnTime;
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        InvisibleFloor invisibleFloor = ComponentUtil.GetComponent<InvisibleFloor>(obj);
        // The transform is already applied at this point, so a missing component only skips the
        // timings.
        if (invisibleFloor == null) { return; }

        invisibleFloor.WaitingTime = waitingTime;
        invisibleFloor.OffTime = offTime;
        invisibleFloor.OnTime = onTime;
    }
}
