/*
 * Extends CollisionStatus with a record of which kind of surface the player last hit: floor and
 * wall, barrel, roller or bouncing. Each public setter runs a base side or top collision test on a
 * distance and stores the result in that kind's flag. InitStatus resets both the base status and
 * these flags, and it is called after each collision has been handled.
 */
using UnityEngine;

public class PlayerCollisionStatus : CollisionStatus
{
    delegate bool SetCollisionFlag(float inDistance);

    bool isFloorAndWall;
    bool isBarrel;
    bool isRoller;
    bool isBouncing;

    public PlayerCollisionStatus()
    {
    }

    void DisableAllFlag()
    {
        isFloorAndWall = false;
        isBarrel = false;
        isRoller = false;
        isBouncing = false;
    }

    public void InitStatus()
    {
        base.InitStatus();
        DisableAllFlag();
    }

    public void SetToIsSideCollision_ByFloorAndWall(float inDistance)
    {
        isFloorAndWall = SetToCollisionFlag(inDistance, SetToIsSideCollision);
    }

    public void SetToIsTopCollision_ByFloorAndWall(float inDistance)
    {
        isFloorAndWall = SetToCollisionFlag(inDistance, SetToIsTopCollision);
    }

    public void SetToIsSideCollision_ByBarrel(float inDistance)
    {
        isBarrel = SetToCollisionFlag(inDistance, SetToIsSideCollision);
    }

    public void SetToIsTopCollision_ByBarrel(float inDistance)
    {
        isBarrel = SetToCollisionFlag(inDistance, SetToIsTopCollision);
    }

    public void SetToIsSideCollision_ByBouncing(float inDistance)
    {
        isBouncing = SetToCollisionFlag(inDistance, SetToIsSideCollision);
    }

    public void SetToIsTopCollision_ByBouncing(float inDistance)
    {
        isBouncing = SetToCollisionFlag(inDistance, SetToIsTopCollision);
    }

    public void SetToIsTopCollision_ByRoller(float inDistance)
    {
        isRoller = SetToCollisionFlag(inDistance, SetToIsTopCollision);
    }

    /// <summary>
    /// On a hit the four flags are cleared before returning true, and the caller's assignment then
    /// sets its own flag, so at most one kind stays true; on a miss only the caller's flag becomes
    /// false.
    /// </summary>
    bool SetToCollisionFlag(float inDistance, SetCollisionFlag setCollisionFlag)
    {
        if ( ! setCollisionFlag(inDistance))
        {
            return false;
        }

        DisableAllFlag();
        return true;
    }

    public bool IsFloorAndWall
    {
        get { return isFloorAndWall; }
    }

    public bool IsBarrel
    {
        get { return isBarrel; }
    }

    public bool IsRoller
    {
        get { return isRoller; }
    }

    public bool IsBouncing
    {
        get { return isBouncing; }
    }
}
