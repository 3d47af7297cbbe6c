/*
 * Holds the editor's tool components on the StageEditor's GameObject and keeps at most one of them
 * active. Init adds each component, passes the editor to those that take it, and ends with
 * DisableMode, so no tool runs until a mode is chosen. Each ChangeMode method disables everything
 * first and then enables one tool. The two zoom modes share one ZoomInOut and differ only in its
 * IsZoomIn flag.
 */
using UnityEngine;

public class StageEditorMode : MonoBehaviour
{
    private MoveCameraMode moveCameraMode;
    private ZoomInOut zoomInOut;
    
    private ObjectSelector objectSelector;
    private ObjectInformation objectInformation;
    private ObjectMover objectMover;
    private ObjectDuplicator objectDuplicator;
    private ObjectPutter objectPutter;
    private ObjectDeletor objectDeletor;
    
    public void Init(StageEditor stageEditor)
    {
        // All tools are added to the same GameObject as this component, so their enabled flags are
        // what switch modes.
        moveCameraMode = gameObject.AddComponent<MoveCameraMode>();
        moveCameraMode.Init( stageEditor );
        zoomInOut = gameObject.AddComponent<ZoomInOut>();
        
        objectSelector = gameObject.AddComponent<ObjectSelector>();
        objectSelector.Init( stageEditor );
        objectInformation = gameObject.AddComponent<ObjectInformation>();
        objectInformation.Init( stageEditor );
        objectMover = gameObject.AddComponent<ObjectMover>();
        objectMover.Init( stageEditor );
        objectDuplicator = gameObject.AddComponent<ObjectDuplicator>();
        objectDuplicator.Init( stageEditor );
        objectPutter = gameObject.AddComponent<ObjectPutter>();
        objectPutter.Init( stageEditor );
        objectDeletor = gameObject.AddComponent<ObjectDeletor>();
        
        
        // Components are enabled when added, so without this every tool would start active
        // together.
        DisableMode();
    }
    
    /// <summary>
    /// Disable the Mode.
    /// </summary>
    public void DisableMode()
    {
        // Every ChangeMode method and StageEditor's panel methods call this, so any new tool must
        // also be switched off here.
        moveCameraMode.enabled = false;
        zoomInOut.enabled = false;
        
        objectSelector.enabled = false;
        objectInformation.enabled = false;
        objectMover.enabled = false;
        objectDuplicator.enabled = false;
        objectPutter.enabled = false;
        objectDeletor.enabled = false;
    }
    
    public void ChangeMode_MoveCamera()
    {
        DisableMode();
        moveCameraMode.enabled = true;
    }
    
    public void ChangeMode_ZoomIn()
    {
        DisableMode();
        zoomInOut.enabled = true;
        // Both zoom modes reuse this component, so this flag is the only thing telling them apart.
        zoomInOut.IsZoomIn = true;
    }
    
    public void ChangeMode_ZoomOut()
    {
        DisableMode();
        zoomInOut.enabled = true;
        zoomInOut.IsZoomIn = false;
    }
    
    public void ChangeMode_Select()
    {
        DisableMode();
        objectSelector.enabled = true;
    }
    
    public void ChangeMode_Information()
    {
        DisableMode();
        objectInformation.enabled = true;
    }
    
    public void ChangeMode_Move()
    {
        DisableMode();
        objectMover.enabled = true;
    }
    
    public void ChangeMode_Duplicate()
    {
        DisableMode();
        objectDuplicator.enabled = true;
    }
    
    public void ChangeMode_Put()
    {
        DisableMode();
        objectPutter.enabled = true;
    }
    
    public void ChangeMode_Delete()
    {
        DisableMode();
        objectDeletor.enabled = true;
    }
    
    public ObjectPutter GetObjectPutter()
    {
        // StageEditor passes this to StageEditorPanels during setup, so the panels work on the
        // same putter this class enables.
        return objectPutter;
    }
    
}
