using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectDeletor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Deletion happens on release. A click over the UI is ignored.
        if (!Input.GetMouseButtonUp(0)) { return; }
        if (EventSystem.current.IsPointerOverGameObject()) { return; }

        GameObject selected = StageEditorUtil.GetObjectByMousePosition();
        // Only pieces under the stage root can be deleted, never the editor's own objects.
        if (!StageEditorUtil.IsStageRootChild(selected)) { return; }

        DeleteObjectByType(selected);
    }

    void DeleteObjectByType(GameObject selected)
    {
        // A clicked torch is removed together with its parent, so no empty holder object is left
        // behind.
        if (StageEditorUtil.IsTorch(selected))
        {
            GameObject parent = selected.transform.parent.gameObject;
            DeleteObject(parent);
        }
        else
        {
            DeleteObject(selected);
        }
    }

    void DeleteObject(GameObject selected)
    {
        Destroy(selected);
        SoundManager.Instance.PlaySE("button03a");
    }
}
