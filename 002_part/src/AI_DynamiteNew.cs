/*
 * A Unity enemy that walks back and forth along the x axis around where it started, stops for good
 * once it sees the player ahead, and explodes when touched. Update drives the patrol and the
 * sighting check. OnTriggerEnter runs as a coroutine: Alert, then the BurnFuse animation, then
 * spawning of the explosion, damage and push objects. The soundplayed flag, set inside Alert,
 * makes later triggers skip the fuse and explosion, although they still restart the spark.
 * Visibility callbacks switch the component on and off, so Update only runs while a camera renders
 * the object.
 */
using System.Collections;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class AI_DynamiteNew : UnityEngine.MonoBehaviour
{
    public float Speed;

    public int travelDistance;

    public float chaseRange;

    public float waitTime;

    public bool Switch;

    private UnityEngine.Vector3 startingPosition;

    private UnityEngine.Vector2 velocity;

    private UnityEngine.GameObject player;

    private bool hasShot;

    private UnityEngine.RaycastHit hit;

    private bool CantMove;

    public UnityEngine.ParticleSystem ignite;

    public UnityEngine.Transform explosion;

    public UnityEngine.GameObject stick;

    public UnityEngine.GameObject DamageArea;

    public UnityEngine.GameObject BlastPush;

    public float time;

    public object soundplayed;

    public float damageAmount;

    private UnityEngine.Animation animationController;

    /// <summary>
    /// Defaults for a newly added component. Values saved on the object in the editor replace these
    /// for the public fields.
    /// </summary>
    public AI_DynamiteNew()
    {
        this.Speed = 2;
        this.travelDistance = 2;
        this.chaseRange = 5;
        this.waitTime = 1;
        this.CantMove = true;
    }

    public virtual void OnBecameVisible()
    {
        this.enabled = true;
    }

    public virtual void OnBecameInvisible()
    {
        this.enabled = false;
    }

    public virtual void Start()
    {
        this.animationController = (UnityEngine.Animation)this.GetComponentInChildren(typeof(UnityEngine.Animation));
        this.startingPosition = this.transform.position;
        // Only x is set, so the y component of velocity stays 0.
        this.velocity.x = this.Speed;
    }

    public virtual void Update()
    {
        // This is written every frame. Because velocity.y is never set, the rigidbody's vertical
        // speed is forced to 0, and the cast to Vector3 adds z = 0.
        this.rigidbody.velocity = (UnityEngine.Vector3)this.velocity;
        float distance = UnityEngine.Vector3.Distance(this.transform.position, this.startingPosition);
        // These lines only appear in the editor; the last argument is how long each one lasts, in
        // seconds.
        UnityEngine.Debug.DrawLine(this.transform.position, UnityEngine.Vector3.right, UnityEngine.Color.green, this.chaseRange);
        UnityEngine.Debug.DrawLine(this.transform.position, UnityEngine.Vector3.left, UnityEngine.Color.yellow, this.chaseRange);
        // Only the ray in the current direction of travel counts. A player seen behind the enemy
        // is ignored.
        if (UnityEngine.Physics.Raycast(this.transform.position, UnityEngine.Vector3.right, out this.hit, this.chaseRange) && this.hit.collider.gameObject.name == "Player" && this.velocity.x > 0)
        {
            // After this, velocity.x is 0, so neither sighting test can pass again and the flip
            // below leaves it at 0.
            this.chasePlayer();
        }
        else if (UnityEngine.Physics.Raycast(this.transform.position, UnityEngine.Vector3.left, out this.hit, this.chaseRange) && this.hit.collider.gameObject.name == "Player" && this.velocity.x < 0)
        {
            this.chasePlayer();
        }
        // Distance is measured in 3D from the start point. With travelDistance 2 and Speed 2, the
        // enemy moves right until it is 2 units away and flips to -2. Switch stays true while it
        // is still outside, so it flips only once. Switch clears once the enemy is back inside,
        // and the next crossing on the far side flips it again.
        if (distance >= this.travelDistance)
        {
            if (!this.Switch)
            {
                this.Switch = true;
                this.velocity.x = this.velocity.x * -1;
            }
        }
        else
        {
            if (this.Switch)
            {
                this.Switch = false;
            }
        }
    }

    /// <summary>
    /// Speed is zeroed along with velocity, so a later call to Start-style setup would not restart
    /// motion either.
    /// </summary>
    public virtual void chasePlayer()
    {
        this.Speed = 0;
        this.velocity.x = this.Speed;
    }

    /// <summary>
    /// Unity runs a trigger handler that returns IEnumerator as a coroutine. The fuse is stepped by
    /// hand and each Current is forwarded, so its waits pause this handler before the explosion
    /// code runs.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider hit)
    {
        if (hit.gameObject.name == "Player")
        {
            this.ignite.Play();
            if (!RuntimeServices.ToBool(this.soundplayed))
            {
                this.Alert();
                IEnumerator fuse = this.BurnFuse();
                while (fuse.MoveNext())
                {
                    yield return fuse.Current;
                }
                ((UnityEngine.SkinnedMeshRenderer)this.stick.GetComponent(typeof(UnityEngine.SkinnedMeshRenderer))).enabled = false;
                this.stick.collider.enabled = false;
                // The explosion is placed 0.5 lower on z than the enemy.
                UnityEngine.Object.Instantiate(this.explosion, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.5f), this.transform.rotation);
                this.ignite.Stop();
                UnityEngine.Object.Destroy(this.stick);
                UnityEngine.GameObject damage = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.DamageArea, this.transform.position, this.transform.rotation);
                UnityEngine.GameObject push = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.BlastPush, this.transform.position, this.transform.rotation);
                // The push and damage objects exist for only 0.1 seconds, long enough for one
                // brief overlap with nearby colliders.
                UnityEngine.Object.Destroy(push, 0.1f);
                UnityEngine.Object.Destroy(damage, 0.1f);
            }
        }
        else if (hit.gameObject.name == "Bullet(Clone)"
            || hit.gameObject.name == "TNT Damage Area Small(Clone)"
            || hit.gameObject.name == "TNT Damage Area Med(Clone)"
            || hit.gameObject.name == "TNT Damage Area Large(Clone)"
            || hit.gameObject.name == "Dynamite Damage Area(Clone)")
        {
            this.ignite.Play();
            if (!RuntimeServices.ToBool(this.soundplayed))
            {
                this.Alert();
                IEnumerator fuse = this.BurnFuse();
                while (fuse.MoveNext())
                {
                    yield return fuse.Current;
                }
                // Bullets and other blasts get the explosion raised by 0.3 on y. This branch does
                // not hide the renderer or collider first.
                UnityEngine.Object.Instantiate(this.explosion, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 0.3f, this.transform.position.z - 0.5f), this.transform.rotation);
                UnityEngine.GameObject push = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.BlastPush, this.transform.position, this.transform.rotation);
                UnityEngine.Object.Destroy(this.stick);
                UnityEngine.GameObject damage = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.DamageArea, this.transform.position, this.transform.rotation);
                UnityEngine.Object.Destroy(damage, 0.1f);
                UnityEngine.Object.Destroy(push, 0.1f);
            }
        }
    }

    private void Alert()
    {
        this.audio.Play();
        // Setting the flag here, before the fuse waits begin, keeps a second trigger during the
        // fuse from starting another sequence.
        this.soundplayed = true;
        // This needs a parent Transform with an Animation that holds a clip named "Dyna Alert".
        this.transform.parent.animation.Play("Dyna Alert");
        this.CantMove = false;
    }

    /// <summary>
    /// There are 19 waits of 0.025 s plus two waits of time/2, so the fuse lasts at least 0.475 +
    /// time seconds; with time = 1 that is about 1.475 s. Twelve grows against eight shrinks leave
    /// the stick 0.2 larger on each axis. Eight LowerSpark calls drop the spark 0.2 units.
    /// </summary>
    private IEnumerator BurnFuse()
    {
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        yield return new UnityEngine.WaitForSeconds(this.time / 2);
        this.ShrinkStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(this.time / 2);
        this.ShrinkStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.ShrinkStick();
        this.LowerSpark();
        yield return new UnityEngine.WaitForSeconds(0.025f);
        this.GrowStick();
        yield return new UnityEngine.WaitForSeconds(0.025f);
    }

    private void GrowStick()
    {
        // Each call adds 0.05 on all three axes, so repeated calls stack.
        this.stick.transform.localScale = this.stick.transform.localScale + new UnityEngine.Vector3(0.05f, 0.05f, 0.05f);
    }

    private void ShrinkStick()
    {
        this.stick.transform.localScale = this.stick.transform.localScale - new UnityEngine.Vector3(0.05f, 0.05f, 0.05f);
    }

    private void LowerSpark()
    {
        // transform.position returns a copy, so the new y is applied to a local Vector3 and
        // assigned back whole. Each call moves the spark down 0.025 in world space.
        float sparkY = this.ignite.transform.position.y - 0.025f;
        UnityEngine.Vector3 sparkPosition = this.ignite.transform.position;
        sparkPosition.y = sparkY;
        this.ignite.transform.position = sparkPosition;
    }
}
