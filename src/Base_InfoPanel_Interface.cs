using UnityEngine;

/// <summary>
/// Common face of the per-part slider panels. Create builds the sliders for obj, and
/// SetValueToObject writes the slider values back to it.
/// </summary>
public interface Base_InfoPanel_Interface
{
	void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj);

	void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj);
}
