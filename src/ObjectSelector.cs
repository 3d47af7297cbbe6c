/*
 * On every mouse release, reports the name and position of whatever object is under the pointer in
 * the info text. Neither UI nor stage-root membership is checked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectSelector : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject selected;

    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            selected = StageEditorUtil.GetObjectByMousePosition();
            // When nothing is hit, the previous text stays.
            if (selected != null)
            {
                SoundManager.Instance.PlaySE("button03a");
                SetInfoText();
            }
        }
    }

    void SetInfoText()
    {
        // A torch reports its parent's name and position instead of its own.
        if (StageEditorUtil.IsTorch(selected))
        {
            GameObject parent = selected.transform.parent.gameObject;
            SetInfoText(parent);
        }
        else
        {
            SetInfoText(selected);
        }
    }

    void SetInfoText(GameObject obj)
    {
        string name = obj.name;
        Vector3 pos = obj.transform.position;

        stageEditor.SetInfoText(name + " - X, Y : " + pos.x + ", " + pos.y);
    }
}
