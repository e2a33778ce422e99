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
	
	private QuanolioAI.aiState currentState;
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
			this.specialAttack = 1;
		} else if (Application.loadedLevelName == "MountainRedux") {
			this.specialAttack = 2;
			this.special2OldHitboxSize = this.weaponObject.GetComponent<BoxCollider>().size;
			this.special2NewHitboxSize = new Vector3(this.special2OldHitboxSize.x, this.special2OldHitboxSize.y * 2f, this.special2OldHitboxSize.z);
			this.special2OldDamage = this.weaponObject.GetComponent<DamageBox>().damagePower;
		} else {
			this.specialAttack = 3;
		}
	}
	
	private void SetSpecialDelay()
	{
		int num = Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet;
		this.specialDelay = this.initialSpecialDelay - (float)(num - 1) * this.specialTimerDecreasePerWaveSet;
	}
	
	private float getDamageByWaveSet(float damage, float increaseBy)
	{
		int num = Mathf.FloorToInt((float)((Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet - 1) / 3));
		Debug.Log("In - damage: " + damage.ToString() + "  increaseBy: " + increaseBy.ToString() + ";  WaveSetMult: " + num.ToString());
				return damage + increaseBy * (float)num;
	}
	
	private float getSpecialSpeed()
	{
		if (this.specialAttack == 1) {
			return this.special1Speed;
		}
		if (this.specialAttack == 2) {
			return this.special2Speed;
		}
		return this.special3Speed;
	}
	
	public void FartMovement(Vector3 to, float sp, float rotSp)
	{
		Vector3 vector = to - base.transform.position;
		vector.y = 0f;
		vector = vector.normalized;
		Quaternion localRotation = base.transform.localRotation;
		Quaternion quaternion = Quaternion.LookRotation(vector);
		base.transform.localRotation = Quaternion.Slerp(localRotation, quaternion, rotSp * Time.deltaTime);
		base.GetComponent<CharacterController>().Move(base.transform.forward * sp * Time.deltaTime);
	}
	
	private void RotateTowardsPlayer()
	{
		Vector3 vector = this.target.transform.position - base.transform.position;
		vector.y = 0f;
		vector = vector.normalized;
		Quaternion localRotation =  base.transform.localRotation;
		Quaternion quaternion = Quaternion.LookRotation(vector);
		Quaternion localRotation2 = Quaternion.RotateTowards(localRotation, quaternion, 360f * Time.deltaTime);
		base.transform.localRotation = localRotation2;
	}
	
	private void MoveTowardsPlayer()
	{
		Vector3 motion = this.target.transform.position - base.transform.position;
		motion.y = 0f;
		base.GetComponent<CharacterController>().Move(motion.normalized * this.moveTowardsPlayerSpeed * Time.deltaTime);
	}
	
	private void MoveTowardsPlayer(float sp)
	{
		Vector3 motion = this.target.transform.position - base.transform.position;
		motion.y = 0f;
		base.GetComponent<CharacterController>().Move(motion.normalized * sp * Time.deltaTime);
	}
	
	private void MoveTowardsStoredDirection(float sp)
	{
		Vector3 motion = this.storedPlayerDirection;
		motion.y = 0f;
		base.GetComponent<CharacterController>().Move(motion.normalized * sp * Time.deltaTime);
	}
	
	private void MoveTowardsStoredDirection()
	{
		Vector3 motion = this.storedPlayerDirection;
		motion.y = 0f;
		base.GetComponent<CharacterController>().Move(motion.normalized * this.moveTowardsPlayerSpeed * Time.deltaTime);
	}
	
	private void SetHelmet()
	{
		if (Application.loadedLevelName == "FallsRedux") {
			this.helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(true);
			this.helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			this.helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else if (Application.loadedLevelName == "MountainRedux") {
			this.helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			this.helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(true);
			this.helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(false);
		} else {
			this.helmets.transform.FindChild("Knight_Stage3").gameObject.SetActive(false);
			this.helmets.transform.FindChild("Knight_Stage2").gameObject.SetActive(false);
			this.helmets.transform.FindChild("Knight_Stage1").gameObject.SetActive(true);
		}
	}
	
	private void InitializeColors()
	{
		this.baseColor = this.knightMesh.renderer.material.color;
		this.baseEmitColor = this.knightMesh.renderer.material.GetColor("_Emission");
		this.currentColor = this.baseColor;
		this.currentEmitColor = this.baseEmitColor;
	}
	
	private void SetColors()
	{
		this.knightMesh.renderer.material.color = this.currentColor;
		this.knightMesh.renderer.material.SetColor("_Emission", this.currentEmitColor);

		foreach (Transform helmetTransform in this.helmets.transform) {
			helmetTransform.renderer.material.color = this.currentColor;
			helmetTransform.renderer.material.SetColor("_Emission", this.currentEmitColor);
		}

		this.currentColor = Color.Lerp(this.currentColor, this.baseColor, Time.deltaTime * 10f);
		this.currentEmitColor = Color.Lerp(this.currentEmitColor, this.baseEmitColor, Time.deltaTime * 10f);
		
		if (base.GetComponent<Health>().currentHealth < 25f && base.GetComponent<Health>().currentHealth > 0f) {
			this.lowHealthFlashTimer += Time.deltaTime;
			if (this.lowHealthFlashTimer >= 0.5f) {
				this.FlashRed(0.5f);
				this.lowHealthFlashTimer = 0f;
			}
		}
	}
	
	private void FlashRed(float redAmount)
	{
		this.currentColor = Color.Lerp(this.currentColor, Color.red, redAmount);
		this.currentEmitColor = Color.Lerp(this.currentEmitColor, Color.red, redAmount);
	}
	
	public void TakeDamage()
	{
		if (!((Health)base.GetComponent(typeof(Health))).invincible) {
			this.FlashRed(1f);
			GameObject gameObject = UnityEngine.Object.Instantiate(this.hitParticlesPrefab, this.hitParticleSpawnPoint.transform.position, Quaternion.identity) as GameObject;
			UnityEngine.Object.Destroy(gameObject, 3f);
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
		this.knightMesh.GetComponent<SkinnedMeshRenderer>().localBounds = new Bounds(Vector3.zero, Vector3.one * 10f);
	}
	
	public void StartAutoBlock()
	{
		if (this.currentState != QuanolioAI.aiState.CHARGING) {
			return;
		}
		base.GetComponent<Health>().invincible = true;
		base.GetComponent<Animator>().SetBool("autoBlock", true);
		base.CancelInvoke("AutoBlockOff");
		base.Invoke("AutoBlockOff", 1.5f);
	}
	
	public void StartAttack()
	{
		this.currentState = QuanolioAI.aiState.ATTACKING;
		base.GetComponent<Animator>().SetBool("attacking", true);
	}
	
	public void StartSpecial(int specialNum)
	{
		this.currentState = QuanolioAI.aiState.SPECIAL;
		this.SetSpecialDelay();
		this.specialTimer = this.specialDelay;
		base.GetComponent<Animator>().SetInteger("specialState", specialNum);
		if (specialNum == 1) {
			this.special1DazedTimer = this.special1DazedDelay;
		}
		if (specialNum == 2) {
			this.special2AttackTimer = this.special2AttackDelay;
			this.special2DazedTimer = this.special2DazedDelay;
		}
		if (specialNum == 3) {
			this.special3AttackTimer = this.special3AttackDelay;
			this.special3DazedTimer = this.special3DazedDelay;
			base.GetComponent<Animator>().SetBool("looping", true);
			PathfindingNode fartPathNode = this.GetFartPathNode(1);
			this.oldTarget = this.target;
			this.target = fartPathNode.gameObject;
			this.oldSpeed = base.GetComponent<Enemy>().GetSpeed();
			base.GetComponent<Enemy>().SetSpeed(this.special3Speed);
		}
	}
	
	private int compareDirectionDot(PathfindingNode a, PathfindingNode b)
	{
		GameObject target = this.target;
		this.target = a.gameObject;
		this.FindNewPath();
		this.target = target;
		PathfindingNode pathfindingNode = this.pathNodesList[0];
		target = this.target;
		this.target = b.gameObject;
		this.FindNewPath();
		this.target = target;
		PathfindingNode pathfindingNode2 = this.pathNodesList[0];
		Vector3 rhs = (pathfindingNode.transform.position - base.transform.position).normalized;
		Vector3 rhs2 = (pathfindingNode2.transform.position - base.transform.position).normalized;
		Vector3 forward = base.transform.forward;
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
		Vector3 vector = Globals.dickBox.player.transform.position - base.transform.position + Globals.dickBox.player.transform.position;
		float num = Mathf.Abs(a.transform.position.x - vector.x) + Mathf.Abs(a.transform.position.z - vector.z);
		float num2 = Mathf.Abs(b.transform.position.x - vector.x) + Mathf.Abs(b.transform.position.z - vector.z);
		return num.CompareTo(num2);
	}
	
	private float getRadius(float sp, float dir)
	{
		float num = (float)this.special3Speed / this.special3RotationSpeed;
		return num;
	}
	
	private PathfindingNode GetFartPathNode(int range)
	{
		float num = this.getRadius((float)this.special3Speed, this.special3RotationSpeed) * 2f;
		int numNodes = Globals.dickBox.pathfindingManager.numNodes;
		Vector3 vector = Globals.dickBox.player.transform.position - base.transform.position + Globals.dickBox.player.transform.position;
		this.oppositePosition = vector;
		System.Collections.Generic.List<PathfindingNode> list = new System.Collections.Generic.List<PathfindingNode>();
		for (int i = 0; i < numNodes; i++) {
			PathfindingNode pathfindingNode = Globals.dickBox.pathfindingManager.nodeMesh[i];
			float num2 = Mathf.Abs(pathfindingNode.transform.position.x - base.transform.position.x) + Mathf.Abs(pathfindingNode.transform.position.z - base.transform.position.z);
			if (num2 > num) {
				list.Add(pathfindingNode);
			}
		}
		list.Sort(new System.Comparison<PathfindingNode>(this.compareManDist));
		System.Collections.Generic.List<PathfindingNode> list2 = new System.Collections.Generic.List<PathfindingNode>();
		for (int i = 0; i < range; i++) {
			list2.Add(list[i]);
		}
		list2.Sort(new System.Comparison<PathfindingNode>(this.compareDirectionDot));
		return list2[0];
	}

	public void StartFarting()
	{
		this.farting = true;
		this.showGasEffects(true);
		this.TurnOffWeaponHitbox();
	}
	
	public void StopFarting()
	{
		this.farting = false;
		this.showGasEffects(false);
		this.target = this.oldTarget;
		this.FindNewPath();
	}

	private void activateCollisionDamage(bool b)
	{
		Transform transform = this.gasEffects.transform.FindChild("CollisionDamage");
		if (transform != null) {
			transform.gameObject.SetActive(b);
			DamageBox component = transform.GetComponent<DamageBox>();
			component.damagePower = this.getDamageByWaveSet(this.special3DamageCollision, this.special3DamageCollisionIncreasePerWaveset) / 4f;
		}
	}
	
	private void showGasEffects(bool show)
	{
		Transform transform = this.gasEffects.Find("gasCloudEffect");
		Transform transform2 = this.gasEffects.Find("fartStreamEffect");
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
		base.GetComponent<Animator>().SetBool("looping", false);
	}
	
	public void StartSpecial2Timer()
	{
		base.GetComponent<Animator>().SetBool("looping", true);
	}
	
	public void StopSpecial3Attack()
	{
		base.GetComponent<Animator>().SetBool("looping", false);
		base.GetComponent<Enemy>().SetSpeed(this.oldSpeed);
	}
	
	public void StartDeath()
	{
		this.currentState = QuanolioAI.aiState.DEAD;
		base.GetComponent<Animator>().SetBool("dead", true);
		base.GetComponent<CharacterController>().enabled = false;
	}
	
	public void StartDazed()
	{
		base.GetComponent<Animator>().SetBool("dazed", true);
	}
	
	public void StopDazed()
	{
		base.GetComponent<Animator>().SetBool("dazed", false);
	}
	
	public bool GetDazed()
	{
		bool result = base.GetComponent<Animator>().GetBool("dazed");
		return result;
	}
	
	public void AutoBlockOff()
	{
		base.GetComponent<Animator>().SetBool("autoBlock", false);
	}
	
	public void AttackOff()
	{
		base.GetComponent<Animator>().SetBool("attacking", false);
	}
	
	public void SpecialOff()
	{
		base.GetComponent<Animator>().SetInteger("specialState", 0);
	}
	
	public void StorePlayerDirection()
	{
		this.storedPlayerDirection = this.target.transform.position - base.transform.position;
	}
	
	public void EnableMoveTowardsStoredDirection()
	{
		this.moveTowardsStoredDirection = true;
	}
	
	public void DisableMoveTowardsStoredDirection()
	{
		this.moveTowardsStoredDirection = false;
	}
	
	public void EnableRotateTowardsPlayer()
	{
		this.rotateTowardsPlayer = true;
	}
	
	public void DisableRotateTowardsPlayer()
	{
		this.rotateTowardsPlayer = false;
	}
	
	public void EnableMoveTowardsPlayer()
	{
		this.moveTowardsPlayer = true;
	}
	
	public void DisableMoveTowardsPlayer()
	{
		this.moveTowardsPlayer = false;
	}
	
	public void SetStateCharging()
	{
		this.currentState = QuanolioAI.aiState.CHARGING;
	}
	
	public void SetStateAttacking()
	{
		this.currentState = QuanolioAI.aiState.ATTACKING;
	}
	
	public void SetStateSpecial()
	{
		this.currentState = QuanolioAI.aiState.SPECIAL;
	}
	
	public void SetStateDead()
	{
		this.currentState = QuanolioAI.aiState.DEAD;
	}
	
	public void DeathAnimationPlaying()
	{
		base.GetComponent<Animator>().SetBool("playingDeathAnimation", true);
	}
	
	public void InvincibleOn()
	{
		base.GetComponent<Health>().invincible = true;
	}
	
	public void InvincibleOff()
	{
		base.GetComponent<Health>().invincible = false;
	}
	
	public void TurnOnWeaponHitbox()
	{
		this.weaponObject.GetComponent<BoxCollider>().enabled = true;
		if (this.currentState == QuanolioAI.aiState.SPECIAL && this.specialAttack == 2) {
			BoxCollider component = this.weaponObject.GetComponent<BoxCollider>();
			component.size = this.special2NewHitboxSize;
			this.weaponObject.GetComponent<DamageBox>().damagePower = this.getDamageByWaveSet(this.special2Damage, this.special2DamageIncreasePerWaveset);
		}
	}
	
	public void TurnOffWeaponHitbox()
	{
		this.weaponObject.GetComponent<BoxCollider>().enabled = false;
		if (this.currentState == QuanolioAI.aiState.SPECIAL && this.specialAttack == 2) {
			BoxCollider component = this.weaponObject.GetComponent<BoxCollider>();
			component.size = this.special2OldHitboxSize;
			this.weaponObject.GetComponent<DamageBox>().damagePower = this.special2OldDamage;
		}
	}
	
	public bool GetWeaponsHitbox()
	{
		return this.weaponObject.GetComponent<BoxCollider>().enabled;
	}
	
	public void SpawnButtStomp()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.buttStompPrefab, base.transform.position, Quaternion.identity) as GameObject;
		DamageBox component = gameObject.GetComponent<DamageBox>();
		component.damagePower = this.getDamageByWaveSet(this.special1Damage, this.special1DamageIncreasePerWaveset);
		UnityEngine.Object.Destroy(gameObject, 3f);
	}
	
	public void SpawnGasCloud()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.gasCloudPrefab, base.transform.position + Vector3.up * 3.5f + -base.transform.forward * 3.5f, base.transform.rotation) as GameObject;
		DamageBox component = gameObject.GetComponent<DamageBox>();
		component.damagePower = this.getDamageByWaveSet(this.special3DamageGasCloud, this.special3DamageGasCloudIncreasePerWaveset);
	}
	
	public void SpawnSpookyGhost()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.spookyGhostPrefab, base.transform.position, base.transform.rotation) as GameObject;
		gameObject.transform.Rotate(0f, 180f, 0f);
	}
	
	public void SpawnCoolant()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.coolantPrefab, base.transform.position, Quaternion.identity) as GameObject;
		Debug.Log("Spawned Coolant at: " + gameObject.transform.ToString());
	}
	
	private void Start()
	{
		base.Start();
		Globals.dickBox.quanolioKnight = this.gameObject;
		this.InitializeColors();
		this.SetHelmet();
		this.InitializeSpecialAttack();
		this.SetSpecialDelay();
	}
	
	private void Update()
	{
		base.Update();
		this.SetColors();
		this.FixBounds();

		if ( base.GetComponent<Health>().currentHealth <= 0)
		{
			if ( this.currentState != QuanolioAI.aiState.DEAD)
			{
				StartDeath();
			}
		}

		this.pathfindingPaused = false;

		if ( this.currentState == QuanolioAI.aiState.CHARGING )
		{
			this.pathfindingPaused = false;
			targetYRotation = Mathf.Atan2( target.transform.position.x - base.transform.position.x, target.transform.position.z - base.transform.position.z ) * 180/3.14159f;
			currentYRotation = targetYRotation;
			if ( !isPathFinding)
			{
				Vector3 motion = this.target.transform.position - base.transform.position;
				motion.y = 0;
				base.GetComponent<CharacterController>().Move(motion.normalized * moveTowardsPlayerSpeed * Time.deltaTime);
				base.transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			
			if ( this.specialTimer <= 0)
			{
				this.StartSpecial(specialAttack);
			}
			else
			{
				this.specialTimer -= Time.deltaTime;
				if (Vector3.Distance(this.target.transform.position, base.transform.position) < this.attackDistance)
				{
					this.StartAttack();
				}
			}
		}
		else if ( this.currentState == QuanolioAI.aiState.ATTACKING )
		{
			this.pathfindingPaused = true;
			if ( rotateTowardsPlayer )
			{
				targetYRotation = Mathf.Atan2( target.transform.position.x - base.transform.position.x, target.transform.position.z - base.transform.position.z ) * 180/3.14159f;
				currentYRotation = Mathf.MoveTowardsAngle(currentYRotation, targetYRotation, Time.deltaTime * 90.0f);
				base.transform.rotation = Quaternion.Euler(0.0f, currentYRotation, 0.0f);
			}
			else
			{
				currentYRotation = base.transform.eulerAngles.y;
			}
		}
		else if ( this.currentState == QuanolioAI.aiState.SPECIAL)
		{
			if (specialAttack != 3)
			{
					this.pathfindingPaused = true;
			}
			float sp = this.getSpecialSpeed();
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
				if (GetWeaponsHitbox() && (base.transform.GetComponent<Animator>()).GetBool("looping"))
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
					if (ClearPathBetween(base.transform.position, target.transform.position))
					{
						FartMovement(target.transform.position, special3Speed, special3RotationSpeed);
						pathfindingPaused = true;
					}
					else
					{
						pathfindingPaused = false;
					}
					float man_dist = Mathf.Abs(base.transform.position.x - target.transform.position.x) +  Mathf.Abs(base.transform.position.z - target.transform.position.z);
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
					this.pathfindingPaused = true;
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
		else if ( this.currentState == QuanolioAI.aiState.DEAD)
		{
			this.pathfindingPaused = true;
		}
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(base.transform.position, target.transform.position);
		Gizmos.color = Color.magenta;
		Gizmos.DrawLine(base.transform.position, this.oppositePosition);
		Color forward = Color.green;
		Gizmos.color = forward;
		Gizmos.DrawLine(base.transform.position, base.DebugVector());
	}
}
