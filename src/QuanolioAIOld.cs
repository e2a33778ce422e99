/*
 * Drives a knight boss on EnemyAI as a three-state machine. It charges the player, switches to
 * attacking once close and facing them, and after 12 s outside its special state enters SPECIAL
 * with an animation picked by knightLevel. Every frame, Update runs the base update, handles
 * death, snaps the knight to the ground, updates the health bar and colour tints, and then runs
 * the current state. Many public methods are not called within this class; they only flip fields
 * that Update or Health read: currentState, rotateToPlayer, trackingPlayer, invincibility and the
 * weapon collider. Every tint is set on the body and copied to each helmet child.
 */
using UnityEngine;
using System.Collections;

public class QuanolioAIOld : EnemyAI {
    /// <summary>
    /// This is the time in seconds spent in CHARGING or ATTACKING before StartSpecial; SPECIAL
    /// holds the timer at 0.
    /// </summary>
    float specialTimerLength = 12f;
    private enum aiState {CHARGING, ATTACKING, SPECIAL}; 
	private aiState currentState;
	private float attackTimer;
	private bool rotateToPlayer;
	private float specialTimer;
	
	public int knightLevel;
	
	public GameObject buttStompPrefab;
	public Weapon weapon;
	public GameObject knightMesh;
	public GameObject helmets;
	public GameObject hitParticlesPrefab;
	public GameObject hitParticleSpawnPoint;
	public GameObject sheild;
	public AudioSource buttStompSound;
    public GameObject healthBar;
	public GameObject spookyGhost;
	private Color startColor;
	private Color startEmitColor;
	private float lowHealthFlashTimer;
	/// <summary>
	/// Once health is below 25, FlashRed fires every half second.
	/// </summary>
	private float lowHealthFlashLength = 0.5f;
	private bool trackingPlayer;
	private Vector3 trackingLocation;	

	public GameObject coolantPrefab;
	
	// Override the Default Autoblock function to change the damage cooldown distance
	public void AutoBlock() {
		// Only blocks while charging.
		if(currentState == aiState.CHARGING) {
			GetComponent<Animator>().SetBool("autoBlock", true);
			GetComponent<Health>().invincible = true;
			
			// Cancelling first means repeated blocks restart the timer rather than ending early.
			CancelInvoke("EndAutoBlock");
			// The block lasts the distance to the target divided by 20: for example, 40 units away
			// gives 2 s.
			Invoke("EndAutoBlock", Vector3.Distance(transform.position, target.transform.position) / 20);
		}
	}

	// End Autoblocking
	public void EndAutoBlock() {
		// Invincibility stays on during SPECIAL, so a block ending mid-special does not expose the
		// knight.
		if(currentState != aiState.SPECIAL)
		{
			GetComponent<Health>().invincible = false;
		}
		GetComponent<Animator>().SetBool("autoBlock", false);
	}
	
	// Start Death Animation
	public void PlayingDeathAnimation() {
		GetComponent<Animator>().SetBool("playingDeathAnimation", true);
	}
	
	public void Die() {
		GetComponent<Animator>().SetBool("dead", true);
		// The 0.01 s delay sets playingDeathAnimation on a later frame than dead.
		Invoke("PlayingDeathAnimation", .01f);
		
		// Clears the global reference that Start registered.
		Globals.dickBox.quanolioKnight = null;		
		
		// Restores the original colours so the corpse is not left tinted, and copies them to every
		// helmet.
		knightMesh.renderer.material.color = startColor;
		knightMesh.renderer.material.SetColor("_Emission",startEmitColor);
		foreach(Transform t in helmets.transform) {
			t.renderer.material.color = knightMesh.renderer.material.color;
			t.renderer.material.SetColor("_Emission",knightMesh.renderer.material.GetColor("_Emission"));
		}
		healthBar.SetActive(false);
		
		// Tells the wave controller that the knight is gone, then drops coolant 5 units above the
		// body.
		Globals.dickBox.waveController.GetComponent<WaveController>().isKnightDead = true;
		
		Instantiate(coolantPrefab, transform.position + Vector3.up*5f, Quaternion.identity);
	}
	
