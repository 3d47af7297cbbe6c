/*
 * Edits a Prickle's Z rotation on a 0 to 360 slider in 45-degree steps.
 */
using UnityEngine;

public class Prickle_InfoPanel : Base_InfoPanel_Interface {

	public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj) {
		
		float angleZ = obj.transform.eulerAngles.z;

		float posY = 300;
		// A current angle of 100 is saved as 90, since 100/45 truncates to 2.
		infoPanelGenerator.CreateSlider ("Rotation Z", 0, 360, angleZ, 45, ref posY);
	}

	public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj) {

		RotationUtil.SetRotationZ (obj.transform, infoPanelGenerator.GetTrimmedSliderValue (0));
	}
}
