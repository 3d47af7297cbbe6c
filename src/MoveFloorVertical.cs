using UnityEngine;

/// <summary>
/// Marks a vertically moving floor. The BatVertical beside it does the moving, the physics step
/// carries a player who stands on it or holds it through her joint, and PlayerCollisionMoveFloor
/// handles the grab and stand, so nothing is left for this component to do.
/// </summary>
public class MoveFloorVertical : MonoBehaviour {
}
