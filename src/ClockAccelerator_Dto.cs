/*
 * Captures a clock accelerator's name, transform, time scale and duration, and writes them back to
 * a GameObject. The transform is applied first, and the component values only when a
 * ClockAccelerator is found.
 */
using UnityEngine;

public class ClockAccelerator_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float timeScale;
    public float duration;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        ClockAccelerator clockAccelerator = ComponentUtil.GetComponent<ClockAccelerator>(obj);
        // Without the component, the two floats stay at their prior values, which are zero for a
        // new DTO.
        if (clockAccelerator == null) { return; }

        timeScale = clockAccelerator.TimeScale;
        duration = clockAccelerator.Duration;
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        ClockAccelerator clockAccelerator = ComponentUtil.GetComponent<ClockAccelerator>(obj);
        if (clockAccelerator == null) { return; }

        clockAccelerator.TimeScale = timeScale;
        clockAccelerator.Duration = duration;
    }
}
