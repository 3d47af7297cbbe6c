/*
 * Captures a moving torch by reading both a Torch and a BatHorizontal component from one object.
 * It stores the name and transform plus the torch timings and bat movement values, using the
 * static helpers of Torch_Dto and BatHorizontal_Dto.
 */
using UnityEngine;

public class TorchHorizontal_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float waitingTime;
    public float repeatTime;
    public float speedX;
    public float flipPos;
    public float centerX;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        // TorchHorizontalはTorchとBatHorizontalが２つ共ついているっぽい
        Torch torch = ComponentUtil.GetComponent<Torch>(obj);
        // Each helper null-checks its own component, so a missing one leaves only its own fields
        // unchanged.
        Torch_Dto.SetDataFromComponent(torch, ref waitingTime, ref repeatTime);
        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
        BatHorizontal_Dto.SetDataFromComponent(batHorizontal, ref speedX, ref flipPos, ref centerX);
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        // TorchHorizontalはTorchとBatHorizontalが２つ共ついているっぽい
        Torch torch = ComponentUtil.GetComponent<Torch>(obj);
        // Applied after the transform. The two components are written independently of each other.
        Torch_Dto.SetToComponent(torch, waitingTime, repeatTime);
        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
        BatHorizontal_Dto.SetToComponent(batHorizontal, speedX, flipPos, centerX);
    }
}
