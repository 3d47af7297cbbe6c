using UnityEngine;

/// <summary>
/// Common face of the part DTOs saved by SaveEditStage and restored by LoadEditStage. It holds no
/// data; LitJson serialises the concrete class.
/// </summary>
public interface Base_Dto_Interface
{
	string GetName();

	void SetDataFromObject(string name, GameObject obj);

	void SetToObject(GameObject obj);
}
