/*
 * Edits a Cyclone's two force components, each on a slider from -50 to 50 in whole steps.
 */
using UnityEngine;

public class Cyclone_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Cyclone cyclone = ComponentUtil.GetComponent<Cyclone>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("ForceX", -50, 50, cyclone.ForceX, 1.0f, ref posY);
		infoPanelGenerator.CreateSlider ("ForceY", -50, 50, cyclone.ForceY, 1.0f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Cyclone cyclone = ComponentUtil.GetComponent<Cyclone> (obj);
		// Negative values truncate toward zero: -3.7 is stored as -3, not -4.
		cyclone.ForceX = infoPanelGenerator.GetTrimmedSliderValue (0);
		cyclone.ForceY = infoPanelGenerator.GetTrimmedSliderValue (1);
	}
}
