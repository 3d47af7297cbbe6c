/*
 * Edits an InvisibleFloor's three timings on sliders stepping by 0.5. WaitingTime goes up to 30
 * and OffTime and OnTime up to 10, placed at heights 300, 200 and 100.
 */
using UnityEngine;

public class InvisibleFloor_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		InvisibleFloor invisibleFloor = ComponentUtil.GetComponent<InvisibleFloor>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("WaitingTime", 0, 30, invisibleFloor.WaitingTime, 0.5f, ref posY);
		infoPanelGenerator.CreateSlider ("OffTime", 0, 10, invisibleFloor.OffTime, 0.5f, ref posY);
		infoPanelGenerator.CreateSlider ("OnTime", 0, 10, invisibleFloor.OnTime, 0.5f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		InvisibleFloor invisibleFloor = ComponentUtil.GetComponent<InvisibleFloor> (obj);
		// Indices 0, 1 and 2 match the creation order of WaitingTime, OffTime and OnTime.
		invisibleFloor.WaitingTime = infoPanelGenerator.GetTrimmedSliderValue (0);
		invisibleFloor.OffTime = infoPanelGenerator.GetTrimmedSliderValue (1);
		invisibleFloor.OnTime = infoPanelGenerator.GetTrimmedSliderValue (2);
	}
}
