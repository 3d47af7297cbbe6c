/*
 * Drags existing stage objects to snapped positions. A press outside the UI picks a stage-root
 * child and turns its colliders off. While the button is held, the object, or a torch's parent,
 * follows the snapped pointer along with the transparent cube. Release turns the colliders back
 * on, clears the selection and hides the cube.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectMover : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject selected;

    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            selected = StageEditorUtil.GetObjectByMousePosition();
            if (StageEditorUtil.IsStageRootChild(selected))
            {
                SoundManager.Instance.PlaySE("button03a");

                ComponentUtil.SetEnabledToCollider(selected, false);
            }
            else
            {
                selected = null;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Runs on every release, including one with nothing selected.
            ComponentUtil.SetEnabledToCollider(selected, true);

            selected = null;

            TransparentCube.SetActive(false);
        }
        else if (selected != null && Input.GetMouseButton(0))
        {
            TransparentCube.SetActive(true);

            Vector3 pos = TrimmedMousePos.GetPos();
            SetPos(pos);
        }
    }

    private void SetPos(Vector3 pos)
    {
        // Colliders were toggled on the picked object itself, but a torch is moved through its
        // parent.
        if (StageEditorUtil.IsTorch(selected))
        {
            GameObject parent = selected.transform.parent.gameObject;
            SetPos(pos, parent);
        }
        else
        {
            SetPos(pos, selected);
        }
    }

    void SetPos(Vector3 pos, GameObject obj)
    {
        string name = obj.name;

        TransparentCube.Position = pos;

        obj.transform.position = pos;

        stageEditor.SetInfoText(name + " - X, Y : " + pos.x + ", " + pos.y);
    }
}
