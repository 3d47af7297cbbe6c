/*
 * Edits a Pumpkin's vertical and horizontal speeds, each on a slider from 0 to 50 in whole steps.
 */
using UnityEngine;

public class Pumpkin_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Pumpkin pumpkin = ComponentUtil.GetComponent<Pumpkin>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("VerticalSpeed", 0, 50, pumpkin.VerticalSpeed, 1.0f, ref posY);
		infoPanelGenerator.CreateSlider ("HorizontalSpeed", 0, 50, pumpkin.HorizontalSpeed, 1.0f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Pumpkin pumpkin = ComponentUtil.GetComponent<Pumpkin> (obj);
		// Index 0 is VerticalSpeed and index 1 is HorizontalSpeed, as created in Create.
		pumpkin.VerticalSpeed = infoPanelGenerator.GetTrimmedSliderValue (0);
		pumpkin.HorizontalSpeed = infoPanelGenerator.GetTrimmedSliderValue (1);
	}
}
