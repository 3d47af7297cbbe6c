/*
 * Drives the player's physics each fixed step and forwards collisions to PlayerCollision. Start
 * wires the jump, gravity, grab and collision components together. FixedUpdate builds one impulse
 * per step from gravity and any jump, applies it to the Rigidbody, and then updates the mesh
 * direction from the jump and grab state.
 */
using UnityEngine;

[RequireComponent(typeof(JumpController))]
[RequireComponent(typeof(Gravity))]
[RequireComponent(typeof(GrabController))]
[RequireComponent(typeof(PlayerCollision))]
public class PlayerMoveController : MonoBehaviour
{
    JumpController jumpController;
    Gravity gravity;
    GrabController grabController;
    PlayerCollision playerCollision;

    bool isCollisionEnabled;

    void Start ()
    {
        jumpController = this.gameObject.AddComponent<JumpController>();
        gravity = this.gameObject.AddComponent<Gravity>();
        grabController = this.gameObject.AddComponent<GrabController>();
        playerCollision = this.gameObject.AddComponent<PlayerCollision>();
        playerCollision.Setup(jumpController, grabController);
    }

    void FixedUpdate ()
    {
        // Velocity is rebuilt from zero each step, so it is an impulse for this step only, not a
        // running speed; a grabbing player gets no gravity push.
        Vector3 velocity = Vector3.zero;

        if ( ! grabController.IsGrabbing)
        {
            gravity.AddGravity(ref velocity);
        }

        if (jumpController.StartJump(ref velocity))
        {
            Logger.Log("Jump : ");
            // On a jump the grab ends and the joints are destroyed immediately, before the
            // AddForce below applies the jump impulse.
            grabController.IsGrabbing = false;
            playerCollision.Cancel_OnInvisibleCallback();
            playerCollision.DestroyJoint_Immediate();

            MeshAndAnimationController.Instance.SetJumping();
            SoundManager.Instance.PlaySE("jump09");
        }

        rigidbody.AddForce(velocity, ForceMode.Impulse);
        jumpController.EndJump(rigidbody);
        jumpController.UpdatePreButton();

        bool isJumping = jumpController.IsJumping;
        bool isGrabbing = grabController.IsGrabbing;
        float horizontalSpeed = jumpController.GetHorizontalSpeed();
        MeshAndAnimationController.Instance.SetMeshDirection(isJumping, isGrabbing, horizontalSpeed);

        // The Up arrow restores normal time and the Down arrow slows it to a tenth; the setting
        // persists until the other key is pressed.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Time.timeScale = 1f;
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            Time.timeScale = 0.1f;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if ( ! isCollisionEnabled) return;
        playerCollision.Collision(collision);
    }

    void OnCollisionExit(Collision collision)
    {
        // Exits are handled even when IsCollisionEnabled is false, so contacts keep being removed
        // from tracking.
        Logger.Log(" --- OnCollisionExit --- : " + collision.gameObject.name);
        playerCollision.ApplyNotCollision(collision.gameObject);
    }

    public bool IsCollisionEnabled
    {
        get { return isCollisionEnabled; }
        set { isCollisionEnabled = value; }
    }

    public void SetJoy()
    {
        MeshAndAnimationController.Instance.SetJoy();
    }

    public void InitCollision()
    {
        playerCollision.ClearCollisions();
    }

    public void DestroyJoint()
    {
        playerCollision.DestroyJoint();
    }
}
