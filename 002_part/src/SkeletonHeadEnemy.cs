/*
 * Moves the enemy back and forth along x, within travelDistance of where it started, and turns its
 * model to face the way it moves. Each frame Update casts a ray the way it is heading, and on
 * seeing the object named "Player" it starts the attack coroutine. That coroutine multiplies the
 * speed for attackTime seconds, with particles, light and sound. hasAttacked is shared between the
 * coroutine and OnTriggerEnter: contact with the player does full damage while it is set and a
 * quarter otherwise. A bullet hit reverses the direction.
 */
using System;


[Serializable]
public class SkeletonHeadEnemy : UnityEngine.MonoBehaviour
{
    public float Speed;
    public int travelDistance;
    public float damage;
    public float attackSpeed;
    public float attackTime;
    public float attackRange;
    UnityEngine.Vector3 startingPosition;
    UnityEngine.Vector2 velocity;
    UnityEngine.GameObject player;
    Player playerScript;
    bool hasAttacked;
    bool Switch;
    UnityEngine.RaycastHit hit;
    UnityEngine.Vector2 originalVelocity;
    UnityEngine.Transform model;
    // Use this for initialization
    public SkeletonHeadEnemy()
    {
        Speed = 2;
        travelDistance = 2;
        damage = 25;
        attackSpeed = 2;
        attackTime = 0.5f;
        attackRange = 5;
    }

    /// <summary>
    /// Needs a scene object named "Player" with a Player component. startingPosition is the centre
    /// of the patrol, and the first move is in +x at Speed.
    /// </summary>
    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Player");
        playerScript = ((Player)(player.GetComponent("Player")));
        model = transform.FindChild("Model");
        startingPosition = transform.position;
        velocity.x = Speed;
        originalVelocity.x = velocity.x;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Only velocity.x is ever set, so each frame this forces the body's vertical speed to
        // zero.
        rigidbody.velocity = velocity;
        float distance = UnityEngine.Vector3.Distance(transform.position, startingPosition);
        // The ray starts 0.5 below the centre and checks only the direction of travel, so the
        // player behind the enemy is ignored. Seeing the player starts a coroutine every frame,
        // but hasAttacked makes the extra ones end at once.
        if (UnityEngine.Physics.Raycast(new UnityEngine.Vector3(transform.position.x, (transform.position.y - 0.5f), transform.position.z), UnityEngine.Vector3.right, out hit, attackRange) && hit.collider.gameObject.name == "Player" && velocity.x > 0)
        {
            StartCoroutine(attack());
        }
        else if (UnityEngine.Physics.Raycast(new UnityEngine.Vector3(transform.position.x, (transform.position.y - 0.5f), transform.position.z), UnityEngine.Vector3.left, out hit, attackRange) && hit.collider.gameObject.name == "Player" && velocity.x < 0)
        {
            StartCoroutine(attack());
        }
        // Switch latches after a reversal, so the enemy turns only once while it is still beyond
        // range. With travelDistance 2, it reverses at 2.1 and does not flip back at 2.05. At
        // exactly 2 neither branch runs.
        if (distance > travelDistance && !Switch)
        {
            Switch = true;
            velocity.x = velocity.x * -1;
            originalVelocity.x = velocity.x;
        }
        else if (distance < travelDistance && Switch)
        {
            Switch = false;
        }
        // Yaw -90 when moving right; +90 when moving left or standing still.
        if (velocity.x > 0)
        {
            UnityEngine.Vector3 r90 = new UnityEngine.Vector3(0, -90, 0);
            UnityEngine.Quaternion rot = this.transform.rotation;
            rot.eulerAngles = r90;
            this.transform.rotation = rot;
        }
        else
        {
            UnityEngine.Vector3 r90 = new UnityEngine.Vector3(0, 90, 0);
            UnityEngine.Quaternion rot = this.transform.rotation;
            rot.eulerAngles = r90;
            this.transform.rotation = rot;
        }
    }

    public virtual System.Collections.IEnumerator attack()
    {
        if (!hasAttacked)
        {
            hasAttacked = true;
            // With the defaults, speed 2 becomes 4 for 0.5 s. If the sign flips in between,
            // dividing still restores the size: -4 / 2 = -2.
            velocity.x = velocity.x * attackSpeed;
            transform.particleSystem.Play();
            transform.light.enabled = true;
            if (!audio.isPlaying)
            {
                audio.Play();
            }
            yield return new UnityEngine.WaitForSeconds(attackTime);
            velocity.x = velocity.x / attackSpeed;
            transform.particleSystem.Stop();
            transform.light.enabled = false;
            hasAttacked = false;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider hit)
    {
        // With the defaults, contact does 25 damage during an attack and 6.25 otherwise.
        if (hit.gameObject.name == "Player" && hasAttacked)
        {
            playerScript.DamageAmount(damage, false);
        }
        else if (hit.gameObject.name == "Player" && !hasAttacked)
        {
            playerScript.DamageAmount(damage / 4, false);
        }
        else if (hit.gameObject.name == "Bullet(Clone)")
        {
            velocity.x = velocity.x * -1;
        }
    }

    public virtual void Main()
    {
    }
}
