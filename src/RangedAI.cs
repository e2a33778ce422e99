/*
 * Aims a ranged enemy at where the target will be when a projectile arrives, fires on a fixed
 * interval, and backs away when the target is closer than desiredDistanceFromPlayer. Firing runs
 * in a self-restarting coroutine apart from LateUpdate. LateUpdate aims and retreats unless the
 * enemy is pathfinding or has no target.
 */
using UnityEngine;
using System.Collections;

public class RangedAI : EnemyAI
{
    // If we get to certain close distance to the player we want to move away
    public float desiredDistanceFromPlayer;

    Vector3 intercept;
    float t;

    protected override void Start()
    {
        base.Start();

        // Thsi is our interval attack which makes the ai shoot every set amt of seconds
        StartCoroutine("IntervalAttack");

        pawn.weaponObject.spread = 15f;
    }

    private void Aim()
    {
        t = ComputeProjectilePlayerIntercept();
        if (t < 0)
            intercept = target.transform.position;
        else
            intercept = target.transform.position + target_controller.velocity * t;

        Vector3 interceptDirection = (intercept - transform.position).normalized;
        // The facing uses the full 3D direction, so the enemy also tilts when heights differ.
        transform.localRotation = Quaternion.LookRotation(interceptDirection);
    }

    void LateUpdate()
    {
        if(isPathFinding || target == null) {
            return;
        }

        Aim();

        Vector3 targetDirection = (target.transform.position - transform.position).normalized;

        if(pawn.weaponObject != null) {
            if ( pawn.weaponObject.attacking)
            {
                canMove = false;
            }
            else
            {
                canMove = true;
            }
        }

        if (canMove && PlayerTooClose())
        {
            // SimpleMove takes a speed per second and ignores the y component, so only the
            // horizontal part of the away-direction moves the body.
            controller.SimpleMove(pawn.GetSpeed() * new Vector3(-targetDirection.x, targetDirection.y, -targetDirection.z));
        }
    }

    protected bool PlayerTooClose()
    {
        float dist = (target.transform.position - gameObject.transform.position).magnitude;
        return dist < desiredDistanceFromPlayer;
    }

    // This is the main function that makes the ai able to shoot
    IEnumerator IntervalAttack()
    {
        pawn.Attack(0);
        // Each round starts a fresh copy after attackInterval seconds, so firing continues whether
        // or not there is a target.
        yield return new WaitForSeconds(attackInterval);
        StartCoroutine("IntervalAttack");
    }

    float ComputeProjectilePlayerIntercept()
    {
        if (target == null)
        {
            return -1;
        }
        Vector3 playerPosition = target.transform.position - transform.position;
        Vector3 playerVelocity = target_controller.velocity;
        float projectileVelocity = pawn.weaponObject.projectileSpeed;
        // Solves |P + V t| = s t on the XZ plane, where P is the target's offset, V its velocity
        // and s the projectile speed. Example: a still target 10 units away with s = 20 gives A =
        // -400, B = 0, C = 100, roots -0.5 and 0.5, and 0.5 s is returned.
        float A = Mathf.Pow(playerVelocity.x, 2) + Mathf.Pow(playerVelocity.z, 2) - Mathf.Pow(projectileVelocity, 2);
        float B = 2 * playerPosition.x * playerVelocity.x + 2 * playerPosition.z * playerVelocity.z;
        float C = Mathf.Pow(playerPosition.x, 2) + Mathf.Pow(playerPosition.z, 2);
        // A negative B² - 4AC makes Mathf.Sqrt return NaN, which the IsNaN test below turns into
        // -1.
        float discriminant = Mathf.Sqrt(B * B - 4 * A * C);

        if (discriminant < 0)
        {
            return -1;
        }

        float t1 = (-B + discriminant) / (2 * A);
        float t2 = (-B - discriminant) / (2 * A);

        if (float.IsNaN(t1) || float.IsNaN(t2))
        {
            return -1;
        }
        else if (t1 < 0)
        {
            // This root is returned even if it is also negative; Aim treats any negative result as
            // no intercept.
            return t2;
        }
        else if (t2 < 0)
        {
            return t1;
        }
        else
        {
            return Mathf.Min(t1, t2);
        }
    }
}
