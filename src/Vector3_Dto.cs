using UnityEngine;

/// <summary>
/// Serialisable copy of a Vector3. LitJson needs the public fields and the parameterless
/// constructor.
/// </summary>
public class Vector3_Dto
{
	public float x;
	public float y;
	public float z;

	public Vector3_Dto()
	{
	}

	public Vector3_Dto(Vector3 vector)
	{
		x = vector.x;
		y = vector.y;
		z = vector.z;
	}

	public Vector3 GetVector3()
	{
		return new Vector3(x, y, z);
	}
}
