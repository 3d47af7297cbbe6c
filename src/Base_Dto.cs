/*
 * Holds a name and a Transform_Dto snapshot taken from a GameObject, and writes that snapshot back
 * onto another object's transform.
 */
using UnityEngine;

public class Base_Dto : Base_Dto_Interface
{
    public string name;
    public Transform_Dto transform;

    public string GetName()
    {
        return name;
    }

    public void SetDataFromObject(string name, GameObject obj)
    {
        this.name = name;
        transform = new Transform_Dto(obj.transform);
    }

    public void SetToObject(GameObject obj)
    {
        transform.SetToTransform(obj.transform);
    }
}