	// Rotate towards the player
	private void RotateTowardsPlayer(Vector3 vectorToPlayer, float rotationSpeed) {
	        Quaternion currentRotation = transform.localRotation;
	        Quaternion desiredRotation = Quaternion.LookRotation(vectorToPlayer.normalized);
	
	        // Turns by at most rotationSpeed degrees per second; at 360 and 60 fps, that is 6
	        // degrees a frame.
	        Quaternion finalRotation = Quaternion.RotateTowards(currentRotation, desiredRotation, rotationSpeed * Time.deltaTime);
	        transform.localRotation = finalRotation;
	}	  

	  private void CheckForBounce()
	  {
		  // This is a bitmask with one bit each for the Enemy and Wall layers; the ray checks only
		  // 1.5 units ahead.
		  int mask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Wall");
	      RaycastHit hit;
	      if(Physics.Raycast(transform.position, transform.forward, out hit, 1.5f, mask))
	        StartCoroutine(Bounce(5));
	  }
	
	  IEnumerator Bounce(float speed)
	  {
	    float bounceSpeed = speed;
	    // This only holds canMove false while bounceSpeed decays from 5 toward 0; at 60 fps it
	    // falls by about 8% a frame and drops to 1 or below after 19 frames, about 0.32 s. Because
	    // canMove stays false during that time, CheckForBounce cannot start a second bounce.
	    while(bounceSpeed > 1)
	    {

	      canMove = false;

	      bounceSpeed = Mathf.Lerp(bounceSpeed, 0, Time.deltaTime * 5);
	      yield return 0;
	    }
	    canMove = true;
	  }
	
