/*
 * Makes a ranged enemy walk toward the target until within targetDistance, then stand and fire
 * until the target is more than a unit beyond that range. Update snaps the body to the ground,
 * then runs the charging or attacking state. Animation events toggle canSpin, which gates both
 * turning and leaving the attack. canMove is shared with Bounce, which holds it false while
 * pushing the body back.
 */
using UnityEngine;
using System.Collections;

public class RangedAINew : EnemyAI
{
    private enum aiState
    {
        CHARGING,
        ATTACKING
    };

    private aiState currentState;

    public float targetDistance;

    public bool canSpin;

    void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed)
    {
        // Turn gradually to face the player
        Quaternion fromRotation = transform.localRotation;
        Quaternion toRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
        // rotationSpeed is in degrees per second; at 540 the enemy turns at most 9 degrees in a
        // 1/60 s frame.
        transform.localRotation = Quaternion.RotateTowards(fromRotation, toRotation, rotationSpeed * Time.deltaTime);
    }

    private void CheckForBounce()
    {
        RaycastHit hit;
        int bounceMask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1.5f, bounceMask))
        {
            StartCoroutine(Bounce(5));
        }
    }

    private IEnumerator Bounce(float speed)
    {
        transform.Rotate(0, Random.Range(-10, 10), 0, Space.World);
        Vector3 bounceDir = -transform.forward;

        float bounceSpeed = speed;
        // The speed closes 5 × deltaTime of its gap to 0 each frame, dropping from 5 below 1 after
        // about 19 frames at 60 fps.
        while (bounceSpeed > 1)
        {
            canMove = false;

            Vector3 step = bounceDir * bounceSpeed * Time.deltaTime;
            if (controller.enabled)
            {
                controller.Move(step);
            }
            else
            {
                transform.Translate(step, Space.World);
            }

            // Slow the bounce down over time
            bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);

            yield return 0;
        }

        canMove = true;
    }

    // Animation functions

    public void ShootProjectile() {
        GetComponent<Enemy>().weaponObject.GetComponent<Weapon>().ShootProjectile();
    }

    protected override void Start()
    {
        // Starting with canSpin true lets the enemy turn and leave an attack until an animation
        // event clears it.
        canSpin = true;
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();

        if (isPathFinding)
        {
            GetComponent<Animator>().SetBool("attacking", false);
            return;
        }

        if (target == null)
        {
            return;
        }
        // Check for hills
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer("Ground");
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 20.0f, layerMask))
        {
            transform.position = new Vector3(transform.position.x, hit.point.y + 0.1f, transform.position.z);
        }

        if (currentState == aiState.CHARGING)
        {
            GetComponent<Animator>().SetBool("attacking", false);
            Vector3 vectorToPlayer = target.transform.position - transform.position;
            vectorToPlayer.y = 0;

            RotateTowardsPlayer(vectorToPlayer, 360);

            if (canMove)
            {
                controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * Time.deltaTime);

                // The distance checked is the one from before this frame's move.
                if (vectorToPlayer.magnitude <= targetDistance)
                {
                    currentState = aiState.ATTACKING;
                }

                CheckForBounce();
            }
        }
        else if (currentState == aiState.ATTACKING)
        {

            GetComponent<Animator>().SetBool("attacking", true);
            // The weapon's Attack(0) is called on every attacking frame, and the enemy does not
            // walk in this state.
            GetComponent<Enemy>().weaponObject.Attack(0);
            Vector3 vectorToPlayer = target.transform.position - transform.position;
            vectorToPlayer.y = 0;

            if (canSpin)
            {
                RotateTowardsPlayer(vectorToPlayer, 540);
            }

            // The reason we do this is to make the enemy not chase the player at the same time we shoot as it looked a bit weird.
            if (vectorToPlayer.magnitude - 1f > targetDistance && canSpin)
            {
                // Entering needs at most targetDistance and leaving needs more than targetDistance
                // + 1. With targetDistance 8, attacking starts at 8 and ends beyond 9.
                currentState = aiState.CHARGING;
            }

            if(canMove) {
                CheckForBounce();
            }
        }

    }

    // Animation calls
    public void CanSpin()
    {
        canSpin = true;
    }

    public void CannotSpin()
    {
        // While false, the attacking state neither turns nor returns to charging.
        canSpin = false;
    }
}
