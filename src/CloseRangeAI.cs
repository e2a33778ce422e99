/*
 * Drives a close-range enemy through a charge, circle and lunge cycle after EnemyAI's Update runs.
 * It closes on the player, then strafes on noise for a random 2 to 5 seconds while holding range.
 * Then it lunges along its facing while attacking, for up to 1.5 seconds, before charging again.
 * Forward raycasts while charging or circling start Bounce, which pushes it back and holds canMove
 * false until the push fades. Nothing below the base call runs while isPathFinding is set.
 */
using UnityEngine;
using System.Collections;

public class CloseRangeAI : EnemyAI
{
    private enum aiState { CHARGING_FAR, CHARGING_CLOSE, CIRCLING, ATTACKING }
    private aiState currentState;

    /// <summary>
    /// Circling begins at 9.5 or less and returns to CHARGING_FAR above 10.5, and the enemy backs
    /// off below 8.5, so the band between 8.5 and 10.5 adds no pull either way.
    /// </summary>
    private float targetDistance = 9.5f;

    private Vector3 chargeVector;

    private Perlin perlin;
    private float perlinOffset;

    private float circleTimer;
    private float chargeTimer;

    /// <summary>
    /// Turns at most rotationSpeed degrees per second toward the flattened direction; callers pass
    /// 360, so a 90-degree turn takes a quarter second.
    /// </summary>
    private void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed)
    {
        Quaternion startRot = transform.localRotation;
        Quaternion endRot = Quaternion.LookRotation(vectorToPlayer.normalized);

        Quaternion rotationThisFrame = Quaternion.RotateTowards(startRot, endRot, rotationSpeed * Time.deltaTime);

        transform.localRotation = rotationThisFrame;
    }

    private void CheckForBounce()
    {
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1.5f, layerMask))
        {
            StartCoroutine(Bounce(5f));
        }
    }

    private IEnumerator Bounce(float speed)
    {
        // The int overload excludes the max, so the kick is -30 to 29 degrees before the backward
        // push.
        transform.Rotate(0f, Random.Range(-30, 30), 0f);
        Vector3 bounceDir = -transform.forward;
        float bounceSpeed = speed;
        while (bounceSpeed > 1f)
        {
            canMove = false;
            // SimpleMove takes a per-second speed and applies gravity itself, so no deltaTime is
            // multiplied in here.
            controller.SimpleMove(bounceDir * bounceSpeed);
            // Each frame keeps about 1 - 5*deltaTime of the speed; at 60 fps that is roughly 92%,
            // so a push of 5 falls below 1 after about 19 frames.
            bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
            yield return 0;
        }
        canMove = true;
    }

    protected override void Start()
    {
        perlin = new Perlin();
        perlinOffset = Random.Range(0f, 1000f);

        base.Start();
    }

    void Update()
    {
        base.Update();
        if (isPathFinding) return;

        if (currentState == aiState.CHARGING_FAR)
        {
            //rotate towards player
            Vector3 vectorToPlayer = player.transform.position - transform.position;
            vectorToPlayer.y = 0;
            RotateTowardsPlayer(vectorToPlayer, 360);

            if (canMove)
            {
                controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * Time.deltaTime);
                if (vectorToPlayer.magnitude <= targetDistance)
                {
                    currentState = aiState.CIRCLING;
                    circleTimer = Random.Range(2f, 5f);
                }

                CheckForBounce();
            }
        }
        else if (currentState == aiState.CIRCLING)
        {
            circleTimer -= Time.deltaTime;
            if (circleTimer <= 0)
            {
                currentState = aiState.CHARGING_CLOSE;
                chargeTimer = 1.5f;
            }

            Vector3 vectorToPlayer = player.transform.position - transform.position;
            vectorToPlayer.y = 0;
            RotateTowardsPlayer(vectorToPlayer, 360);

            if (vectorToPlayer.magnitude - 1f > targetDistance)
            {
                currentState = aiState.CHARGING_FAR;
            }

            if(canMove)
            {
                float perlinMultiplier = 3f;
                // Noise is scaled by 5 and then clamped to -1..1, so the sideways speed is at most
                // 3 units per second in either direction.
                float noise = Mathf.Clamp(perlin.Noise(Time.time + perlinOffset) * 5f, -1f, 1f);
                controller.SimpleMove(transform.right * perlinMultiplier * noise);
                if (vectorToPlayer.magnitude + 1f < targetDistance)
                {
                    controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * -1f * Time.deltaTime);
                }

                CheckForBounce();
            }
        }
        else if (currentState == aiState.CHARGING_CLOSE)
        {
            GetComponent<Enemy>().weaponObject.Attack(0);

            // Moves along the current facing, not toward the player, at 1.5 times normal speed.
            controller.Move(pawn.GetSpeed() * 1.5f * transform.forward * Time.deltaTime);

            Vector3 vectorToPlayer = player.transform.position - transform.position;
            vectorToPlayer.y = 0;

            // Horizontal distance only; getting within 2.5 units ends the lunge early.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(player.transform.position.x, player.transform.position.z)) < 2.5f)
            {
                currentState = aiState.CHARGING_FAR;
            }

            chargeTimer -= Time.deltaTime;
            if (chargeTimer <= 0f)
            {
                currentState = aiState.CHARGING_FAR;
            }
        }
    }
}
