/*
 * Turns the outcome of a collision into grab, stand or bounce-back state on the jump and grab
 * controllers, and tracks which objects the player is touching. UpdateStatus reads the surface
 * kind and the side or top result already stored in the shared PlayerCollisionStatus, acts on it,
 * and then resets that status for the next hit. AddCollisions and ApplyNotCollision maintain the
 * contact set; when an exit leaves both that set and the joint list empty, the player is marked as
 * jumping.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStatusUpdater : MonoBehaviour
{
    JumpController jumpController;
    GrabController grabController;
    PlayerCollisionStatus collisionStatus;
    Dictionary<int, GameObject> collisions = new Dictionary<int, GameObject>();
    PlayerFixedJoint playerFixedJoint;

    public void Setup(JumpController jumpController, GrabController grabController, PlayerCollisionStatus collisionStatus, PlayerFixedJoint playerFixedJoint)
    {
        this.jumpController = jumpController;
        this.grabController = grabController;
        this.collisionStatus = collisionStatus;
        this.playerFixedJoint = playerFixedJoint;
    }

    /// <summary>
    /// Attaches a FixedJoint to the hit object, ends the jump and reverses horizontal speed, so the
    /// next jump heads the other way.
    /// </summary>
    public void Grabbing(Collision collision)
    {
        Logger.Log("Grab : ");
        grabController.IsGrabbing = true;
        playerFixedJoint.AddFixedJoint(collision.gameObject);
        jumpController.IsJumping = false;
        jumpController.ReverseHorizontalSpeed();

        MeshAndAnimationController.Instance.SetGrabbing();
        SoundManager.Instance.PlaySE("poka02");
    }

    public void SetStand()
    {
        Logger.Log("Stand : ");
        grabController.IsGrabbing = false;
        jumpController.IsJumping = false;

        MeshAndAnimationController.Instance.SetStand();
    }

    public void UpdateStatus(Collision collision)
    {
        // The kinds are exclusive because PlayerCollisionStatus clears the others on a hit, and
        // within each kind a side hit is checked before a top hit; a roller reacts only to top
        // hits, and a barrel side hit only reverses speed without grabbing.
        if (collisionStatus.IsFloorAndWall)
        {
            if (collisionStatus.IsSideCollision)
            {
                Logger.Log("FloorAndWall - IsSideCollision : ");
                Grabbing(collision);
            }
            else if (collisionStatus.IsTopCollision)
            {
                Logger.Log("FloorAndWall - IsTopCollision : ");
                SetStand();
            }
        }
        else if (collisionStatus.IsBarrel)
        {
            if (collisionStatus.IsSideCollision)
            {
                Logger.Log("Barrel - IsSideCollision : ");
                jumpController.ReverseHorizontalSpeed();
            }
            else if (collisionStatus.IsTopCollision)
            {
                Logger.Log("Barrel - IsTopCollision : ");
                SetStand();
            }
        }
        else if (collisionStatus.IsRoller)
        {
            if (collisionStatus.IsTopCollision)
            {
                Logger.Log("Roller - IsTopCollision : ");
                SetStand();
            }
        }
        else if (collisionStatus.IsBouncing)
        {
            if (collisionStatus.IsSideCollision)
            {
                Logger.Log("Bouncing - IsSideCollision : ");
                Grabbing(collision);
            }
            else if (collisionStatus.IsTopCollision)
            {
                Logger.Log("Bouncing - IsTopCollision : ");
                // This grab check has to come before SetStand, which clears IsGrabbing.
                if (grabController.IsGrabbing)
                {
                    jumpController.ReverseHorizontalSpeed();
                }

                SetStand();
            }
        }

        // The status is reset after every call, including when no kind matched, so flags do not
        // carry into the next collision.
        collisionStatus.InitStatus();
    }

    public void ClearCollisions()
    {
        collisions.Clear();
        grabController.IsGrabbing = false;
    }

    public void AddCollisions(GameObject obj)
    {
        int instanceID = obj.GetInstanceID();
        if (collisions.ContainsKey(instanceID))
        {
            return;
        }

        collisions.Add(instanceID, obj);
    }

    public void ApplyNotCollision(GameObject obj)
    {
        int instanceID = obj.GetInstanceID();
        // Removing an ID that was never added does nothing.
        collisions.Remove(instanceID);

        // Example: while touching a floor and a wall, leaving the wall keeps Count at 1 and
        // nothing changes; leaving the floor as well, with no joints, sets IsJumping true and
        // IsGrabbing false.
        if (collisions.Count == 0 && playerFixedJoint.GetJointCount() == 0)
        {
            grabController.IsGrabbing = false;
            jumpController.IsJumping = true;
        }

        DebugLog_CollisionsInfo();
    }

    void DebugLog_CollisionsInfo()
    {
        Logger.Log("collisions.Count = " + collisions.Count + ", JointCount = " + playerFixedJoint.GetJointCount());
        Logger.Log("IsGrabbing = " + grabController.IsGrabbing + ", IsJumping = " + jumpController.IsJumping);
        foreach(GameObject obj in collisions.Values)
        {
            Logger.Log("  " + obj.name);
        }
    }
}