	protected override void Start() 
	{
		// Registers this knight globally and targets the player before anything reads target.
		target = Globals.dickBox.player;
		Globals.dickBox.quanolioKnight = this.gameObject;

		// Captures the untinted colours; every fade, and both death paths, return to these.
		startColor = knightMesh.renderer.material.color;
		startEmitColor = knightMesh.renderer.material.GetColor("_Emission");
		
		// The wave set picks the helmet: multiples of 3 get Stage3, other even sets get Stage2,
		// and the rest get Stage1. For example, 6 gives Stage3, 4 gives Stage2 and 5 gives Stage1.
		if(Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet % 3 == 0) {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(true);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else if(Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet % 2 == 0) {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(true);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(true);
		}
		
		// The base start runs last, after target and the colours are set.
		base.Start();
	}
	
	void Update() {	
		base.Update();

		// At zero health, colours are restored and the death flags are set every frame, and the
		// rest of Update is skipped.
		if(GetComponent<Health>().currentHealth <= 0)
		{
			

			knightMesh.renderer.material.color = startColor;
			knightMesh.renderer.material.SetColor("_Emission",startEmitColor);
			foreach(Transform t in helmets.transform) {
				t.renderer.material.color = knightMesh.renderer.material.color;
				t.renderer.material.SetColor("_Emission",knightMesh.renderer.material.GetColor("_Emission"));
			}
			GetComponent<Animator>().SetBool("dead", true);
			Invoke("PlayingDeathAnimation", .01f);
			return;
		}

		// Movement, tints and state logic pause during pathfinding or when there is no target.
		if(isPathFinding)
		  return;
		
		if(target == null) { 
            return;
        }

		// The timer accumulates only while health is under 25.
		if(GetComponent<Health>().currentHealth < 25) {
			lowHealthFlashTimer += Time.deltaTime;
			if(lowHealthFlashTimer >= lowHealthFlashLength)
			{
				FlashRed();
				// Subtracting, rather than zeroing, keeps the leftover time, so flashes stay at
				// 0.5 s intervals.
				lowHealthFlashTimer -= lowHealthFlashLength;
			}
		} 
		// Gives the skinned mesh a fixed 10-unit culling box around its origin.
		knightMesh.GetComponent<SkinnedMeshRenderer>().localBounds = new Bounds(Vector3.zero, Vector3.one*10);
		// Points the bar the same way as the game camera, so it always faces the view.
		healthBar.transform.rotation = Quaternion.LookRotation(Globals.dickBox.gameCam.transform.forward, Globals.dickBox.gameCam.transform.up);
        // Scales the bar's fill from currentHealth over 0..maxHealth, clamped to 0..1.
        healthBar.transform.GetChild(0).localScale = new Vector3(Mathf.Clamp(Map.map(GetComponent<Health>().currentHealth, 0.0f, GetComponent<Health>().maxHealth, 0.0f, 1.0f), 0.0f, 1.0f), 1.0f, 1.0f);
        // Moves the fill between -0.5 and 0 in step with its scale: full health gives scale 1 at x
        // 0, and zero health gives scale 0 at x -0.5, so the fill shrinks toward its left edge.
        healthBar.transform.GetChild(0).localPosition = new Vector3(Mathf.Clamp(Map.map(GetComponent<Health>().currentHealth, 0.0f, GetComponent<Health>().maxHealth, -0.5f, 0.0f), -0.5f, 0.0f), 0.0f, -0.1f);
			
		RaycastHit ray;
		int mask = 1 << LayerMask.NameToLayer("Ground");
		// Looks up to 20 units down on the Ground layer and keeps the knight 0.1 units above the
		// hit point.
		if (Physics.Raycast(transform.position, Vector3.down, out ray, 20f, mask))
			transform.position = new Vector3(transform.position.x, ray.point.y + 0.1f, transform.position.z);


		// if we're tinted, take it back to normal color
		if(knightMesh.renderer.material.color != startColor || knightMesh.renderer.material.GetColor("_Emission") != startEmitColor) {
			// Each frame, moves a tenth of the gap per 0.1 s of deltaTime back toward the start
			// colours, so red from TakeDamage or FlashRed fades out quickly.
			knightMesh.renderer.material.color = Color.Lerp(knightMesh.renderer.material.color, startColor, Time.deltaTime * 10);
			knightMesh.renderer.material.SetColor("_Emission", Color.Lerp(knightMesh.renderer.material.GetColor("_Emission"),startEmitColor, Time.deltaTime*10));
			foreach(Transform t in helmets.transform) {
				t.renderer.material.color = knightMesh.renderer.material.color;
				t.renderer.material.SetColor("_Emission",knightMesh.renderer.material.GetColor("_Emission"));
			}
		} 
		
		// If our state is 'Charging', then don't attack.  Just move toward the player.
		if (currentState == aiState.CHARGING)
		{
			// Charging always re-enables rotation that an attack may have switched off.
			rotateToPlayer = true;
			Vector3 vectorToPlayer = target.transform.position - transform.position;
			vectorToPlayer.y = 0;
		  	// The y component is zeroed above, so the knight turns and moves only on the
		  	// horizontal plane.
		  	RotateTowardsPlayer(vectorToPlayer, 360f);
			if(canMove)
			{
				// The knight charges at a fixed 4 units per second.
				controller.Move(4f * vectorToPlayer.normalized * Time.deltaTime);
				if(vectorToPlayer.magnitude <= 7f)
				{
          			// Attacks start only within 7 units and when the knight faces the player
          			// within about 26 degrees, since the dot product must exceed 0.9.
          			if(Vector3.Dot(transform.forward, (target.transform.position - transform.position).normalized) > 0.9f) {
              			currentState = aiState.ATTACKING;
						GetComponent<Animator>().SetBool("attacking", true);
					}
				}
				// Bounce checks run only while the knight can move, so no second bounce starts
				// during one.
				CheckForBounce();
			}
			specialTimer += Time.deltaTime;
			if(specialTimer > specialTimerLength)
			{
				StartSpecial();
			}
		}
		
        //  If our state is 'Attacking', then attack and move!  Attack animation takes longer than the Charging one. 
		else if (currentState == aiState.ATTACKING)  
		{
			// move toward player
			Vector3 vectorToPlayer = target.transform.position - transform.position;
			vectorToPlayer.y = 0;
            // Animation-driven DisableRotation and EnableRotation decide whether the knight keeps
            // turning during an attack.
            if(rotateToPlayer) {
				RotateTowardsPlayer(vectorToPlayer, 360f);
            }
			
			specialTimer += Time.deltaTime;
			if(specialTimer > specialTimerLength)
			{
				StartSpecial();
			}
		}

		else if(currentState == aiState.SPECIAL)
		{
			// Holding the timer at 0 means the next special comes a full 12 s after EndSpecial.
			specialTimer = 0;
		}
		// Tracking slides the knight toward the position captured in BeginTrackingPlayer at 12
		// units per second, whatever the state.
		if(trackingPlayer)
			GetComponent<CharacterController>().Move((trackingLocation - transform.position).normalized * Time.deltaTime*12);
	 }
	
 	public void FlashRed(){
		knightMesh.renderer.material.color = Color.Lerp(knightMesh.renderer.material.color, Color.red, .5f);
		knightMesh.renderer.material.SetColor("_Emission",Color.Lerp(knightMesh.renderer.material.GetColor("_Emission"), Color.red, .5f));
	}
	
	public void TakeDamage() {
		// A vulnerable hit tints the body fully red, which Update fades back, and sparks appear at
		// the hit point; a blocked hit sparks at the shield instead. Either way, the sparks are
		// removed after 3 s.
		if(!GetComponent<Health>().invincible)
		{
			knightMesh.renderer.material.color = Color.red;
			knightMesh.renderer.material.SetColor("_Emission",Color.red);
			var bangBang = Instantiate(hitParticlesPrefab, hitParticleSpawnPoint.transform.position, Quaternion.identity) as GameObject;
			Destroy(bangBang, 3f);
		}
		else
		{
			var bangBang = Instantiate(hitParticlesPrefab, sheild.transform.position, Quaternion.identity) as GameObject;
			Destroy(bangBang, 3f);
		}
	}

    public void StartSpecial() {
        currentState = aiState.SPECIAL;
		// Passes knightLevel to the animator to choose the special; EndSpecial sets it back to 0
		// and returns to CHARGING.
		GetComponent<Animator>().SetInteger("specialState", knightLevel);
    }
	
	public void EndSpecial() {
        currentState = aiState.CHARGING;
		GetComponent<Animator>().SetInteger("specialState", 0);
    }
	
	public void SpawnButtStomp() {
		var bangBang = Instantiate(buttStompPrefab, transform.position, Quaternion.identity) as GameObject;
		Destroy(bangBang, 3f);
	}

    public void InvincibleEnable() {
        GetComponent<Health>().invincible = true;
    }

    public void InvincibleDisable() {
        
        GetComponent<Health>().invincible = false;
    }

    public void AttackEnable() {
        weapon.GetComponent<BoxCollider>().enabled = true;
    }

    public void AttackDisable() {
        weapon.GetComponent<BoxCollider>().enabled = false;
    }

    public void DisableRotation() {
        rotateToPlayer = false;
    }

    public void EnableRotation() {
        rotateToPlayer = true;
    }
	
	public void FinishAttack() {
		// Returns to CHARGING and clears the animator's attacking flag that Update set.
		currentState = aiState.CHARGING;
		GetComponent<Animator>().SetBool("attacking", false);
	}
	
	public void PlayButtStompSound() {
	}
		
	public void BeginTrackingPlayer() {
		trackingPlayer = true;
		// Captures the player's position once, so the knight heads for where the player was, not
		// where they move to.
		trackingLocation = target.transform.position;
	}
	
	public void EndTrackingPlayer() {
		trackingPlayer = false;
	}
	
	public void SpawnSpookyGhost() {
		var spooky = Instantiate(spookyGhost, transform.position, transform.rotation) as GameObject;
		// Turns the ghost 180 degrees from the knight's facing; it is removed after 10 s.
		spooky.transform.Rotate(0,180, 0);
		Destroy(spooky, 10f);
	}
}
