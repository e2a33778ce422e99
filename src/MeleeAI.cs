/*
 * Runs a melee enemy as a two-state machine: it charges the target, then holds an attack until the
 * target stays out of reach. Each frame, Update snaps the body to the ground. It then turns toward
 * the target on the horizontal plane and, while canMove allows, walks toward it. canMove is shared
 * by Update, the Bounce coroutine and the animation-event methods, so any of them can freeze or
 * release movement. The weapon's damage box is cached in Start and kept off while charging.
 */
using UnityEngine;
using System.Collections;

public class MeleeAI : EnemyAI
{
    private enum aiState {
        CHARGING,
        ATTACKING
    };

    private aiState currentState;

    public float minAttackDistance = 1.0f;
    public float attackLength = 0.5f;
    /// <summary>
    /// Entering the attacking state does not set this timer, so it keeps its last value: 0 at
    /// first, at most 0 later. If the first attacking frame is out of reach, the enemy returns
    /// straight to charging.
    /// </summary>
    private float attackTimer;
    public float attackDelay;
    private DamageBox hitBox;

    protected override void Start() {
        base.Start();

        hitBox = GetComponent<Enemy>().weaponObject.transform.GetComponent<DamageBox>();
    }

    void Update()
    {
        base.Update();

        if(isPathFinding) {
            return;
        }

        if(target == null) {
            return;
        }

        // Check for hills
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer("Ground");
        // Keeps the body 0.1 above any Ground found within 20 units below, so it follows hills.
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 20.0f, layerMask)) {
            transform.position = new Vector3(transform.position.x, hit.point.y + 0.1f, transform.position.z);
        }

        if(currentState == aiState.CHARGING) {
            Vector3 vectorToPlayer = target.transform.position - transform.position;
            vectorToPlayer.y = 0;

            RotateTowardsPlayer(vectorToPlayer, 360);

            if(canMove) {
                controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * Time.deltaTime);

                // Reach is the target controller's radius plus minAttackDistance. For example, a
                // radius of 0.5 and a minAttackDistance of 1.0 switch to attacking within 1.5
                // units.
                if(vectorToPlayer.magnitude <= target.GetComponent<CharacterController>().radius + minAttackDistance) {
                    currentState = aiState.ATTACKING;
                    GetComponent<Animator>().SetBool("attacking", true);
                    canMove = true;
                    // Movement goes on for attackDelay seconds into the attack before
                    // DisableMovement stops it.
                    Invoke("DisableMovement", attackDelay);
                }

                // Bounce holds canMove false, and this check runs only inside the canMove branch,
                // so bounces never overlap.
                CheckForBounce();
            }

            if(hitBox.enabled) {
                hitBox.enabled = false;
            }
        } else if(currentState == aiState.ATTACKING) {
            Vector3 vectorToPlayer = target.transform.position - transform.position;
            vectorToPlayer.y = 0;

            RotateTowardsPlayer(vectorToPlayer, 360);

            if(canMove) {
                controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized* Time.deltaTime);
            }

            // Measured on the XZ plane. With attackLength 0.5, the target must stay out of reach
            // for 0.5 s in a row, since any frame in reach refills the timer.
            if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(target.transform.position.x, target.transform.position.z)) > target.GetComponent<CharacterController>().radius + minAttackDistance) {
                attackTimer -= Time.deltaTime;
            } else {
                attackTimer = attackLength;
            }

            if(attackTimer <= 0) {
                currentState = aiState.CHARGING;
                GetComponent<Animator>().SetBool("attacking", false);
                canMove = true;
            }
        }
    }

    void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed) {
        // Rotate towards the player
        Quaternion currentRotation = transform.localRotation;
        Quaternion targetRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
        // rotationSpeed is in degrees per second, so 360 allows at most 6 degrees in a 1/60 s
        // frame.
        Quaternion nextRotation = Quaternion.RotateTowards(currentRotation, targetRotation, rotationSpeed * Time.deltaTime);

        transform.localRotation = nextRotation;
    }

    private void CheckForBounce() {
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
        if(Physics.Raycast(transform.position, transform.forward, out hit, 1.5f, layerMask)) {
            StartCoroutine(Bounce(5));
        }
    }

    private IEnumerator Bounce(float speed) {
        GetComponent<Animator>().SetBool("gotHit", true);
        Invoke("ResetGotHit", 0.1f);

        // The integer Random.Range overload gives a yaw of -10 to 9 degrees before backing off.
        transform.Rotate(0, Random.Range(-10, 10), 0, Space.World);
        Vector3 bounceDir = -transform.forward;

        float bounceSpeed = speed;
        // The speed closes 5 × deltaTime of its gap to 0 each frame. From 5 at 60 fps it drops
        // below 1 after about 19 frames, roughly 0.3 s.
        while(bounceSpeed > 1) {
            canMove = false;

            if(controller.enabled) {
                controller.Move(bounceDir * bounceSpeed * Time.deltaTime);
            } else {
                transform.Translate(bounceDir * bounceSpeed * Time.deltaTime, Space.World);
            }

            // Lerp down bounce speed
            bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);

            yield return 0;
        }

        canMove = true;
    }

    private void ResetGotHit() {
        GetComponent<Animator>().SetBool("gotHit", false);
    }

    // ANIMATION FUNCTIONS

    public void DisableMovement() {
        canMove = false;
    }

    public void EnableMovement() {
        canMove = true;
    }
    
    /// <summary>
    /// A value of 1 starts the weapon's attack 0; any other value ends it.
    /// </summary>
    public void TriggerAttack(int activate) {
		if (activate == 1) {
			GetComponent<Enemy>().weaponObject.Attack(0);
		} else {
			GetComponent<Enemy>().weaponObject.EndAttack();
		}
	}
    
    public void StartAttack() {
        GetComponent<Enemy>().weaponObject.Attack(0);
    }
    public void EndAttack(){
        GetComponent<Enemy>().weaponObject.EndAttack();
    }

    public void SpawnWraithAttack() {
        print("ATTACK!");
    }
}
