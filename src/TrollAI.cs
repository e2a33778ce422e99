/*
 * Drives an enemy that charges the player and, when close, plays a swing or ground-slam attack.
 * The attack ends when its timer runs out or when EndAttack or GroundStomp is called. Each frame
 * it is pinned to the ground and recoils from enemies or walls just ahead while charging.
 */
using UnityEngine;
using System.Collections;

public class TrollAI : EnemyAI {
	private enum aiState{CHARGING, ATTACKING};
	
	private aiState currentState;
	private float attackTimer;
	
	public GameObject groundStompPrefab;
	public float minAttackDistance = 1.0f;
	public float bounceMultiplier = 0.1f;
	
	/// <summary>
	/// Gates turning in both states and is changed only through CanSpin and CannotSpin.
	/// </summary>
	bool    canSpin = true;


	
	private void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed) {
		Quaternion currentRotation = transform.localRotation;
		Quaternion lookRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
		Quaternion finalRotation = Quaternion.RotateTowards(currentRotation, lookRotation, rotationSpeed * Time.deltaTime);
		transform.localRotation = finalRotation;
	}
	
	private void CheckForBounce()
	{
		RaycastHit hit;
		int layerMask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
		
		if(Physics.Raycast(this.gameObject.transform.position, this.gameObject.transform.forward, out hit, 1.5f, layerMask))
		{
			StartCoroutine(Bounce(5f));
		}
	}
		
	private IEnumerator Bounce(float speed)
	{
		transform.Rotate(0, Random.Range(-10,10), 0);
		Vector3 bounceDir = -transform.forward;
		
		// With the defaults, 5 × 0.1 = 0.5 is not above 1, so no recoil movement happens.
		float bounceSpeed = speed * bounceMultiplier;
		
		while(bounceSpeed > 1)
		{
			canMove = false;
			
			if(controller.enabled)
				{ controller.Move(bounceDir * bounceSpeed * Time.deltaTime); }
			else
				{ transform.Translate(bounceDir * bounceSpeed * Time.deltaTime, Space.World); }
			
			bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
			yield return 0;
		}
		
		canMove = true;
	}
	
	protected override void Start() {
		base.Start();
	}
	
	private void Update() { 
		base.Update();
		if (isPathFinding) return;
		
		//PIN TO GROUND - Enemies especially like to blast off when bouncing around the arenas
		RaycastHit hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ground");
		if(Physics.Raycast(transform.position, Vector3.down, out hit, 20f, layerMask))
		{
			transform.position = new Vector3(transform.position.x, hit.point.y + 0.1f, transform.position.z);
		}
		
		if(currentState == aiState.CHARGING) {
			// Direction comes from player, while the range check below uses target's controller
			// radius.
			Vector3 toPlayer = player.transform.position - this.transform.position;
			toPlayer.y = 0;
			
			if(canSpin)
				{ RotateTowardsPlayer(toPlayer, 360); }
			
			if(canMove) {
				controller.Move(pawn.GetSpeed() * toPlayer.normalized * Time.deltaTime);
				Debug.Log("moving forward");
				
				// For example, a radius of 0.5 and minAttackDistance 1 switch to attacking at 1.5
				// units or less.
				if(toPlayer.magnitude <= target.GetComponent<CharacterController>().radius + minAttackDistance) {
					currentState = aiState.ATTACKING;
					
					// This is a fallback duration, so the attack ends after 1.5 s even if neither
					// EndAttack nor GroundStomp is called.
					attackTimer = 1.5f;
					
					// About 75% of attacks use the swing animation and the rest use the ground
					// slam.
					if(Random.value < 0.75)
						{ GetComponent<Animator>().SetBool("attacking", true); }
					else
						{ GetComponent<Animator>().SetBool("groundSlam", true); }
				}
				
				CheckForBounce();
			}					
		}
		
		else if(currentState == aiState.ATTACKING) {
			Vector3 toPlayer = player.transform.position - this.transform.position;
			toPlayer.y = 0;
			
			if(canSpin)
				{ RotateTowardsPlayer(toPlayer, 360); }
			
			attackTimer -= Time.deltaTime;
			
			if(attackTimer <= 0) {
				currentState = aiState.CHARGING;
				GetComponent<Animator>().SetBool("attacking", false);
				GetComponent<Animator>().SetBool("groundSlam", false);
			}
		}
	}

	/// <summary>
	/// A value of 1 starts the weapon's attack, and any other value ends it.
	/// </summary>
	public void TriggerAttack(int activate) {
		if(activate == 1) {
			GetComponent<Enemy>().weaponObject.Attack(0);
		}
		else {
			GetComponent<Enemy>().weaponObject.EndAttack();
		}
	}
	public void StartAttack() {
		GetComponent<Enemy>().weaponObject.Attack(0);	
	}
	
	public void EndAttack() {
		GetComponent<Enemy>().weaponObject.EndAttack();
		GetComponent<Animator>().SetBool("attacking", false);
		currentState = aiState.CHARGING;
	}
	
	public void GroundStomp() {
		// Spawns the stomp effect at the troll's position with no rotation, plays the attached
		// audio, then clears both animation flags and returns to charging.
		GameObject.Instantiate(groundStompPrefab, transform.position, Quaternion.identity);
		audio.Play();
		GetComponent<Animator>().SetBool("attacking", false);
		GetComponent<Animator>().SetBool("groundSlam", false);
		currentState = aiState.CHARGING;
	}
	
	public void CanSpin() {
		canSpin = true;
	}
	
	public void CannotSpin() {
		canSpin = false;
	}
}
