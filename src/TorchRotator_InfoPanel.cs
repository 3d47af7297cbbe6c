/*
 * Edits a TorchRotator's Angle on a slider from -360 to 360 in 15-degree steps.
 */
using UnityEngine;

public class TorchRotator_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		TorchRotator batRotator = ComponentUtil.GetComponent<TorchRotator>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("Angle", -360, 360, batRotator.Angle, 15f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		TorchRotator batRotator = ComponentUtil.GetComponent<TorchRotator> (obj);
		// A slider at -50 is stored as -45, since -3.33 truncates toward zero.
		batRotator.Angle = infoPanelGenerator.GetTrimmedSliderValue (0);
	}
}
