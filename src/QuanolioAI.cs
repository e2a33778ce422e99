using UnityEngine;
using GooglePlayGames;

public class QuanolioAI : EnemyAI
{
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
	private int specialAttack = 1;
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
		if (Application.loadedLevelName == "FallsRedux") {
			specialAttack = 1;
		} else if (Application.loadedLevelName == "MountainRedux") {
			specialAttack = 2;
			special2OldHitboxSize = weaponObject.GetComponent<BoxCollider>().size;
			special2NewHitboxSize = new Vector3(special2OldHitboxSize.x, special2OldHitboxSize.y * 2f, special2OldHitboxSize.z);
			special2OldDamage = weaponObject.GetComponent<DamageBox>().damagePower;
		} else {
			specialAttack = 3;
		}
	}
	
	private void SetSpecialDelay()
	{
		int num = Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet;
		specialDelay = initialSpecialDelay - (float)(num - 1) * specialTimerDecreasePerWaveSet;
	}
	
	private float getDamageByWaveSet(float damage, float increaseBy)
	{
		int num = Mathf.FloorToInt((float)((Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet - 1) / 3));
		Debug.Log("In - damage: " + damage.ToString() + "  increaseBy: " + increaseBy.ToString() + ";  WaveSetMult: " + num.ToString());
				return damage + increaseBy * (float)num;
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
		Vector3 vector = to - transform.position;
		vector.y = 0f;
		vector = vector.normalized;
		Quaternion localRotation = transform.localRotation;
		Quaternion quaternion = Quaternion.LookRotation(vector);
		transform.localRotation = Quaternion.Slerp(localRotation, quaternion, rotSp * Time.deltaTime);
		GetComponent<CharacterController>().Move(transform.forward * sp * Time.deltaTime);
	}
	
	private void RotateTowardsPlayer()
	{
		Vector3 vector = target.transform.position - transform.position;
		vector.y = 0f;
		vector = vector.normalized;
		Quaternion localRotation =  transform.localRotation;
		Quaternion quaternion = Quaternion.LookRotation(vector);
		Quaternion localRotation2 = Quaternion.RotateTowards(localRotation, quaternion, 360f * Time.deltaTime);
		transform.localRotation = localRotation2;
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

		currentColor = Color.Lerp(currentColor, baseColor, Time.deltaTime * 10f);
		currentEmitColor = Color.Lerp(currentEmitColor, baseEmitColor, Time.deltaTime * 10f);
		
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
		if (!((Health)GetComponent(typeof(Health))).invincible) {
			FlashRed(1f);
			GameObject gameObject = Instantiate(hitParticlesPrefab, hitParticleSpawnPoint.transform.position, Quaternion.identity) as GameObject;
			Destroy(gameObject, 3f);
		}
	}
	
	public void Die()
	{
		if (SaveDataManager.saveData.session.primaryWeapon == Weapons.FlabbyBass ||
		    SaveDataManager.saveData.session.secondaryWeapon == Weapons.FlabbyBass) {
				PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, delegate(bool success) {}); 
		}

		Globals.dickBox.waveController.GetComponent<WaveController>().isKnightDead = true;
		Globals.dickBox.quanolioKnight = null;
	}
	
	public void FixBounds()
	{
		knightMesh.GetComponent<SkinnedMeshRenderer>().localBounds = new Bounds(Vector3.zero, Vector3.one * 10f);
	}
	
	public void StartAutoBlock()
	{
		if (currentState != aiState.CHARGING) {
			return;
		}
		GetComponent<Health>().invincible = true;
		GetComponent<Animator>().SetBool("autoBlock", true);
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
			PathfindingNode fartPathNode = GetFartPathNode(1);
			oldTarget = target;
			target = fartPathNode.gameObject;
			oldSpeed = GetComponent<Enemy>().GetSpeed();
			GetComponent<Enemy>().SetSpeed(special3Speed);
		}
	}
	
	private int compareDirectionDot(PathfindingNode a, PathfindingNode b)
	{
		GameObject savedTarget = target;
		target = a.gameObject;
		FindNewPath();
		target = savedTarget;
		PathfindingNode pathfindingNode = pathNodesList[0];
		savedTarget = target;
		target = b.gameObject;
		FindNewPath();
		target = savedTarget;
		PathfindingNode pathfindingNode2 = pathNodesList[0];
		Vector3 rhs = (pathfindingNode.transform.position - transform.position).normalized;
		Vector3 rhs2 = (pathfindingNode2.transform.position - transform.position).normalized;
		Vector3 forward = transform.forward;
		float num = Vector3.Dot(forward, rhs);
		float num2 = Vector3.Dot(forward, rhs2);
		int num3 = -num.CompareTo(num2);
		if (num3 == 0) {
			if (UnityEngine.Random.value > 0.5f) {
				return -1;
			}
			return 1;
		}
		else {
			return num3;
		}
	}
	
	private int compareManDist(PathfindingNode a, PathfindingNode b)
	{
		Vector3 vector = Globals.dickBox.player.transform.position - transform.position + Globals.dickBox.player.transform.position;
		float num = Mathf.Abs(a.transform.position.x - vector.x) + Mathf.Abs(a.transform.position.z - vector.z);
		float num2 = Mathf.Abs(b.transform.position.x - vector.x) + Mathf.Abs(b.transform.position.z - vector.z);
		return num.CompareTo(num2);
	}
	
	private float getRadius(float sp, float dir)
	{
		float num = (float)special3Speed / special3RotationSpeed;
		return num;
	}
	
	private PathfindingNode GetFartPathNode(int range)
	{
		float num = getRadius((float)special3Speed, special3RotationSpeed) * 2f;
		int numNodes = Globals.dickBox.pathfindingManager.numNodes;
		Vector3 vector = Globals.dickBox.player.transform.position - transform.position + Globals.dickBox.player.transform.position;
		oppositePosition = vector;
		System.Collections.Generic.List<PathfindingNode> list = new System.Collections.Generic.List<PathfindingNode>();
		for (int i = 0; i < numNodes; i++) {
			PathfindingNode pathfindingNode = Globals.dickBox.pathfindingManager.nodeMesh[i];
			float num2 = Mathf.Abs(pathfindingNode.transform.position.x - transform.position.x) + Mathf.Abs(pathfindingNode.transform.position.z - transform.position.z);
			if (num2 > num) {
				list.Add(pathfindingNode);
			}
		}
		list.Sort(new System.Comparison<PathfindingNode>(compareManDist));
		System.Collections.Generic.List<PathfindingNode> list2 = new System.Collections.Generic.List<PathfindingNode>();
		for (int i = 0; i < range; i++) {
			list2.Add(list[i]);
		}
		list2.Sort(new System.Comparison<PathfindingNode>(compareDirectionDot));
		return list2[0];
	}

	public void StartFarting()
	{
		farting = true;
		showGasEffects(true);
		TurnOffWeaponHitbox();
	}
	
	public void StopFarting()
	{
		farting = false;
		showGasEffects(false);
		target = oldTarget;
		FindNewPath();
	}

	private void activateCollisionDamage(bool b)
	{
		Transform transform = gasEffects.transform.FindChild("CollisionDamage");
		if (transform != null) {
			transform.gameObject.SetActive(b);
			DamageBox component = transform.GetComponent<DamageBox>();
			component.damagePower = getDamageByWaveSet(special3DamageCollision, special3DamageCollisionIncreasePerWaveset) / 4f;
		}
	}
	
	private void showGasEffects(bool show)
	{
		Transform transform = gasEffects.Find("gasCloudEffect");
		Transform transform2 = gasEffects.Find("fartStreamEffect");
		if (transform == null) {
			Debug.Log("Could not find Gas Cloud childed under Gas Effects!");
		}
		if (transform2 == null) {
			Debug.Log("Could not find Fart Stream childed under Gas Effects!");
		}
		transform.GetComponent<ParticleSystem>().enableEmission = show;
		transform2.GetComponent<ParticleSystem>().enableEmission = show;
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
		GetComponent<Enemy>().SetSpeed(oldSpeed);
	}
	
	public void StartDeath()
	{
		currentState = aiState.DEAD;
		GetComponent<Animator>().SetBool("dead", true);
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
		bool result = GetComponent<Animator>().GetBool("dazed");
		return result;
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
		if (currentState == aiState.SPECIAL && specialAttack == 2) {
			BoxCollider component = weaponObject.GetComponent<BoxCollider>();
			component.size = special2NewHitboxSize;
			weaponObject.GetComponent<DamageBox>().damagePower = getDamageByWaveSet(special2Damage, special2DamageIncreasePerWaveset);
		}
	}
	
	public void TurnOffWeaponHitbox()
	{
		weaponObject.GetComponent<BoxCollider>().enabled = false;
		if (currentState == aiState.SPECIAL && specialAttack == 2) {
			BoxCollider component = weaponObject.GetComponent<BoxCollider>();
			component.size = special2OldHitboxSize;
			weaponObject.GetComponent<DamageBox>().damagePower = special2OldDamage;
		}
	}
	
	public bool GetWeaponsHitbox()
	{
		return weaponObject.GetComponent<BoxCollider>().enabled;
	}
	
	public void SpawnButtStomp()
	{
		GameObject gameObject = Instantiate(buttStompPrefab, transform.position, Quaternion.identity) as GameObject;
		DamageBox component = gameObject.GetComponent<DamageBox>();
		component.damagePower = getDamageByWaveSet(special1Damage, special1DamageIncreasePerWaveset);
		Destroy(gameObject, 3f);
	}
	
	public void SpawnGasCloud()
	{
		GameObject gameObject = Instantiate(gasCloudPrefab, transform.position + Vector3.up * 3.5f + -transform.forward * 3.5f, transform.rotation) as GameObject;
		DamageBox component = gameObject.GetComponent<DamageBox>();
		component.damagePower = getDamageByWaveSet(special3DamageGasCloud, special3DamageGasCloudIncreasePerWaveset);
	}
	
	public void SpawnSpookyGhost()
	{
		GameObject gameObject = Instantiate(spookyGhostPrefab, transform.position, transform.rotation) as GameObject;
		gameObject.transform.Rotate(0f, 180f, 0f);
	}
	
	public void SpawnCoolant()
	{
		GameObject gameObject = Instantiate(coolantPrefab, transform.position, Quaternion.identity) as GameObject;
		Debug.Log("Spawned Coolant at: " + gameObject.transform.ToString());
	}
	
	private void Start()
	{
		base.Start();
		Globals.dickBox.quanolioKnight = gameObject;
		InitializeColors();
		SetHelmet();
		InitializeSpecialAttack();
		SetSpecialDelay();
	}
	
	private void Update()
	{
		base.Update();
		SetColors();
		FixBounds();

		if ( GetComponent<Health>().currentHealth <= 0)
		{
			if ( currentState != aiState.DEAD)
			{
				StartDeath();
			}
		}

		pathfindingPaused = false;

		if ( currentState == aiState.CHARGING )
		{
			pathfindingPaused = false;
			targetYRotation = Mathf.Atan2( target.transform.position.x - transform.position.x, target.transform.position.z - transform.position.z ) * 180/3.14159f;
			currentYRotation = targetYRotation;
			if ( !isPathFinding)
			{
				Vector3 motion = target.transform.position - transform.position;
				motion.y = 0;
				GetComponent<CharacterController>().Move(motion.normalized * moveTowardsPlayerSpeed * Time.deltaTime);
				transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			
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
				currentYRotation = Mathf.MoveTowardsAngle(currentYRotation, targetYRotation, Time.deltaTime * 90.0f);
				transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			else
			{
				currentYRotation = transform.eulerAngles.y;
			}
		}
		else if ( currentState == aiState.SPECIAL)
		{
			if (specialAttack != 3)
			{
					pathfindingPaused = true;
			}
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
				if (GetWeaponsHitbox() && (transform.GetComponent<Animator>()).GetBool("looping"))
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
					if (man_dist <= getRadius(special3Speed, special3RotationSpeed) * 2.0f)
					{
						special3RedirectTimer = 0;
					}

					special3RedirectTimer -= Time.deltaTime;
					if (special3RedirectTimer <= 0)
					{
						special3RedirectTimer = special3RedirectDelay;
						PathfindingNode fartpathpathnode = GetFartPathNode(special3NodeChoices);
						target = fartpathpathnode.gameObject;
						FindNewPath();
					}
					special3FartTimer -= Time.deltaTime;
					if (special3FartTimer <= 0)
					{
						special3FartTimer = special3FartDelay;
						SpawnGasCloud();
					}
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
		Gizmos.DrawLine(transform.position, target.transform.position);
		Gizmos.color = Color.magenta;
		Gizmos.DrawLine(transform.position, oppositePosition);
		Color forward = Color.green;
		Gizmos.color = forward;
		Gizmos.DrawLine(transform.position, DebugVector());
	}
}
