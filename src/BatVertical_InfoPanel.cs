/*
 * Shows SpeedY and FlipPos sliders for a vertical bat and writes the chosen values back.
 */
using UnityEngine;

public class BatVertical_InfoPanel : Base_InfoPanel_Interface
{
    public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj)
    {
        BatVertical batVertical = ComponentUtil.GetComponent<BatVertical>(obj);

        // The sliders stack from 300 through the ref y. Indices 0 and 1 in SetValueToObject follow
        // this creation order.
        float y = 300;
        infoPanelGenerator.CreateSlider("SpeedY" , 0 ,  1 , batVertical.SpeedY, 0.01f , ref y);
        infoPanelGenerator.CreateSlider("FlipPos", 0 , 20 , batVertical.FlipPos, 0.1f , ref y);
    }

    public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj)
    {
        BatVertical batVertical = ComponentUtil.GetComponent<BatVertical>(obj);
        batVertical.SpeedY = infoPanelGenerator.GetTrimmedSliderValue(0);;
        batVertical.FlipPos = infoPanelGenerator.GetTrimmedSliderValue(1);
    }
}
