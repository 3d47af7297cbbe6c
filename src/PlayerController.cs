/*
 * Sets up and switches the player's modes: Start attaches the movement, falling, camera and
 * texture components, and SetMoveMode, SetFallingDown and SetGoalMode each call SetAllOff before
 * turning on the parts that mode needs. Hits on enemies, the goal and sweets are reported to the
 * referee object by SendMessage, so SetReferee must run before the first hit. InitPos and Move put
 * the player back in place with zero velocity.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    GameObject referee;
    Vector3 playerInitPos;
    PlayerMoveController playerMoveController;
    FallingDownController fallingDownController;
    FollowCameraController followCameraController;
    LerpCameraController lerpCameraController;
    GirlTextureSwitcher girlTextureSwitcher;

    void Start()
    {
        playerInitPos = new Vector3(0, 1.5f, 0);
        this.gameObject.AddComponent<MeshAndAnimationController>();
        playerMoveController = this.gameObject.AddComponent<PlayerMoveController>();
        fallingDownController = this.gameObject.AddComponent<FallingDownController>();
        
        followCameraController = this.gameObject.AddComponent<FollowCameraController>();
        followCameraController.target = this.gameObject;

        lerpCameraController = this.gameObject.AddComponent<LerpCameraController>();
        lerpCameraController.target = this.gameObject;

        girlTextureSwitcher = this.gameObject.AddComponent<GirlTextureSwitcher>();
        // The material is taken from the nested child path girl/girl; Start throws if either child
        // is missing.
        girlTextureSwitcher.Mat = this.transform.Find("girl").gameObject.transform.Find("girl").renderer.material;
    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        // Unity still delivers collision callbacks to a disabled script, so this check is what
        // makes SetAllOff silence enemy and goal hits.
        if ( ! enabled) return;

        CollisionEnemy(collision);

        if (collision.gameObject.name.Contains("Goal"))
        {
            referee.SendMessage("Goal");
        }
    }

    /// <summary>
    /// Triggers are not gated by enabled, so coins and sweets are collected in every mode; coins
    /// only play a sound and vanish, while sweets also tell the referee.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("Coin"))
        {
            SoundManager.Instance.PlaySE("coin05");
            Destroy(col.gameObject);
        }

        if (col.gameObject.name.Contains("Sweet"))
        {
            referee.SendMessage("GetSweet");
            SoundManager.Instance.PlaySE("pickup01");
            Destroy(col.gameObject);
        }
    }

    public void SetReferee(GameObject referee)
    {
        this.referee = referee;
    }

    public void SetMoveMode()
    {
        SetAllOff();

        this.enabled = true;

        playerMoveController.enabled = true;
        playerMoveController.IsCollisionEnabled = true;

        followCameraController.enabled = true;
        followCameraController.SetCameraPos(2f, 7.5f, 60f);
        followCameraController.DisableFollowX(0);

        girlTextureSwitcher.SetDefulat();
    }

    public void SetFallingDown()
    {
        SetAllOff();

        // Collision forwarding stays on even though PlayerMoveController itself is disabled,
        // because its OnCollisionEnter checks only this flag.
        playerMoveController.IsCollisionEnabled = true;

        fallingDownController.enabled = true;
        fallingDownController.SetFallingDownMesh();

        lerpCameraController.enabled = true;
        lerpCameraController.SetFollowX();
        lerpCameraController.SetLerp(new Vector3(60f, 2f, 7.5f), new Vector3(20f, 0.3f, 5.5f), 1.5f);

        girlTextureSwitcher.SetKomari();
    }

    public void SetGoalMode(float posX)
    {
        SetAllOff();

        fallingDownController.enabled = true;

        lerpCameraController.enabled = true;
        lerpCameraController.SetX(posX);
        lerpCameraController.SetLerp(new Vector3(60f, 2f, 7.5f), new Vector3(20f, 0.3f, 5.5f), 1.5f);

        girlTextureSwitcher.SetWarai();

        MeshAndAnimationController.Instance.SetMeshDirection(false, false, 0);
        MeshAndAnimationController.Instance.SetYeah();
    }

    public void SetAllOff()
    {
        // Every mode switch starts here, so each mode only has to enable what it uses.
        this.enabled = false;

        playerMoveController.enabled = false;
        playerMoveController.IsCollisionEnabled = false;

        followCameraController.enabled = false;

        fallingDownController.enabled = false;

        lerpCameraController.enabled = false;

        girlTextureSwitcher.SetDefulat();
    }

    public void InitPos()
    {
        // Tracked contacts and fixed joints are cleared before the move, so no joint still links
        // the player to a stage object at the start point.
        playerMoveController.InitCollision();
        playerMoveController.DestroyJoint();
        Move(playerInitPos);
    }

    public void Move(Vector3 pos)
    {
        this.transform.position = pos;
        this.rigidbody.velocity = Vector3.zero;
    }

    public void SetSmile()
    {
        girlTextureSwitcher.SetWarai();
        playerMoveController.SetJoy();
    }

    void CollisionEnemy(Collision collision)
    {
        // Each test is a separate if, so a name matching more than one test calls ApplyDamage once
        // per match; Bat names must be prefixes, while the others may appear anywhere in the name.
        if (collision.gameObject.name.StartsWith("BatHorizontal"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.StartsWith("BatVertical"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.Contains("Prickle"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.Contains("Torch"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.Contains("Pumpkin"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.Contains("ZipperMouth"))
        {
            ApplyDamage();
        }

        if (collision.gameObject.name.Contains("SpikeBall"))
        {
            ApplyDamage();
        }
    }

    void ApplyDamage()
    {
        // Any grab joint is released before the referee is told, so the falling-down mode that
        // ApplyDamage switches to starts with the player unattached.
        playerMoveController.DestroyJoint();
        referee.SendMessage("ApplyDamage");
    }
}
