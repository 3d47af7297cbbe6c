/*
 * Builds editing sliders for a horizontal bat and copies the slider values back onto its
 * component.
 */
using UnityEngine;

public class BatHorizontal_InfoPanel : Base_InfoPanel_Interface
{
    public void Create(InfoPanelGenerator infoPanelGenerator, GameObject obj)
    {
        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);

        float x = obj.transform.position.x;

        // y is passed by ref, so each CreateSlider call moves it and the sliders stack from 300.
        // Their creation order gives the indices 0 to 2 that SetValueToObject reads.
        float y = 300;
        infoPanelGenerator.CreateSlider("SpeedX" , 0    ,  1 , batHorizontal.SpeedX, 0.01f , ref y);
        infoPanelGenerator.CreateSlider("FlipPos", 0    , 20 , batHorizontal.FlipPos, 0.1f , ref y);
        // The range spans 10 units on each side of the object's current x, so an object at x = 4
        // gets -6 to 14.
        infoPanelGenerator.CreateSlider("CenterX", x-10 , x+10 , batHorizontal.CenterX, 0.5f , ref y);
    }

    public void SetValueToObject(InfoPanelGenerator infoPanelGenerator, GameObject obj)
    {
        BatHorizontal batHorizontal = ComponentUtil.GetComponent<BatHorizontal>(obj);
        batHorizontal.SpeedX  = infoPanelGenerator.GetTrimmedSliderValue(0);
        batHorizontal.FlipPos = infoPanelGenerator.GetTrimmedSliderValue(1);
        batHorizontal.CenterX = infoPanelGenerator.GetTrimmedSliderValue(2);
    }
}
