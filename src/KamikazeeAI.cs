/*
 * Runs a suicide enemy that keeps itself on the ground and charges its target. Within 2.5
 * horizontal units it spawns an explosion that carries its weapon's layer and first DamageBox
 * layer entry. It then deals itself lethal damage and destroys itself. Forward raycasts during the
 * charge start Bounce, which pushes it back and holds canMove false until the push fades.
 */
using UnityEngine;
using System.Collections;

public class KamikazeeAI : EnemyAI
{
    private enum aiState { CHARGING, EXPLODING }
    private aiState currentState;

    public GameObject explosionPrefab;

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
        // The int overload gives -10 to 9 degrees, so the bounce only slightly changes heading.
        transform.Rotate(0f, Random.Range(-10, 10), 0f);
        Vector3 bounceDir = -transform.forward;
        float bounceSpeed = speed;
        while(bounceSpeed > 1f)
        {
            canMove = false;
            // Move expects a per-frame displacement, hence the deltaTime; Translate is the
            // fallback when the controller is disabled.
            if (controller.enabled)
                controller.Move(bounceDir * bounceSpeed * Time.deltaTime);
            else
            {
                transform.Translate(bounceDir * bounceSpeed * Time.deltaTime);
            }
            bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
            yield return 0;
        }
        canMove = true;
    }

    protected override void Start()
    {
        base.Start();
    }

    void Update()
    {
        base.Update();
        if (isPathFinding) return;
        // This AI steers by target, not by the player field, and idles while target is unset.
        if (target == null) return;

        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer("Ground");
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 20, layerMask))
        {
            // Snaps to 0.1 above any Ground hit within 20 units below, so height follows the
            // raycast rather than the controller.
            transform.position = new Vector3(transform.position.x, hit.point.y + 0.1f, transform.position.z);
        }

        if (currentState == aiState.CHARGING)
        {
            //rotate towards player
            Vector3 vectorToPlayer = target.transform.position - transform.position;
            vectorToPlayer.y = 0;
            RotateTowardsPlayer(vectorToPlayer, 360);

            if (canMove)
            {
                controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * Time.deltaTime);

                if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(target.transform.position.x, target.transform.position.z)) < 2.5f)
                {
                    currentState = aiState.EXPLODING;
                    GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity) as GameObject;
                    // The blast takes the same layer and first DamageBox layer entry as this
                    // enemy's weapon.
                    explosion.layer = GetComponent<Enemy>().weaponObject.gameObject.layer;
                    explosion.GetComponent<DamageBox>().layers[0] = GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().layers[0];
                    GetComponent<Health>().TakeDamage(1000f);
                    // Destroy is deferred to the end of the frame, so CheckForBounce below still
                    // runs this frame.
                    Destroy(gameObject);
                }

                CheckForBounce();
            }
        }
    }
}
