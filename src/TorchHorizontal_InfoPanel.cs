/*
 * Edits a horizontal torch that carries both a Torch and a BatHorizontal component, with five
 * sliders: two timings for the Torch and speed, flip position and centre for the movement.
 */
using UnityEngine;

public class TorchHorizontal_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Torch torch = ComponentUtil.GetComponent<Torch>(obj);
		BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
		float posX = obj.transform.position.x;

		float posY = 300;
		infoPanelGenerator.CreateSlider ("WaitingTime", 0, 10, torch.WaitingTime, 0.5f, ref posY);
		infoPanelGenerator.CreateSlider ("RepeatTime", 0.5f, 10, torch.RepeatTime, 0.5f, ref posY);
		infoPanelGenerator.CreateSlider ("SpeedX", 0f, 1, batHorizontal.SpeedX, 0.01f, ref posY);
		infoPanelGenerator.CreateSlider ("FlipPos", 0f, 20, batHorizontal.FlipPos, 0.1f, ref posY);
		// The CenterX range is 10 units either side of the current x position: at x = 3 the slider
		// runs from -7 to 13.
		infoPanelGenerator.CreateSlider ("CenterX", posX - 10, posX + 10, batHorizontal.CenterX, 0.5f, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		Torch torch = ComponentUtil.GetComponent<Torch> (obj);
		BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
		// Indices 0 to 4 follow the creation order: WaitingTime, RepeatTime, SpeedX, FlipPos,
		// CenterX.
		torch.WaitingTime = infoPanelGenerator.GetTrimmedSliderValue (0);
		torch.RepeatTime = infoPanelGenerator.GetTrimmedSliderValue (1);
		batHorizontal.SpeedX = infoPanelGenerator.GetTrimmedSliderValue (2);
		batHorizontal.FlipPos = infoPanelGenerator.GetTrimmedSliderValue (3);
		batHorizontal.CenterX = infoPanelGenerator.GetTrimmedSliderValue (4);
	}
}
