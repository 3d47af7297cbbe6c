/*
 * Places new objects from a loaded prefab. Every frame, the transparent cube and the info text
 * follow the snapped pointer. A release outside the UI over empty space creates an instance under
 * StageRoot, unless the prefab is a goal and a goal already exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectPutter : MonoBehaviour
{
    StageEditor stageEditor;
    GameObject prefab;

    public void Init(StageEditor stageEditor)
    {
        this.stageEditor = stageEditor;
    }

    void Update()
    {
        Vector3 pos = TrimmedMousePos.GetPos();

        TransparentCube.Position = pos;

        stageEditor.SetInfoText("X, Y : " + pos.x + ", " + pos.y);

        if (!Input.GetMouseButtonUp(0)) { return; }
        if (EventSystem.current.IsPointerOverGameObject()) { return; }

        GameObject selected = StageEditorUtil.GetObjectByMousePosition();
        if (selected != null)
        {
            SoundManager.Instance.PlaySE("blip1");
            return;
        }

        if (StageEditorUtil.IsGoal(prefab) && StageEditorUtil.IsGoalExists())
        {
            SoundManager.Instance.PlaySE("blip1");
            return;
        }

        CreateInstance();
    }

    /// <summary>
    /// Must be called before a placement. The name is looked up under Stage/PrefabPart.
    /// </summary>
    public void LoadPrefab(string name)
    {
        string prefabName = "Stage/PrefabPart/" + name;
        prefab = PrefabUtil.LoadResource(prefabName);
    }

    void CreateInstance()
    {
        Vector3 pos = TrimmedMousePos.GetPos();
        GameObject stageRoot = GameObject.Find("/StageEditor/StageRoot");

        GameObject obj = StageEditorUtil.CreateInstanceFromPrefab(prefab, pos, stageRoot);

        ComponentDisabler.DisableComponentByType(obj);

        SoundManager.Instance.PlaySE("button03a");
    }

    /// <summary>
    /// Hides MonoBehaviour.enabled with new, so the cube is shown or hidden only when enabled is
    /// set through an ObjectPutter-typed reference.
    /// </summary>
    new public bool enabled
    {
        get
        {
            return base.enabled;
        }
        set
        {
            base.enabled = value;
            TransparentCube.SetActive(value);
        }
    }
}
