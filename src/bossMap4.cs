/*
 * A pooled boss enemy that locks player movement once the player gets close, then runs a repeating
 * attack cycle. A collider tagged "ac" starts the cycle, which walks the boss left and right and
 * stops it for a punch and two projectile volleys. Update and the timed coroutines share the left
 * and right flags. Each bossDie call takes one health point and flashes the material; when health
 * is already at or below zero, the call awards points, explodes, despawns the boss and lets the
 * player move again.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;

public class bossMap4 : ItemBase
{
    public int health;
    bool left;
    bool right;
    bool check;
    public Transform danTank;
    public Transform EffectTank;
    public Transform danTank2;
    public Material material;

    /// <summary>
    /// Resets all state each time the pool re-enables the boss, so a reused instance starts with
    /// full health, white colour and no pending movement.
    /// </summary>
    void OnEnable ()
    {
        material.color = Color.white;
        check = false;
        health = 80;
        left = false;
        right = false;
    }

    void Update ()
    {
        // Runs once per activation: as soon as the boss is less than 2 units to the right of the
        // player, or anywhere left of them, player movement is frozen.
        if (!check)
        {
            if (transform.position.x - PlayerControl.Instance.postP.x < 2)
            {
                ManagerController.Ins.CanMove = false;
                check = true;
            }
        }

        // Moves at 0.35 units per second in local space; with both flags false the boss stands
        // still during its skills.
        if (left)
        {
            transform.Translate(Vector3.left * 0.35f * Time.deltaTime);
        }
        else if (right)
        {
            transform.Translate(Vector3.right * 0.35f * Time.deltaTime);
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ac")
        {
            // Clearing the old schedule first makes a second trigger restart the 27-second cycle
            // instead of stacking another one; coroutines already started keep running.
            CancelInvoke("Random");
            InvokeRepeating("Random", 0, 27);
        }
    }

    /// <summary>
    /// Starts every step at once, each with its own delay: 0s walk left, 5s punch, 7s walk right,
    /// 12s first volley, 15s walk left, 20s second volley, 22s walk right. The next call follows
    /// 27s after the previous one.
    /// </summary>
    private void Random()
    {
        StartCoroutine(Move());

        StartCoroutine(Punch());

        StartCoroutine(Move2());

        StartCoroutine(ThaBom());

        StartCoroutine(Move3());

        StartCoroutine(SkillBanTenLua());

        StartCoroutine(Move4());
    }



    IEnumerator Move()
    {
        yield return new WaitForSeconds(0);
        left = true;
        right = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "move";
    }

    IEnumerator Move2()
    {
        yield return new WaitForSeconds(7);
        right = true;
        left = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "move";
    }

    IEnumerator Move3()
    {
        yield return new WaitForSeconds(15);
        left = true;
        right = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "move";
    }

    IEnumerator Move4()
    {
        yield return new WaitForSeconds(22);
        right = true;
        left = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "move";
    }

    IEnumerator Punch()
    {
        yield return new WaitForSeconds(5);
        left = false;
        right = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "skill punch";

        StartCoroutine("PunchDanh");
    }

    /// <summary>
    /// Waits 1s into the punch animation, then does a zero-distance circle cast as an overlap test.
    /// It uses radius 1.3, centred 2 units left and 1.5 up, on the player mask, and kills the
    /// player on any hit.
    /// </summary>
    IEnumerator PunchDanh()
    {
        yield return new WaitForSeconds(1f);
        RaycastHit2D target = Physics2D.CircleCast(new Vector3(transform.position.x - 2, transform.position.y + 1.5f, transform.position.z), 1.3f, Vector2.zero, 0, PlayerControl.Instance.PLayerMask);
        if (target.collider != null)
        {
            PlayerControl.Instance.PlayerDie();
        }
    }

    IEnumerator ThaBom()
    {
        yield return new WaitForSeconds(12);
        left = false;
        right = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "skill ban ten lua";
        StartCoroutine("FunsionDanDuoi");
    }

    IEnumerator SkillBanTenLua()
    {
        yield return new WaitForSeconds(20);
        left = false;
        right = false;
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "skill tha bom";
        StartCoroutine("FunsionBanDan");
    }

    IEnumerator FunsionBanDan()
    {
        // Fires 4 shots 0.5s apart, so the first comes at 0.5s and the last at 2s.
        int count = 4;
        while (true)
        {
            if (count <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(.5f);
            count--;
            PoolManager.Pools["Explosion"].Spawn(EffectTank, new Vector3(transform.position.x - 0.4f, transform.position.y + 1.4f, transform.position.z), Quaternion.identity);
            PoolManager.Pools["danE"].Spawn(danTank, new Vector3(transform.position.x - 0.4f, transform.position.y + 1.4f, transform.position.z), Quaternion.identity);
        }
    }

    IEnumerator FunsionDanDuoi()
    {
        int count = 4;
        while (true)
        {
            if (count <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(.5f);
            count--;
            PoolManager.Pools["Explosion"].Spawn(EffectTank, new Vector3(transform.position.x - 1, transform.position.y + 2, transform.position.z), Quaternion.identity);
            PoolManager.Pools["danE"].Spawn(danTank2, new Vector3(transform.position.x - 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);
        }
    }

    public void bossDie()
    {
        // Health starts at 80 and only drops on calls made while it is above zero, so the 81st
        // call is the one that destroys the boss.
        if (health <= 0)
        {
            CancelInvoke("Random");
            PlayerControl.Instance.anDiem(200);
            PoolManager.Pools["Explosion"].Spawn(PlayerControl.Instance.EffectNo, transform.position, Quaternion.identity);
            PoolManager.Pools["Explosion"].Spawn(PlayerControl.Instance.EffectNo, new Vector3(transform.position.x - .5f, transform.position.y, transform.position.z), Quaternion.identity);
            PoolManager.Pools["enemy"].Despawn(transform);
            ManagerController.Ins.CanMove = true;
        }
        else
        {
            // Stopping by name before restarting keeps overlapping hits from running two flash
            // loops that fight over the colour.
            StopCoroutine("DoimauGameObj");
            StartCoroutine("DoimauGameObj");
            health--;
        }
    }

    IEnumerator DoimauGameObj()
    {
        bool check = false;
        // Five passes alternate tint, white, tint, white, tint at 0.1s each; the sixth pass finds
        // count 0 and leaves the material white.
        int count = 5;
        while (true)
        {
            if (count <= 0)
            {
                material.color = Color.white;
                break;
            }
            else if (check)
            {
                material.color = Color.white;
            }
            else
            {
                material.color = new Color(1, 0.5f, 0.5f, 1);
            }
            check = !check;
            count--;
            yield return new WaitForSeconds(.1f);
        }
    }
}
