/*
 * On each mouse release, opens the info panel for the stage-root child under the pointer, or plays
 * the refusal sound when the pointer is over anything else.
 */
using UnityEngine;

public class ObjectInformation : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject selected;

    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
    }

    void Update()
    {
        if (!Input.GetMouseButtonUp(0)) { return; }

        selected = StageEditorUtil.GetObjectByMousePosition();

        if (!StageEditorUtil.IsStageRootChild(selected))
        {
            SoundManager.Instance.PlaySE("blip1");
            return;
        }

        stageEditor.Show_InfoPanel(selected);
    }
}
