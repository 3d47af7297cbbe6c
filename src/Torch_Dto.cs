/*
 * Captures a torch's name, transform, waiting time and repeat time, and restores them. The static
 * helpers do the null-checked copy between fields and a Torch component, so TorchHorizontal_Dto
 * can use them as well.
 */
using UnityEngine;

public class Torch_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float waitingTime;
    public float repeatTime;

    public string GetName() { return base_Dto.name; }

    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        Torch torch = ComponentUtil.GetComponent<Torch>(obj);
        SetDataFromComponent(torch, ref waitingTime, ref repeatTime);
    }

    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        Torch torch = ComponentUtil.GetComponent<Torch>(obj);
        SetToComponent(torch, waitingTime, repeatTime);
    }

    /// <summary>
    /// ref lets a caller pass its own fields. With a null torch, those fields are left as they
    /// were.
    /// </summary>
    public static void SetDataFromComponent(Torch torch, ref float waitingTime, ref float repeatTime)
    {
        if (torch == null) { return; }

        waitingTime = torch.WaitingTime;
        repeatTime = torch.RepeatTime;
    }

    public static void SetToComponent(Torch torch, float waitingTime, float repeatTime)
    {
        if (torch == null) { return; }

        torch.WaitingTime = waitingTime;
        torch.RepeatTime = repeatTime;
    }
}
