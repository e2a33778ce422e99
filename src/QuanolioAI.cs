/*
 * Runs a boss enemy on top of EnemyAI's pathfinding as a four-state machine (charging, attacking,
 * special, dead) that Update advances once per frame. The loaded level name fixes which of three
 * special attacks it uses and which helmet it shows. The many small public methods set flags,
 * timers and Animator parameters, and Update reads them to steer, rotate and count down. Special
 * delays and damage values scale with the wave controller's current wave set. The inherited target
 * field is shared state. Special 3 and the node comparison both swap it temporarily.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;

public class QuanolioAI : EnemyAI
{
	/// <summary>
	/// The numeric values are not read anywhere here. currentState starts at CHARGING because that
	/// member is 0, the default for an unset enum field.
	/// </summary>
	private enum aiState
	{
		CHARGING = 0,
		ATTACKING = 1,
		SPECIAL = 2,
		DEAD = 3
	}
	
	private aiState currentState;
	public GameObject knightMesh;
	public GameObject helmets;
	public GameObject weaponObject;
	public GameObject hitParticleSpawnPoint;
	public GameObject buttStompPrefab;
	public GameObject gasCloudPrefab;
	public GameObject hitParticlesPrefab;
	public GameObject spookyGhostPrefab;
	public GameObject coolantPrefab;
	public Transform gasEffects;
	private float attackDistance = 6f;
	/// <summary>
	/// Chosen once from the level name in InitializeSpecialAttack. It stays fixed for the whole
	/// fight and selects the speed, timers and hitbox rules used in Update.
	/// </summary>
	private int specialAttack = 1;
	/// <summary>
	/// Counted down only while charging. When it reaches zero or below, the next charging frame
	/// starts the special.
	/// </summary>
	public float specialTimer = 15f;
	private float specialDelay = 15f;
	private float initialSpecialDelay = 15f;
	private float specialTimerDecreasePerWaveSet = 2f;
	private float special1Damage = 1f;
	private float special1DamageIncreasePerWaveset = 0.5f;
	private float special1Speed = 5f;
	private float special1DazedDelay = 1f;
	private float special1DazedTimer = 1f;
	private float special2DamageIncreasePerWaveset = 0.14f;
	private float special2Damage = 0.07f;
	private float special2AttackDelay = 3f;
	public float special2AttackTimer = 3f;
	private float special2DazedDelay = 3f;
	private float special2DazedTimer = 3f;
	private float special2Speed = 12f;
	private float targetYRotation;
	private float currentYRotation;
	private float special2OldDamage;
	private Vector3 storedPlayerDirection;
	private bool moveTowardsStoredDirection;
	private Vector3 special2OldHitboxSize;
	private Vector3 special2NewHitboxSize;
	private float special3DamageCollisionIncreasePerWaveset = 0.5f;
	private float special3DamageGasCloudIncreasePerWaveset = 0.5f;
	private float special3DamageGasCloud = 1.4f;
	private float special3DamageCollision = 1f;
	private float special3AttackDelay = 2f;
	public float special3AttackTimer = 2f;
	private float special3FartDelay = 0.25f;
	private float special3FartTimer = 0.25f;
	/// <summary>
	/// Has no initializer and is not assigned in this class, so it is 0. The special-3 dazed state
	/// therefore ends on the first frame it is checked.
	/// </summary>
	private float special3DazedDelay;
	private float special3DazedTimer;
	private float special3RedirectTimer = 0.5f;
	private float special3RedirectDelay = 0.5f;
	private int special3NodeChoices = 3;
	[HideInInspector]
	public float special3RotationSpeed = 1.75f;
	[HideInInspector]
	public int special3Speed = 12;
	[HideInInspector]
	public bool farting;
	private GameObject oldTarget;
	private int oldSpeed;
	/// <summary>
	/// Last point computed by GetFartPathNode, kept only so OnDrawGizmos can draw it.
	/// </summary>
	private Vector3 oppositePosition;
	private Color baseColor;
	private Color baseEmitColor;
	private Color currentColor;
	private Color currentEmitColor;
	private float lowHealthFlashTimer;
	private bool rotateTowardsPlayer;
	private float moveTowardsPlayerSpeed = 5f;
	private bool moveTowardsPlayer;
	
	private void InitializeSpecialAttack()
	{
		// Special 2 snapshots the weapon's original collider size and damage here.
		// TurnOffWeaponHitbox restores them later, so this must run before any hitbox toggling.
		if (Application.loadedLevelName == "FallsRedux") {
			specialAttack = 1;
		} else if (Application.loadedLevelName == "MountainRedux") {
			specialAttack = 2;
			special2OldHitboxSize = weaponObject.GetComponent<BoxCollider>().size;
			// Only the y extent is doubled. For example, a size of (1, 2, 1) becomes (1, 4, 1).
			special2NewHitboxSize = new Vector3(special2OldHitboxSize.x, special2OldHitboxSize.y * 2f, special2OldHitboxSize.z);
			special2OldDamage = weaponObject.GetComponent<DamageBox>().damagePower;
		} else {
			specialAttack = 3;
		}
	}
	
	private void SetSpecialDelay()
	{
		int waveSet = Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet;
		// The delay drops 2 seconds per wave set. Wave set 3 gives 15 - 2*2 = 11. There is no
		// lower clamp, so wave set 9 gives -1, and the special then starts on the next charging
		// frame.
		specialDelay = initialSpecialDelay - (waveSet - 1) * specialTimerDecreasePerWaveSet;
	}
	
	private float getDamageByWaveSet(float damage, float increaseBy)
	{
		// Uses integer division before the floor, so the bonus steps up once every three wave
		// sets. Wave sets 1 to 3 give 0, and 4 to 6 give 1.
		int waveSetMultiplier = Mathf.FloorToInt((Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet - 1) / 3);
		Debug.Log("In - damage: " + damage.ToString() + "  increaseBy: " + increaseBy.ToString() + ";  WaveSetMult: " + waveSetMultiplier.ToString());
		// For example, special 1 at wave set 5 gives 1 + 0.5*1 = 1.5, and special 2 gives 0.07 +
		// 0.14*1 = 0.21.
		return damage + increaseBy * waveSetMultiplier;
	}
	
	private float getSpecialSpeed()
	{
		if (specialAttack == 1) {
			return special1Speed;
		}
		if (specialAttack == 2) {
			return special2Speed;
		}
		return special3Speed;
	}
	
	public void FartMovement(Vector3 to, float sp, float rotSp)
	{
		Vector3 direction = to - transform.position;
		direction.y = 0f;
		direction = direction.normalized;
		// Slerps only a fraction (rotSp * deltaTime) toward the goal each frame and then moves
		// along the current forward. The body curves toward the point instead of snapping to it.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.LookRotation(direction), rotSp * Time.deltaTime);
		GetComponent<CharacterController>().Move(transform.forward * sp * Time.deltaTime);
	}
	
	private void RotateTowardsPlayer()
	{
		Vector3 direction = target.transform.position - transform.position;
		direction.y = 0f;
		direction = direction.normalized;
		// Turns at most 360 degrees per second, so it reaches any facing within one second.
		transform.localRotation = Quaternion.RotateTowards(transform.localRotation, Quaternion.LookRotation(direction), 360f * Time.deltaTime);
	}
	
	private void MoveTowardsPlayer()
	{
		Vector3 motion = target.transform.position - transform.position;
		motion.y = 0f;
		GetComponent<CharacterController>().Move(motion.normalized * moveTowardsPlayerSpeed * Time.deltaTime);
	}
	
	private void MoveTowardsPlayer(float sp)
	{
		Vector3 motion = target.transform.position - transform.position;
		motion.y = 0f;
		GetComponent<CharacterController>().Move(motion.normalized * sp * Time.deltaTime);
	}
	
	private void MoveTowardsStoredDirection(float sp)
	{
		Vector3 motion = storedPlayerDirection;
		motion.y = 0f;
		GetComponent<CharacterController>().Move(motion.normalized * sp * Time.deltaTime);
	}
	
	private void MoveTowardsStoredDirection()
	{
		Vector3 motion = storedPlayerDirection;
		motion.y = 0f;
		GetComponent<CharacterController>().Move(motion.normalized * moveTowardsPlayerSpeed * Time.deltaTime);
	}
	
	private void SetHelmet()
	{
		if (Application.loadedLevelName == "FallsRedux") {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(true);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else if (Application.loadedLevelName == "MountainRedux") {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(true);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else {
			helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(true);
		}
	}
	
	private void InitializeColors()
	{
		// Captures the material's starting colours as the rest state that SetColors fades back to
		// after every flash.
		baseColor = knightMesh.renderer.material.color;
		baseEmitColor = knightMesh.renderer.material.GetColor("_Emission");
		currentColor = baseColor;
		currentEmitColor = baseEmitColor;
	}
	
	private void SetColors()
	{
		knightMesh.renderer.material.color = currentColor;
		knightMesh.renderer.material.SetColor("_Emission", currentEmitColor);

		foreach (Transform helmetTransform in helmets.transform) {
			helmetTransform.renderer.material.color = currentColor;
			helmetTransform.renderer.material.SetColor("_Emission", currentEmitColor);
		}

		// Pulls the colours a factor of deltaTime*10 back toward base each frame. At 60 fps that
		// is about 17% per frame, so a full red flash has mostly faded within about a quarter
		// second.
		currentColor = Color.Lerp(currentColor, baseColor, Time.deltaTime * 10f);
		currentEmitColor = Color.Lerp(currentEmitColor, baseEmitColor, Time.deltaTime * 10f);
		
		// Only between 0 and 25 health does it pulse halfway to red every 0.5 seconds. At zero or
		// below, the pulsing stops.
		if (GetComponent<Health>().currentHealth < 25f && GetComponent<Health>().currentHealth > 0f) {
			lowHealthFlashTimer += Time.deltaTime;
			if (lowHealthFlashTimer >= 0.5f) {
				FlashRed(0.5f);
				lowHealthFlashTimer = 0f;
			}
		}
	}
	
	private void FlashRed(float redAmount)
	{
		currentColor = Color.Lerp(currentColor, Color.red, redAmount);
		currentEmitColor = Color.Lerp(currentEmitColor, Color.red, redAmount);
	}
	
	public void TakeDamage()
	{
		if (!GetComponent<Health>().invincible) {
			// Only visible damage feedback happens here. The health change itself is not made in
			// this method.
			FlashRed(1f);
			GameObject hitParticles = Instantiate(hitParticlesPrefab, hitParticleSpawnPoint.transform.position, Quaternion.identity) as GameObject;
			Destroy(hitParticles, 3f);
		}
	}
	
	public void Die()
	{
		if (SaveDataManager.saveData.session.primaryWeapon == Weapons.FlabbyBass ||
		    SaveDataManager.saveData.session.secondaryWeapon == Weapons.FlabbyBass) {
				PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, delegate(bool success) {}); 
		}

		// Clears the global reference that Start registered, and marks the knight dead for the
		// wave controller.
		Globals.dickBox.waveController.GetComponent<WaveController>().isKnightDead = true;
		Globals.dickBox.quanolioKnight = null;
	}
	
	public void FixBounds()
	{
		// Re-applied every frame from Update, so it replaces any bounds the renderer computes. The
		// box is a 10-unit cube centred on the mesh origin.
		knightMesh.GetComponent<SkinnedMeshRenderer>().localBounds = new Bounds(Vector3.zero, Vector3.one * 10f);
	}
	
	public void StartAutoBlock()
	{
		// Blocking is only possible while charging. Calls in other states are ignored.
		if (currentState != aiState.CHARGING) {
			return;
		}
		GetComponent<Health>().invincible = true;
		GetComponent<Animator>().SetBool("autoBlock", true);
		// Cancelling first means a repeated block restarts the 1.5 second window instead of
		// stacking timers. AutoBlockOff clears only the animator flag. Invincibility stays set
		// until InvincibleOff runs.
		CancelInvoke("AutoBlockOff");
		Invoke("AutoBlockOff", 1.5f);
	}
	
	public void StartAttack()
	{
		currentState = aiState.ATTACKING;
		GetComponent<Animator>().SetBool("attacking", true);
	}
	
	public void StartSpecial(int specialNum)
	{
		currentState = aiState.SPECIAL;
		// Recomputes the delay from the current wave set, so the countdown for the next special
		// already reflects a wave set change.
		SetSpecialDelay();
		specialTimer = specialDelay;
		GetComponent<Animator>().SetInteger("specialState", specialNum);
		if (specialNum == 1) {
			special1DazedTimer = special1DazedDelay;
		}
		if (specialNum == 2) {
			special2AttackTimer = special2AttackDelay;
			special2DazedTimer = special2DazedDelay;
		}
		if (specialNum == 3) {
			special3AttackTimer = special3AttackDelay;
			special3DazedTimer = special3DazedDelay;
			GetComponent<Animator>().SetBool("looping", true);
			// With a range of 1, only the single far node closest to the point opposite the player
			// is a candidate, so the direction sort has nothing to reorder.
			PathfindingNode fartPathNode = GetFartPathNode(1);
			// The original target and speed are saved here. StopFarting restores the target, and
			// StopSpecial3Attack restores the speed.
			oldTarget = target;
			target = fartPathNode.gameObject;
			oldSpeed = GetComponent<Enemy>().GetSpeed();
			GetComponent<Enemy>().SetSpeed(special3Speed);
		}
	}
	
	private int compareDirectionDot(PathfindingNode a, PathfindingNode b)
	{
		// Borrows target and FindNewPath to learn the first path step toward each node, and puts
		// target back after each call. As a side effect, pathNodesList is left holding the path to
		// b.
		GameObject savedTarget = target;
		target = a.gameObject;
		FindNewPath();
		target = savedTarget;
		PathfindingNode firstNodeToA = pathNodesList[0];
		target = b.gameObject;
		FindNewPath();
		target = savedTarget;
		PathfindingNode firstNodeToB = pathNodesList[0];
		Vector3 directionA = (firstNodeToA.transform.position - transform.position).normalized;
		Vector3 directionB = (firstNodeToB.transform.position - transform.position).normalized;
		Vector3 forward = transform.forward;
		float dotA = Vector3.Dot(forward, directionA);
		float dotB = Vector3.Dot(forward, directionB);
		// Negating the comparison sorts in descending order of dot product, so the node whose
		// first step lies most directly ahead comes first. Exact ties are broken by a coin flip.
		int order = -dotA.CompareTo(dotB);
		if (order == 0) {
			if (UnityEngine.Random.value > 0.5f) {
				return -1;
			}
			return 1;
		}
		else {
			return order;
		}
	}
	
	private int compareManDist(PathfindingNode a, PathfindingNode b)
	{
		// 2*player - self reflects the knight through the player. For example, knight (0,0,0) and
		// player (5,0,0) give (10,0,0). Only x and z are compared.
		Vector3 opposite = Globals.dickBox.player.transform.position - transform.position + Globals.dickBox.player.transform.position;
		float distanceA = Mathf.Abs(a.transform.position.x - opposite.x) + Mathf.Abs(a.transform.position.z - opposite.z);
		float distanceB = Mathf.Abs(b.transform.position.x - opposite.x) + Mathf.Abs(b.transform.position.z - opposite.z);
		return distanceA.CompareTo(distanceB);
	}
	
	private float getRadius(float sp, float dir)
	{
		// With the defaults this is 12 / 1.75, about 6.86. GetFartPathNode and Update both use
		// twice this, about 13.71, as a Manhattan-distance threshold.
		return special3Speed / special3RotationSpeed;
	}
	
	private PathfindingNode GetFartPathNode(int range)
	{
		float minDistance = getRadius(special3Speed, special3RotationSpeed) * 2f;
		int numNodes = Globals.dickBox.pathfindingManager.numNodes;
		oppositePosition = Globals.dickBox.player.transform.position - transform.position + Globals.dickBox.player.transform.position;
		List<PathfindingNode> farNodes = new List<PathfindingNode>();
		// Keeps only nodes whose x/z Manhattan distance from the knight exceeds the threshold.
		// farNodes must end up with at least range entries, or the indexing below throws.
		for (int i = 0; i < numNodes; i++) {
			PathfindingNode pathfindingNode = Globals.dickBox.pathfindingManager.nodeMesh[i];
			float distance = Mathf.Abs(pathfindingNode.transform.position.x - transform.position.x) + Mathf.Abs(pathfindingNode.transform.position.z - transform.position.z);
			if (distance > minDistance) {
				farNodes.Add(pathfindingNode);
			}
		}
		// First narrows by closeness to the point behind the player, then orders the best range
		// candidates by how little the knight must turn to head for them.
		farNodes.Sort(compareManDist);
		List<PathfindingNode> choices = new List<PathfindingNode>();
		for (int i = 0; i < range; i++) {
			choices.Add(farNodes[i]);
		}
		choices.Sort(compareDirectionDot);
		return choices[0];
	}

	public void StartFarting()
	{
		farting = true;
		showGasEffects(true);
		// The weapon hitbox is switched off for the whole gas run. Damage then comes from the
		// spawned gas clouds.
		TurnOffWeaponHitbox();
	}
	
	public void StopFarting()
	{
		farting = false;
		showGasEffects(false);
		target = oldTarget;
		// Recomputes the path right away, because the target just changed back from a fart node to
		// the original target.
		FindNewPath();
	}

	private void activateCollisionDamage(bool b)
	{
		Transform collisionDamage = gasEffects.transform.FindChild("CollisionDamage");
		if (collisionDamage != null) {
			collisionDamage.gameObject.SetActive(b);
			// Uses a quarter of the wave-scaled collision damage. At wave sets 1 to 3 that is 1 /
			// 4 = 0.25.
			collisionDamage.GetComponent<DamageBox>().damagePower = getDamageByWaveSet(special3DamageCollision, special3DamageCollisionIncreasePerWaveset) / 4f;
		}
	}
	
	private void showGasEffects(bool show)
	{
		Transform gasCloud = gasEffects.Find("gasCloudEffect");
		Transform fartStream = gasEffects.Find("fartStreamEffect");
		if (gasCloud == null) {
			Debug.Log("Could not find Gas Cloud childed under Gas Effects!");
		}
		if (fartStream == null) {
			Debug.Log("Could not find Fart Stream childed under Gas Effects!");
		}
		// Only emission is toggled, so particles already emitted finish their lifetime after the
		// effect is turned off.
		gasCloud.GetComponent<ParticleSystem>().enableEmission = show;
		fartStream.GetComponent<ParticleSystem>().enableEmission = show;
	}
	
	public void StopSpecial2Attack()
	{
		GetComponent<Animator>().SetBool("looping", false);
	}
	
	public void StartSpecial2Timer()
	{
		GetComponent<Animator>().SetBool("looping", true);
	}
	
	public void StopSpecial3Attack()
	{
		GetComponent<Animator>().SetBool("looping", false);
		// Restores the speed saved in StartSpecial. The target is restored separately in
		// StopFarting.
		GetComponent<Enemy>().SetSpeed(oldSpeed);
	}
	
	public void StartDeath()
	{
		currentState = aiState.DEAD;
		GetComponent<Animator>().SetBool("dead", true);
		// Disabling the controller stops all CharacterController.Move calls from moving the body
		// after death.
		GetComponent<CharacterController>().enabled = false;
	}
	
	public void StartDazed()
	{
		GetComponent<Animator>().SetBool("dazed", true);
	}
	
	public void StopDazed()
	{
		GetComponent<Animator>().SetBool("dazed", false);
	}
	
	public bool GetDazed()
	{
		return GetComponent<Animator>().GetBool("dazed");
	}
	
	public void AutoBlockOff()
	{
		GetComponent<Animator>().SetBool("autoBlock", false);
	}
	
	public void AttackOff()
	{
		GetComponent<Animator>().SetBool("attacking", false);
	}
	
	public void SpecialOff()
	{
		GetComponent<Animator>().SetInteger("specialState", 0);
	}
	
	public void StorePlayerDirection()
	{
		// Captures the offset only once. MoveTowardsStoredDirection keeps using this heading even
		// if the target moves afterwards.
		storedPlayerDirection = target.transform.position - transform.position;
	}
	
	public void EnableMoveTowardsStoredDirection()
	{
		moveTowardsStoredDirection = true;
	}
	
	public void DisableMoveTowardsStoredDirection()
	{
		moveTowardsStoredDirection = false;
	}
	
	public void EnableRotateTowardsPlayer()
	{
		rotateTowardsPlayer = true;
	}
	
	public void DisableRotateTowardsPlayer()
	{
		rotateTowardsPlayer = false;
	}
	
	public void EnableMoveTowardsPlayer()
	{
		moveTowardsPlayer = true;
	}
	
	public void DisableMoveTowardsPlayer()
	{
		moveTowardsPlayer = false;
	}
	
	public void SetStateCharging()
	{
		currentState = aiState.CHARGING;
	}
	
	public void SetStateAttacking()
	{
		currentState = aiState.ATTACKING;
	}
	
	public void SetStateSpecial()
	{
		currentState = aiState.SPECIAL;
	}
	
	public void SetStateDead()
	{
		currentState = aiState.DEAD;
	}
	
	public void DeathAnimationPlaying()
	{
		GetComponent<Animator>().SetBool("playingDeathAnimation", true);
	}
	
	public void InvincibleOn()
	{
		GetComponent<Health>().invincible = true;
	}
	
	public void InvincibleOff()
	{
		GetComponent<Health>().invincible = false;
	}
	
	public void TurnOnWeaponHitbox()
	{
		weaponObject.GetComponent<BoxCollider>().enabled = true;
		// The special-2 enlargement applies only while the state is SPECIAL. TurnOffWeaponHitbox
		// restores the size and damage only if the state is still SPECIAL when it runs.
		if (currentState == aiState.SPECIAL && specialAttack == 2) {
			weaponObject.GetComponent<BoxCollider>().size = special2NewHitboxSize;
			weaponObject.GetComponent<DamageBox>().damagePower = getDamageByWaveSet(special2Damage, special2DamageIncreasePerWaveset);
		}
	}
	
	public void TurnOffWeaponHitbox()
	{
		weaponObject.GetComponent<BoxCollider>().enabled = false;
		if (currentState == aiState.SPECIAL && specialAttack == 2) {
			weaponObject.GetComponent<BoxCollider>().size = special2OldHitboxSize;
			weaponObject.GetComponent<DamageBox>().damagePower = special2OldDamage;
		}
	}
	
	public bool GetWeaponsHitbox()
	{
		return weaponObject.GetComponent<BoxCollider>().enabled;
	}
	
	public void SpawnButtStomp()
	{
		GameObject buttStomp = Instantiate(buttStompPrefab, transform.position, Quaternion.identity) as GameObject;
		// The stomp's damage is fixed at spawn from the current wave set, and the object is
		// removed after 3 seconds.
		buttStomp.GetComponent<DamageBox>().damagePower = getDamageByWaveSet(special1Damage, special1DamageIncreasePerWaveset);
		Destroy(buttStomp, 3f);
	}
	
	public void SpawnGasCloud()
	{
		// Spawned 3.5 units up and 3.5 units behind the knight. It is not destroyed from here.
		GameObject gasCloud = Instantiate(gasCloudPrefab, transform.position + Vector3.up * 3.5f + -transform.forward * 3.5f, transform.rotation) as GameObject;
		gasCloud.GetComponent<DamageBox>().damagePower = getDamageByWaveSet(special3DamageGasCloud, special3DamageGasCloudIncreasePerWaveset);
	}
	
	public void SpawnSpookyGhost()
	{
		GameObject spookyGhost = Instantiate(spookyGhostPrefab, transform.position, transform.rotation) as GameObject;
		// Flipped 180 degrees about y, so it faces opposite to the knight.
		spookyGhost.transform.Rotate(0f, 180f, 0f);
	}
	
	public void SpawnCoolant()
	{
		GameObject coolant = Instantiate(coolantPrefab, transform.position, Quaternion.identity) as GameObject;
		Debug.Log("Spawned Coolant at: " + coolant.transform.ToString());
	}
	
	private void Start()
	{
		base.Start();
		// Registers this object globally. Die clears the reference again.
		Globals.dickBox.quanolioKnight = gameObject;
		InitializeColors();
		SetHelmet();
		InitializeSpecialAttack();
		// Only the delay is computed here. specialTimer keeps its initial value until the first
		// StartSpecial resets it from this delay.
		SetSpecialDelay();
	}
	
	private void Update()
	{
		base.Update();
		SetColors();
		FixBounds();

		// The death check runs before the state dispatch, so the DEAD branch applies in the same
		// frame health reaches zero.
		if ( GetComponent<Health>().currentHealth <= 0)
		{
			if ( currentState != aiState.DEAD)
			{
				StartDeath();
			}
		}

		// Reset every frame. Each state branch then decides whether pathfinding is paused.
		pathfindingPaused = false;

		if ( currentState == aiState.CHARGING )
		{
			pathfindingPaused = false;
			// Atan2(dx, dz) in degrees gives a yaw where +z is 0. A target at dx=1, dz=0 gives 90.
			targetYRotation = Mathf.Atan2( target.transform.position.x - transform.position.x, target.transform.position.z - transform.position.z ) * 180/3.14159f;
			currentYRotation = targetYRotation;
			// When EnemyAI is not following a path, the knight walks straight at the target and
			// snaps its facing each frame.
			if ( !isPathFinding)
			{
				Vector3 motion = target.transform.position - transform.position;
				motion.y = 0;
				GetComponent<CharacterController>().Move(motion.normalized * moveTowardsPlayerSpeed * Time.deltaTime);
				transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			
			// An expired timer takes priority over a normal attack. The special starts even when
			// the target is within attackDistance.
			if ( specialTimer <= 0)
			{
				StartSpecial(specialAttack);
			}
			else
			{
				specialTimer -= Time.deltaTime;
				if (Vector3.Distance(target.transform.position, transform.position) < attackDistance)
				{
					StartAttack();
				}
			}
		}
		else if ( currentState == aiState.ATTACKING )
		{
			pathfindingPaused = true;
			if ( rotateTowardsPlayer )
			{
				targetYRotation = Mathf.Atan2( target.transform.position.x - transform.position.x, target.transform.position.z - transform.position.z ) * 180/3.14159f;
				// Turns toward the target at most 90 degrees per second while the animation allows
				// it.
				currentYRotation = Mathf.MoveTowardsAngle(currentYRotation, targetYRotation, Time.deltaTime * 90.0f);
				transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			else
			{
				// Keeps currentYRotation in sync with the real facing, so the next turn starts
				// from where the body actually points.
				currentYRotation = transform.eulerAngles.y;
			}
		}
		else if ( currentState == aiState.SPECIAL)
		{
			if (specialAttack != 3)
			{
					pathfindingPaused = true;
			}
			// Special 1 uses 5, and specials 2 and 3 use 12. The same speed drives both
			// player-following and stored-direction movement.
			float sp = getSpecialSpeed();
			if ( rotateTowardsPlayer )
			{
				RotateTowardsPlayer();
			}

			if ( moveTowardsPlayer )
			{
				MoveTowardsPlayer(sp);
			}

			if ( moveTowardsStoredDirection )
			{
				MoveTowardsStoredDirection(sp);
			}

			if (specialAttack == 1)
			{
				if (GetDazed())
				{
					special1DazedTimer -= Time.deltaTime;
					if (special1DazedTimer <= 0)
					{
						StopDazed();
					}
				}
			}

			if (specialAttack == 2)
			{
				Debug.Log("In special 2...");
				// The attack window only counts down while the weapon hitbox is on and looping is
				// set. Time outside that window does not use up the 3 seconds.
				if (GetWeaponsHitbox() && GetComponent<Animator>().GetBool("looping"))
				{
					Debug.Log("Special2 attacking now...");
					special2AttackTimer -= Time.deltaTime;
					if (special2AttackTimer <= 0)
					{
						StopSpecial2Attack();
					}
				}

				if (GetDazed())
				{
					special2DazedTimer -= Time.deltaTime;
					if (special2DazedTimer <= 0)
					{
						StopDazed();
					}
				}
			}

			if (specialAttack == 3)
			{
				if (farting)
				{
					// With a clear line to the fart node, the knight steers directly and pauses
					// pathfinding. Otherwise pathfinding takes over until the line clears.
					if (ClearPathBetween(transform.position, target.transform.position))
					{
						FartMovement(target.transform.position, special3Speed, special3RotationSpeed);
						pathfindingPaused = true;
					}
					else
					{
						pathfindingPaused = false;
					}
					float man_dist = Mathf.Abs(transform.position.x - target.transform.position.x) +  Mathf.Abs(transform.position.z - target.transform.position.z);
					// Once the knight comes within about 13.71 Manhattan units of the node, it
					// redirects on this frame instead of waiting out the 0.5 second timer.
					if (man_dist <= getRadius(special3Speed, special3RotationSpeed) * 2.0f)
					{
						special3RedirectTimer = 0;
					}

					special3RedirectTimer -= Time.deltaTime;
					if (special3RedirectTimer <= 0)
					{
						special3RedirectTimer = special3RedirectDelay;
						// Picks from the 3 best far nodes by turn angle. FindNewPath is needed
						// because the target changed.
						PathfindingNode fartPathNode = GetFartPathNode(special3NodeChoices);
						target = fartPathNode.gameObject;
						FindNewPath();
					}
					// Drops a gas cloud every 0.25 seconds, about 8 over the 2 second run.
					special3FartTimer -= Time.deltaTime;
					if (special3FartTimer <= 0)
					{
						special3FartTimer = special3FartDelay;
						SpawnGasCloud();
					}
					// When this runs out, looping and speed are reset. Farting itself only ends
					// when StopFarting is called.
					special3AttackTimer -= Time.deltaTime;
					if (special3AttackTimer <= 0)
					{
						StopSpecial3Attack();
					}
				}
				else {
					pathfindingPaused = true;
				}

				if (GetDazed())
				{
					special3DazedTimer -= Time.deltaTime;
					if (special3DazedTimer <= 0)
					{
						StopDazed();
					}
				}
			}
		}
		else if ( currentState == aiState.DEAD)
		{
			pathfindingPaused = true;
		}
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		// Yellow marks the current target, and magenta marks the mirrored point from the last node
		// search. Green marks the vector returned by DebugVector.
		Gizmos.DrawLine(transform.position, target.transform.position);
		Gizmos.color = Color.magenta;
		Gizmos.DrawLine(transform.position, oppositePosition);
		Gizmos.color = Color.green;
		Gizmos.DrawLine(transform.position, DebugVector());
	}
}
