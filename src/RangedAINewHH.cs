/*
 * Drives an enemy that switches each frame between charging its target and attacking with a
 * flamethrower. While charging, it turns and moves toward the target on the horizontal plane. It
 * starts attacking once within targetDistance, and it fires the weapon every frame until the
 * target pulls away. Both states keep it pinned to the ground and make it recoil when an enemy or
 * wall is just ahead.
 */
using UnityEngine;
using System.Collections;

public class RangedAINewHH : EnemyAI {
	private enum aiState{CHARGING, ATTACKING};
	
	private aiState currentState;
	/// <summary>
	/// Hash of the attack state's full path, compared with the animator's current state on layer 0
	/// to tell when the attack animation is playing.
	/// </summary>
	static int attackState = Animator.StringToHash("Base Layer.Attack");
	public float targetDistance;
	public bool canSpin;
	
	public GameObject flameThrowerParticleFX;
	public float bounceMultiplier = 0.1f;
	
	private void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed) {
		Quaternion currentRotation = transform.localRotation;
		Quaternion lookRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
		Quaternion finalRotation = Quaternion.RotateTowards(currentRotation, lookRotation, rotationSpeed * Time.deltaTime);
		transform.localRotation = finalRotation;
	}
	
	private void CheckForBounce()
	{
		RaycastHit hit;
		// Shift binds tighter than |, so the mask has one bit for each of the two layers.
		int layerMask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
		
		if(Physics.Raycast(this.gameObject.transform.position, this.gameObject.transform.forward, out hit, 1.5f, layerMask))
		{
			StartCoroutine(Bounce(5f));
		}
	}
	
	private IEnumerator Bounce(float speed)
	{
		GetComponent<Animator>().SetBool("gotHit", true);
		Invoke("ResetGotHit", 0.1f);
		
		// The int overload returns -10 to 9, so the recoil direction is jittered by a few whole
		// degrees.
		transform.Rotate(0, Random.Range(-10,10), 0);
		Vector3 bounceDir = -transform.forward;
		
		// With the defaults, 5 × 0.1 = 0.5 is not above 1, so the loop is skipped and only the hit
		// flag and turn take effect. Movement needs bounceMultiplier above 0.2.
		float bounceSpeed = speed * bounceMultiplier;
		Debug.Log("bouncing with reduced speed");
		while(bounceSpeed > 1)
		{
			canMove = false;
			
			if(controller.enabled)
				{ controller.Move(bounceDir * bounceSpeed * Time.deltaTime); }
			else
				{ transform.Translate(bounceDir * bounceSpeed * Time.deltaTime, Space.World); }
			
			// Each frame keeps 1 − 5·deltaTime of the speed, about 92% at 60 fps, so the recoil
			// decays toward the exit threshold of 1.
			bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
			yield return 0;
		}
		
		canMove = true;
	}
	
	private void ResetGotHit() {
		GetComponent<Animator>().SetBool("gotHit", false);
	}
	
	protected override void Start() {
		canSpin = true;
		base.Start();
	}
	
	private void Update() {
		AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		// Base movement is skipped while the attack animation plays.
		if( info.nameHash != attackState) {
			base.Update();
		}
		
		if (isPathFinding) return;
		if (target == null) return;
		
		//PIN TO GROUND - HH especially likes to rise off the ground on his attacks
		RaycastHit hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ground");
		if(Physics.Raycast(transform.position, Vector3.down, out hit, 20f, layerMask))
		{
			// Snaps the enemy to 0.1 above the first ground hit within 20 units below its pivot.
			transform.position = new Vector3(transform.position.x, hit.point.y + 0.1f, transform.position.z);
		}
		
		if (currentState == aiState.CHARGING) {
			GetComponent<Animator>().SetBool("attacking", false);
			// The state is re-read after clearing the flag, so charging does not resume until the
			// animator has left the attack state.
			info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(info.nameHash == attackState)
			{
				Debug.Log("waiting for attack anim to finish");
				return; //wait for anim to finish
			}
			
			Vector3 toPlayer = target.transform.position - this.transform.position;
			toPlayer.y = 0;
			RotateTowardsPlayer(toPlayer, 100);

			if(canMove == true) {
				controller.Move(pawn.GetSpeed() * toPlayer.normalized * Time.deltaTime);

				if(toPlayer.magnitude <= targetDistance) {
					currentState = aiState.ATTACKING; 
				}
				
				CheckForBounce();
			}	
		}
		
		
		else if (currentState == aiState.ATTACKING) {
			
			GetComponent<Animator>().SetBool("attacking", true);
			GetComponent<Enemy>().weaponObject.Attack(0);

			Vector3 toPlayer = target.transform.position - this.transform.position;
			toPlayer.y = 0;
			
			if(canSpin)
				{ RotateTowardsPlayer(toPlayer, 100); }
			
			// Fix HH so that he keeps moving towards the player while spinning
			if(toPlayer.magnitude-1 > targetDistance && canSpin) {
				currentState = aiState.CHARGING;
			}
			
			if(canMove == true) {
				CheckForBounce();
			}
		}
	}
	
	public void CanSpin() {
		canSpin = true;
	}
	public void CannotSpin() {
		canSpin = false;
	}

	
// This is HH's new flamethrower particle system
	public void ControlFlameFX(bool value) {
		foreach (Transform child in flameThrowerParticleFX.transform) {
			
			// Children with a particle system are played or stopped, and other children are shown
			// or hidden.
			if(null != child.gameObject.particleSystem) {
				if(value) {
					child.gameObject.particleSystem.Play();
				}
				else {
					child.gameObject.particleSystem.Stop();
				}
			}
			else {
				child.gameObject.SetActive(value);
			}
		}
	}
	
	private void EnableFlameThrower() {
		ControlFlameFX(true);
	}
	
	private void DisableFlameThrower() {
		ControlFlameFX(false);
	}
	
	private void DisableHHCapsuleCollider() {
		foreach (Transform child in flameThrowerParticleFX.transform) {
			if(null == child.gameObject.particleSystem) {
				child.gameObject.SetActive(false);
			}
		}
	}
	

}
