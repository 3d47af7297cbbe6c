/*
 * Edits a Bouncing part. Create builds two sliders from the component's current values, and
 * SetValueToObject writes their trimmed values back.
 */
using UnityEngine;

public class Bouncing_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Bouncing bouncing = ComponentUtil.GetComponent<Bouncing>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("VerticalSpeed", 0, 800, bouncing.VerticalSpeed, 1.0f, ref posY);
		infoPanelGenerator.CreateSlider ("WaitTime", 0, 30, bouncing.WaitTime, 0.5f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Bouncing bouncing = ComponentUtil.GetComponent<Bouncing> (obj);
		// Indices follow the creation order in Create: 0 is VerticalSpeed and 1 is WaitTime.
		bouncing.VerticalSpeed = infoPanelGenerator.GetTrimmedSliderValue (0);
		bouncing.WaitTime = infoPanelGenerator.GetTrimmedSliderValue (1);
	}
}
