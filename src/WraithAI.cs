/*
 * Drives an EnemyAI enemy as a two-state machine. It charges the target at the pawn's speed and
 * switches to attacking once within the target's controller radius plus minAttackDistance. While
 * attacking it keeps chasing, and it returns to charging only after the target has stayed outside
 * that range for attackLength seconds. Bounce, DisableMovement and EnableMovement share canMove,
 * which gates all chasing. The other public methods start or end weapon attacks, or spawn strike
 * prefabs around the player, which mindControlled turns against enemies with double damage.
 */
using UnityEngine;
using System.Collections;

public class WraithAI : EnemyAI {
    //currentState - stores the state of the AI.
    private enum aiState {CHARGING, ATTACKING}; 
    private aiState currentState;
    private float attackTimer;
	public float minAttackDistance = 1f;
	/// <summary>
	/// These are the seconds the target may stay out of range before an attack is abandoned.
	/// </summary>
	public float attackLength = .5f;
	/// <summary>
	/// This is the delay after an attack starts before movement stops.
	/// </summary>
	public float attackDelay;
	
	public GameObject wraithAttackPrefab;
	public bool mindControlled;


	// Rotate towards the player
	private void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed) {
	        Quaternion currentRotation = transform.localRotation;
	        Quaternion desiredRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
	
	        Quaternion finalRotation = Quaternion.RotateTowards(currentRotation, desiredRotation, rotationSpeed * Time.deltaTime);
	        transform.localRotation = finalRotation;
	}	  

	  private void CheckForBounce()
	  {
		  int mask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
	      RaycastHit hit;
	      if(Physics.Raycast(transform.position, transform.forward, out hit, 1.5f, mask))
	        StartCoroutine(Bounce(5));
	  }
	
	  IEnumerator Bounce(float speed)
	  {
	    GetComponent<Animator>().SetBool("gotHit", true);
	    Invoke("ResetGotHit", .1f);
	    // The integer Random.Range adds a random turn from -10 to 9 degrees before the push, so
	    // repeated bounces spread out.
	    transform.Rotate(0, Random.Range(-10, 10), 0);
	    // The push goes along the turned backward direction.
	    Vector3 bounceDir = -transform.forward;
	    float bounceSpeed = speed;
	    // bounceSpeed loses about 8% a frame at 60 fps, so movement stays locked for about 19
	    // frames.
	    while(bounceSpeed > 1)
	    {
	      canMove = false;

	      // Falls back to Translate when the CharacterController is disabled.
	      if(controller.enabled) {
	        controller.Move(bounceDir * bounceSpeed * Time.deltaTime);
	      } else {
			transform.Translate(bounceDir * bounceSpeed * Time.deltaTime);
	      }

	      bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
	      yield return 0;
	    }
	    canMove = true;
	  }
	private void ResetGotHit()
	{
	    GetComponent<Animator>().SetBool("gotHit", false);
	}
	
	protected override void Start() 
	{
		base.Start();
	}
	
	void Update() {	
		base.Update();

		if(isPathFinding)
		  return;
		
		if(target == null) { 
            return;
        }		
		RaycastHit ray;
		int mask = 1 << LayerMask.NameToLayer("Ground");
		// Snaps to 0.1 units above the Ground layer, checking up to 20 units down.
		if (Physics.Raycast(transform.position, Vector3.down, out ray, 20f, mask))
			transform.position = new Vector3(transform.position.x, ray.point.y + 0.1f, transform.position.z);
		
		// If our state is 'Charging', then don't attack.  Just move toward the player.
		if (currentState == aiState.CHARGING)
		{
			Vector3 vectorToTarget = target.transform.position - transform.position;
			vectorToTarget.y = 0;
		  	RotateTowardsPlayer(vectorToTarget, 360f);
			if(canMove)
			{
				controller.Move(pawn.GetSpeed() * vectorToTarget.normalized * Time.deltaTime);
				// Attack range grows with the target's size: for example, a radius of 0.5 plus the
				// default 1 gives 1.5 units.
				if(vectorToTarget.magnitude <= target.GetComponent<CharacterController>().radius + minAttackDistance)
				{
              		currentState = aiState.ATTACKING;
					GetComponent<Animator>().SetBool("attacking", true);
					Invoke("DisableMovement", attackDelay);
				}
				CheckForBounce();
			}
		}
		
		
        //  If our state is 'Attacking', then attack and move!
        //  Attack animation takes longer than the Charging one. The player *will* outrun you if you
        //  try to attack, and you don't want that. 
		else if (currentState == aiState.ATTACKING)  
		{
			// move toward player
			Vector3 vectorToPlayer = target.transform.position - transform.position;
			vectorToPlayer.y = 0;
		  	RotateTowardsPlayer(vectorToPlayer, 360f);
			if(canMove)
				controller.Move(pawn.GetSpeed() * vectorToPlayer.normalized * Time.deltaTime);
			
			// Create the imaginary attack Cylinder
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(target.transform.position.x, target.transform.position.z)) > target.GetComponent<CharacterController>().radius + minAttackDistance)
			{
				attackTimer -= Time.deltaTime;
			}
			else
			{
				// Staying in range refills the timer, so only an unbroken stretch out of range
				// ends the attack.
				attackTimer = attackLength;		
			}
			
			if(attackTimer <= 0)
			{
				currentState = aiState.CHARGING;
				GetComponent<Animator>().SetBool("attacking", false);
			}
		}
	 }
	 
	 public void DisableMovement() {
		 canMove = false;
	 }
	 
	 public void EnableMovement() {
		 canMove = true;
	 }
	 
	 // Legacy function
    public void TriggerAttack(int activate) {
        // 1 starts the weapon attack, and any other value ends it.
        if(activate == 1) {
           GetComponent<Enemy>().weaponObject.Attack(0);
        } else {
           GetComponent<Enemy>().weaponObject.EndAttack();
        }
    }
    
    public void StartAttack() {
       GetComponent<Enemy>().weaponObject.Attack(0);
    }
    
    public void EndAttack() {
       GetComponent<Enemy>().weaponObject.EndAttack();
    }
    
    public void BeginWraithAttack() {
		// The first strike lands on the player with no delay, then three random strikes follow at
		// 0.25, 0.5 and 0.7 s.
		Invoke("SpawnWraithAttackOnPlayer", 0);
		Invoke("SpawnWraithAttack", .25f);
		Invoke("SpawnWraithAttack", .5f);
		Invoke("SpawnWraithAttack", .7f);
		
    }
    
    public void SpawnWraithAttack() {
        float distance = 8;
        // Strikes land within 8 units of the player on x and z, 2 units up, rotated 90 degrees
        // about x.
        var wraithAttack = Instantiate(wraithAttackPrefab, Globals.dickBox.player.transform.position + new Vector3(Random.Range(-distance, distance), 2, Random.Range(-distance, distance)), Quaternion.Euler(90, 0, 0)) as GameObject;
	    if(mindControlled) 
	    {
		  // A mind-controlled wraith's strike moves to the HurtEnemy layer, hits the Enemy layer
		  // instead, and deals double damage.
		  wraithAttack.layer = LayerMask.NameToLayer("HurtEnemy");
		  wraithAttack.GetComponent<DamageBox>().layers[0] = "Enemy";
		  wraithAttack.GetComponent<DamageBox>().damagePower *=2;
	    }	 	
	    // Each strike is removed after 7 s.
	    Destroy(wraithAttack, 7f);
    }
    
    public void SpawnWraithAttackOnPlayer() {
        var wraithAttack = Instantiate(wraithAttackPrefab, Globals.dickBox.player.transform.position + Vector3.up*2, Quaternion.Euler(90, 0, 0)) as GameObject;
	    if(mindControlled) 
	    {
		  wraithAttack.layer = LayerMask.NameToLayer("HurtEnemy");
		  wraithAttack.GetComponent<DamageBox>().layers[0] = "Enemy";
		  wraithAttack.GetComponent<DamageBox>().damagePower *=2;
	    }	 	
	    Destroy(wraithAttack, 7f);
    }
}
