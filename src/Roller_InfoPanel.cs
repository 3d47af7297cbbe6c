/*
 * Edits a Roller's TorqueZ on one slider from -50 to 50 in steps of 5.
 */
using UnityEngine;

public class Roller_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Roller roller = ComponentUtil.GetComponent<Roller>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("TorqueZ", -50, 50, roller.TorqueZ, 5.0f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Roller roller = ComponentUtil.GetComponent<Roller> (obj);
		// A slider at -12 is stored as -10, since -2.4 truncates toward zero.
		roller.TorqueZ = infoPanelGenerator.GetTrimmedSliderValue (0);
	}
}
