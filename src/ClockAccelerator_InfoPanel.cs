/*
 * Edits a ClockAccelerator part with two sliders. TimeScale runs from 0.1 to 3 in steps of 0.1,
 * and Duration runs from 0 to 30 in whole steps.
 */
using UnityEngine;

public class ClockAccelerator_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		ClockAccelerator clockAccelerator = ComponentUtil.GetComponent<ClockAccelerator>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("TimeScale", 0.1f, 3, clockAccelerator.TimeScale, 0.1f, ref posY);
		infoPanelGenerator.CreateSlider ("Duration", 0, 30, clockAccelerator.Duration, 1, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		ClockAccelerator clockAccelerator = ComponentUtil.GetComponent<ClockAccelerator> (obj);
		// Trimming cuts to the step below. A slider at 1.27 gives 12.7, which truncates to 12, so
		// 1.2 is stored.
		clockAccelerator.TimeScale = infoPanelGenerator.GetTrimmedSliderValue (0);
		clockAccelerator.Duration = infoPanelGenerator.GetTrimmedSliderValue (1);
	}
}
