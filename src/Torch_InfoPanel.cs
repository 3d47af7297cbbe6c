/*
 * Edits a Torch's WaitingTime and RepeatTime in steps of 0.5. RepeatTime's slider minimum is 0.5,
 * so it cannot be set to 0 here.
 */
using UnityEngine;

public class Torch_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Torch torch = ComponentUtil.GetComponent<Torch>(obj);

		float posY = 300;
		infoPanelGenerator.CreateSlider ("WaitingTime", 0, 10, torch.WaitingTime, 0.5f, ref posY);
		infoPanelGenerator.CreateSlider ("RepeatTime", 0.5f, 10, torch.RepeatTime, 0.5f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Torch torch = ComponentUtil.GetComponent<Torch> (obj);
		// Index 0 is WaitingTime and index 1 is RepeatTime, in the order Create made them.
		torch.WaitingTime = infoPanelGenerator.GetTrimmedSliderValue (0);
		torch.RepeatTime = infoPanelGenerator.GetTrimmedSliderValue (1);
	}
}
