/*
 * Snapshots a horizontal bat's name, transform and its SpeedX, FlipPos and CenterX values into
 * fields, and writes them back onto a GameObject. The static helpers hold the null-checked copy
 * between fields and a BatHorizontal component, so TorchHorizontal_Dto can reuse them.
 */
using UnityEngine;

public class BatHorizontal_Dto : Base_Dto_Interface
{
    public Base_Dto base_Dto;
    public float speedX;
    public float flipPos;
    public float centerX;

    public string GetName() { return base_Dto.name; }

    /// <summary>
    /// Replaces base_Dto with a fresh name and transform capture. With no BatHorizontal on the
    /// object, the three floats keep their previous values.
    /// </summary>
    public void SetDataFromObject(string name, GameObject obj)
    {
        base_Dto = new Base_Dto();
        base_Dto.SetDataFromObject(name, obj);

        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
        SetDataFromComponent(batHorizontal, ref speedX, ref flipPos, ref centerX);
    }

    /// <summary>
    /// Reads base_Dto, which in this class is created only by SetDataFromObject.
    /// </summary>
    public void SetToObject(GameObject obj)
    {
        base_Dto.transform.SetToTransform(obj.transform);

        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
        SetToComponent(batHorizontal, speedX, flipPos, centerX);
    }

    public static void SetDataFromComponent(BatHorizontal batHorizontal, ref float speedX, ref float flipPos, ref float centerX)
    {
        if (batHorizontal == null) { return; }

        speedX = batHorizontal.SpeedX;
        flipPos = batHorizontal.FlipPos;
        centerX = batHorizontal.CenterX;
    }

    public static void SetToComponent(BatHorizontal batHorizontal, float speedX, float flipPos, float centerX)
    {
        if (batHorizontal == null) { return; }

        batHorizontal.SpeedX = speedX;
        batHorizontal.FlipPos = flipPos;
        batHorizontal.CenterX = centerX;
    }
}
