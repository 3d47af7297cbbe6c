/*
 * Copies a placed stage object on press and places the copy by dragging. A press over a stage-root
 * child other than the goal creates an instance from it at the snapped pointer position, with
 * components and colliders disabled. While the button is held, the copy and the transparent cube
 * follow the snapped pointer. On release, the copy's velocity is zeroed, its colliders are turned
 * back on and the cube is hidden. duplicatedObj carries the copy across these frames.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectDuplicator : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject duplicatedObj;

    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
    }

    void Update()
    {
        // Presses over UI are ignored. A miss, or a press on the goal, plays the refusal sound and
        // creates nothing.
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            GameObject selected = StageEditorUtil.GetObjectByMousePosition();
            if (!StageEditorUtil.IsStageRootChild(selected))
            {
                SoundManager.Instance.PlaySE("blip1");
                return;
            }
            if (StageEditorUtil.IsGoal(selected))
            {
                SoundManager.Instance.PlaySE("blip1");
                return;
            }

            DuplicateObjectByType(selected);
        }
        else if (duplicatedObj != null && Input.GetMouseButtonUp(0))
        {
            ComponentUtil.SetVelocityZero(duplicatedObj);
            ComponentUtil.SetEnabledToCollider(duplicatedObj, true);

            duplicatedObj = null;

            TransparentCube.SetActive(false);
        }
        else if (duplicatedObj != null && Input.GetMouseButton(0))
        {
            string name = duplicatedObj.name;
            Vector3 pos = TrimmedMousePos.GetPos();

            TransparentCube.SetActive(true);
            TransparentCube.Position = pos;

            duplicatedObj.transform.position = pos;

            stageEditor.SetInfoText(name + " - X, Y : " + pos.x + ", " + pos.y);
        }
    }

    private void DuplicateObjectByType(GameObject selected)
    {
        // A torch is copied through its parent object, so the whole parent is duplicated.
        if (StageEditorUtil.IsTorch(selected))
        {
            GameObject parent = selected.transform.parent.gameObject;
            DuplicateObject(parent);
        }
        else
        {
            DuplicateObject(selected);
        }
    }

    void DuplicateObject(GameObject selected)
    {
        SoundManager.Instance.PlaySE("button03a");

        GameObject stageRoot = GameObject.Find("/StageEditor/StageRoot");
        // Created at the snapped pointer and moved with it on the following frames. Rotation is
        // copied, but component settings come from the prefab.
        duplicatedObj = StageEditorUtil.CreateInstanceFromPrefab(selected, TrimmedMousePos.GetPos(), stageRoot);
        duplicatedObj.transform.rotation = selected.transform.rotation;
        ComponentDisabler.DisableComponentByType(duplicatedObj);
        ComponentUtil.SetEnabledToCollider(duplicatedObj, false);
    }
}
