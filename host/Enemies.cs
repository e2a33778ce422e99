/*
 * Builds each enemy prefab in code. Each enemy factory starts from Body's shared frame, adds an AI
 * component with its tuning, hazard objects made by Area or Projectile (both of which go through
 * Hurts), and the Animator events its AI uses, then returns the result of Make.Prefab. Shoots,
 * Swings and Knight reshape the weapon that Body made, so they need Body to run first.
 * LevelScene.Waves calls these factories to fill the waves and to get the level's knight.
 */
using UnityEngine;

// The enemy prefabs of the waves, one per current AI, and the coolant that they drop.
public static class Enemies
{
	/// <summary>
	/// Body calls this for every enemy it builds, and Knight calls it again for its AI's own
	/// coolant field.
	/// </summary>
	public static GameObject Coolant()
	{
		GameObject drop = Make.Object("CoolantDrop");
		drop.AddComponent<CoolantDrop>();
		return Make.Prefab(drop);
	}

	// The body that every enemy shares: Enemy, Health, controller, Animator, model and weapon.
	public static GameObject Body(string name, Enemy.EnemySize size, int threat, int speed, float health, float damage)
	{
		// Returns the live object rather than a prefab, so each factory can keep adding components
		// before calling Make.Prefab. Health starts full. goldValue is ten per threat point, so a
		// Troll (threat 3) is worth 30 and the knight (threat 0) is worth nothing.
		GameObject go = Make.Object(name);
		go.layer = Prefabs.EnemyLayer;
		CharacterController controller = go.AddComponent<CharacterController>();
		// With the CharacterController's default height of 2, a centre one unit up puts the
		// capsule's bottom at the root's origin.
		controller.center = new Vector3(0, 1, 0);
		Health h = go.AddComponent<Health>();
		h.maxHealth = h.currentHealth = health;
		go.AddComponent<Animator>();
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.size = size;
		enemy.threatLevel = threat;
		enemy.speed = speed;
		enemy.goldValue = 10 * threat;
		enemy.coolantPrefab = Coolant();
		GameObject model = Make.Object("Model", go.transform);
		model.AddComponent<SkinnedMeshRenderer>();
		enemy.particleSpawnPositionObject = Make.Object("ParticleSpawn", go.transform);
		// The particle spawn point and the weapon both sit one unit up, level with the
		// controller's centre.
		enemy.particleSpawnPositionObject.transform.localPosition = new Vector3(0, 1, 0);
		GameObject weaponObject = Make.Object("Weapon", go.transform);
		weaponObject.layer = Prefabs.HurtPlayerLayer;
		weaponObject.transform.localPosition = new Vector3(0, 1, 0);
		Weapon weapon = weaponObject.AddComponent<Weapon>();
		// The weapon gets a single rank: attack equal to the body's damage, speed 1 and price 0.
		weapon.stats = new WeaponStats { attackValues = new float[] { damage }, speedValues = new float[] { 1 }, upgradePrices = new int[] { 0 } };
		weaponObject.AddComponent<AudioSource>();
		DamageBox box = weaponObject.AddComponent<DamageBox>();
		box.damagePower = damage;
		box.layers = new[] { "Player" };
		box.isEnemy = true;
		BoxCollider blade = weaponObject.AddComponent<BoxCollider>();
		blade.isTrigger = true;
		// The blade starts disabled, so the melee DamageBox hurts nothing until something enables
		// this collider.
		blade.enabled = false;
		// The blade spans z 0 to 2 in front of the weapon, 1.5 wide and 2 tall. Knight enlarges
		// it.
		blade.center = new Vector3(0, 0, 1);
		blade.size = new Vector3(1.5f, 2, 2);
		// Shoots and Knight find the weapon through this field.
		enemy.weaponObject = weapon;
		return go;
	}

	/// <summary>
	/// Makes go a hazard for the player: it gets HurtPlayerLayer, a DamageBox aimed only at Player,
	/// and a kinematic Rigidbody so that its trigger reports contacts. The null check is there
	/// because Unity will not add a second Rigidbody to one object. Returns the DamageBox so
	/// HellHound can switch on repeat damage.
	/// </summary>
	static DamageBox Hurts(GameObject go, float power)
	{
		go.layer = Prefabs.HurtPlayerLayer;
		DamageBox box = go.AddComponent<DamageBox>();
		box.damagePower = power;
		box.layers = new[] { "Player" };
		box.isEnemy = true;
		if (go.GetComponent<Rigidbody>() == null)
			go.AddComponent<Rigidbody>().isKinematic = true;
		return box;
	}

	/// <summary>
	/// Returns a live trigger hazard of the given radius and damage. KamikazeeGnome depends on
	/// Make.Trigger having given it a SphereCollider.
	/// </summary>
	static GameObject Area(string name, float radius, float power)
	{
		GameObject go = Make.Object(name);
		Make.Trigger(go, radius, Prefabs.HurtPlayerLayer);
		Hurts(go, power);
		return go;
	}

	// A ranged enemy's weapon: no blade, a projectile instead.
	static void Shoots(GameObject enemy, GameObject projectile, float speed)
	{
		// Needs the Enemy that Body added. DestroyImmediate removes the blade collider at once,
		// before the factory prefabs the enemy; Destroy would wait until the end of the frame.
		Weapon weapon = enemy.GetComponent<Enemy>().weaponObject;
		Object.DestroyImmediate(weapon.GetComponent<BoxCollider>());
		weapon.isRanged = true;
		weapon.projectileSpeed = speed;
		weapon.projectilePrefab = Make.Prefab(projectile);
	}

	static GameObject Projectile(string name, float power)
	{
		GameObject p = Make.Object(name);
		CapsuleCollider capsule = p.AddComponent<CapsuleCollider>();
		capsule.isTrigger = true;
		// Direction 2 lays the capsule along local Z. The collider is added before Hurts, so Hurts
		// only adds damage, layer and a Rigidbody.
		capsule.direction = 2;
		Hurts(p, power);
		p.AddComponent<Projectile>();
		return p;
	}

	// Melee attacks: the attack clip swings the blade in and out while "attacking" is on.
	static void Swings(GameObject go, float start, float end, float loop)
	{
		Animator anim = go.GetComponent<Animator>();
		// The loop argument is passed to AddEvent unchanged: AxeGnome and SlimeBit use 1, Troll
		// uses 0.
		anim.AddEvent("attacking", start, "StartAttack", loop);
		anim.AddEvent("attacking", end, "EndAttack", loop);
	}

	public static GameObject AxeGnome()
	{
		// Small, threat 1, speed 3, 6 health, 1 damage. The blade is live from 0.3 to 0.6 in the
		// attacking clip.
		GameObject go = Body("AxeGnome", Enemy.EnemySize.SMALL, 1, 3, 6, 1);
		MeleeAI ai = go.AddComponent<MeleeAI>();
		ai.minAttackDistance = 1;
		ai.attackLength = 0.5f;
		ai.attackDelay = 0.3f;
		Swings(go, 0.3f, 0.6f, 1);
		return Make.Prefab(go);
	}

	public static GameObject KamikazeeGnome()
	{
		// Speed 5 but only 3 health. The explosion is a separate prefab with radius 3 and 3
		// damage.
		GameObject go = Body("KamikazeeGnome", Enemy.EnemySize.SMALL, 1, 5, 3, 3);
		GameObject blast = Area("KamikazeeExplosion", 3, 3);
		// The explosion's collider starts disabled, so the prefab deals no damage until something
		// enables it.
		blast.GetComponent<SphereCollider>().enabled = false;
		blast.AddComponent<Explosion>();
		go.AddComponent<KamikazeeAI>().explosionPrefab = Make.Prefab(blast);
		return Make.Prefab(go);
	}

	public static GameObject Banshee()
	{
		GameObject go = Body("Banshee", Enemy.EnemySize.MEDIUM, 2, 3, 8, 1);
		RangedAINew ai = go.AddComponent<RangedAINew>();
		// The Banshee holds a distance of 8. Its scream does 1 damage, travels at 6, and is not
		// destroyed when it hits.
		ai.targetDistance = 8;
		GameObject scream = Projectile("BansheeScream", 1);
		scream.AddComponent<ProjectileBanshee>().screamParticlesPrefab = Prefabs.Effect("ScreamParticles", 5);
		scream.GetComponent<Projectile>().destroyOnHit = false;
		Shoots(go, scream, 6);
		go.GetComponent<Animator>().AddEvent("attacking", 0.5f, "ShootProjectile", 2.5f);
		return Make.Prefab(go);
	}

	public static GameObject HellHound()
	{
		// Damage 0.5 also sets the unused melee blade's power. The flame hitbox is a 2x2x4 box
		// centred 2.5 ahead, so it reaches from 0.5 to 4.5 in front, inside the targetDistance of
		// 5.
		GameObject go = Body("Hell Hound", Enemy.EnemySize.MEDIUM, 2, 4, 8, 0.5f);
		RangedAINewHH ai = go.AddComponent<RangedAINewHH>();
		ai.targetDistance = 5;
		ai.flameThrowerParticleFX = Make.Object("FlameThrower", go.transform);
		Make.Object("FlameParticles", ai.flameThrowerParticleFX.transform).AddComponent<ParticleSystem>();
		GameObject flames = Make.Object("FlameHitbox", ai.flameThrowerParticleFX.transform, false);
		flames.transform.localPosition = new Vector3(0, 1, 2.5f);
		BoxCollider box = flames.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 4);
		DamageBox burn = Hurts(flames, 0.5f);
		// The hitbox deals 0.5 again every 0.5 seconds instead of once.
		burn.repeatDamage = true;
		burn.repeatDamgeTimeInterval = 0.5f;
		GameObject head = Make.Object("HeadTracker", go.transform);
		head.AddComponent<TrackHHHeadPos>().target = go.transform;
		Animator anim = go.GetComponent<Animator>();
		// The flames are on for one second of the attacking clip, from 0.3 to 1.3.
		// DisableFlameThrower is also tied to the "!attacking" state.
		anim.AddEvent("attacking", 0.3f, "EnableFlameThrower", 2);
		anim.AddEvent("attacking", 1.3f, "DisableFlameThrower", 2);
		anim.AddEvent("!attacking", 0, "DisableFlameThrower");
		return Make.Prefab(go);
	}

	public static GameObject Wraith()
	{
		GameObject go = Body("Wraith", Enemy.EnemySize.MEDIUM, 2, 3, 8, 1);
		WraithAI ai = go.AddComponent<WraithAI>();
		ai.minAttackDistance = 6;
		ai.attackDelay = 0.2f;
		// A radius 1 area with 1 damage. The MeshRenderer is what makes the bolt visible.
		GameObject bolt = Area("WraithAttack", 1, 1);
		bolt.AddComponent<MeshRenderer>();
		ai.wraithAttackPrefab = Make.Prefab(bolt);
		Animator anim = go.GetComponent<Animator>();
		anim.AddEvent("attacking", 0.4f, "BeginWraithAttack", 3);
		anim.AddEvent("attacking", 1, "EnableMovement", 3);
		return Make.Prefab(go);
	}

	public static GameObject Troll()
	{
		// Large, threat 3, the slowest speed of 2, 15 health and 2 damage.
		GameObject go = Body("Troll", Enemy.EnemySize.LARGE, 3, 2, 15, 2);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = "Stomp" };
		TrollAI ai = go.AddComponent<TrollAI>();
		ai.minAttackDistance = 1.5f;
		ai.groundStompPrefab = Area("GroundStomp", 3, 2);
		ai.groundStompPrefab.AddComponent<TimedDestructor>().timer = 0.5f;
		// The result of Make.Prefab is discarded; the field keeps the object that was passed in,
		// with its 0.5 second TimedDestructor already added.
		Make.Prefab(ai.groundStompPrefab);
		Swings(go, 0.4f, 0.8f, 0);
		// The stomp lands at 0.8 in groundSlam, the same time the blade window closes in the
		// attacking clip.
		go.GetComponent<Animator>().AddEvent("groundSlam", 0.8f, "GroundStomp");
		return Make.Prefab(go);
	}

	public static GameObject Gargoyle()
	{
		GameObject go = Body("Gargoyle", Enemy.EnemySize.MEDIUM, 2, 4, 8, 1);
		// The Gargoyle and the Goblin add only their AI component and keep its default values.
		go.AddComponent<CloseRangeAI>();
		return Make.Prefab(go);
	}

	public static GameObject Goblin()
	{
		GameObject go = Body("Goblin", Enemy.EnemySize.SMALL, 1, 3, 5, 1);
		go.AddComponent<TeleportAI>();
		return Make.Prefab(go);
	}

	public static GameObject Slime()
	{
		// The small slime is built first because its prefab fills the big slime's smallEnemy
		// field. It has 2 health, 0.5 damage and speed 4, and keeps MeleeAI's default attack
		// distance.
		GameObject little = Body("SlimeBit", Enemy.EnemySize.SMALL, 1, 4, 2, 0.5f);
		MeleeAI bit = little.AddComponent<MeleeAI>();
		bit.attackDelay = 0.3f;
		Swings(little, 0.3f, 0.6f, 1);
		GameObject go = Body("Slime", Enemy.EnemySize.MEDIUM, 2, 2, 8, 1);
		SplittingAI ai = go.AddComponent<SplittingAI>();
		ai.smallEnemy = Make.Prefab(little);
		ai.variable = 2;
		return Make.Prefab(go);
	}

	// The knight: its attack, the special of its level, auto-block and death are clips whose
	// events the script waits for.
	public static GameObject Knight(string scene)
	{
		// Huge, 60 health, 2 damage, threat 0, so it is worth no gold.
		GameObject go = Body("QuanolioKnight", Enemy.EnemySize.HUGE, 0, 4, 60, 2);
		go.GetComponent<Enemy>().deathDelay = 3;
		// The Enemy never rolls a coolant drop. SpawnCoolant sits at 1 in the dead clip, and the
		// AI holds its own Coolant prefab.
		go.GetComponent<Enemy>().coolantDropChance = 0;
		QuanolioAI ai = go.AddComponent<QuanolioAI>();
		// This depends on Body naming its model child "Model".
		ai.knightMesh = go.transform.Find("Model").gameObject;
		ai.helmets = Make.Object("Helmets", go.transform);
		// Creates three helmet children, Knight_Stage1 to Knight_Stage3.
		for (int i = 1; i <= 3; i++)
			Make.Object("Knight_Stage" + i, ai.helmets.transform).AddComponent<MeshRenderer>();
		ai.weaponObject = go.GetComponent<Enemy>().weaponObject.gameObject;
		BoxCollider sword = ai.weaponObject.GetComponent<BoxCollider>();
		// The sword spans z 0 to 6 and is 3 wide, against the 0 to 2 of Body's blade.
		sword.center = new Vector3(0, 0, 3);
		sword.size = new Vector3(3, 3, 6);
		ai.hitParticleSpawnPoint = go.GetComponent<Enemy>().particleSpawnPositionObject;
		ai.hitParticlesPrefab = Prefabs.Effect("KnightHit", 3);
		ai.buttStompPrefab = Make.Prefab(Area("ButtStomp", 4, 1));
		ai.gasCloudPrefab = Area("GasCloud", 2, 1);
		ai.gasCloudPrefab.AddComponent<TimedDestructor>().timer = 3;
		Make.Prefab(ai.gasCloudPrefab);
		ai.spookyGhostPrefab = Prefabs.Effect("SpookyGhost", 3);
		ai.coolantPrefab = Coolant();
		ai.gasEffects = Make.Object("GasEffects", go.transform).transform;
		Make.Object("gasCloudEffect", ai.gasEffects).AddComponent<ParticleSystem>();
		Make.Object("fartStreamEffect", ai.gasEffects).AddComponent<ParticleSystem>();
		Animator anim = go.GetComponent<Animator>();
		// Attack timeline: the hitbox is on from 0.4 to 0.8, and at 1.2 the attack ends and the
		// state returns to charging.
		anim.AddEvent("attacking", 0.4f, "TurnOnWeaponHitbox");
		anim.AddEvent("attacking", 0.8f, "TurnOffWeaponHitbox");
		anim.AddEvent("attacking", 1.2f, "AttackOff");
		anim.AddEvent("attacking", 1.2f, "SetStateCharging");
		anim.AddEvent("!autoBlock", 0, "InvincibleOff");
		anim.AddEvent("dead", 0.5f, "DeathAnimationPlaying");
		anim.AddEvent("dead", 1, "SpawnCoolant");
		// The scene strings must match GameData's sceneName values exactly. Any other name,
		// CourtyardRedux included, gets the gas special in the else branch.
		if (scene == "FallsRedux")
		{
			// Charge: at 0.1 the knight stores the player's direction and starts moving along it.
			// At 1 it stops, spawns the stomp and becomes dazed. At 1.2 the special ends.
			anim.AddEvent("specialState", 0.1f, "StorePlayerDirection");
			anim.AddEvent("specialState", 0.1f, "EnableMoveTowardsStoredDirection");
			anim.AddEvent("specialState", 1, "DisableMoveTowardsStoredDirection");
			anim.AddEvent("specialState", 1, "SpawnButtStomp");
			anim.AddEvent("specialState", 1, "StartDazed");
			anim.AddEvent("specialState", 1.2f, "SpecialOff");
			anim.AddEvent("specialState", 1.2f, "SetStateCharging");
		}
		else if (scene == "MountainRedux")
		{
			// From 0.2 the knight chases with its weapon hitbox on. Everything is switched off
			// again through the "!looping" events.
			anim.AddEvent("specialState", 0.1f, "EnableRotateTowardsPlayer");
			anim.AddEvent("specialState", 0.1f, "EnableMoveTowardsPlayer");
			anim.AddEvent("specialState", 0.2f, "TurnOnWeaponHitbox");
			anim.AddEvent("specialState", 0.2f, "StartSpecial2Timer");
			anim.AddEvent("!looping", 0, "TurnOffWeaponHitbox");
			anim.AddEvent("!looping", 0, "DisableMoveTowardsPlayer");
			anim.AddEvent("!looping", 0.1f, "SpecialOff");
			anim.AddEvent("!looping", 0.1f, "SetStateCharging");
		}
		else
		{
			// The gas special starts 0.1 into "looping" and stops through the "!looping" events.
			anim.AddEvent("looping", 0.1f, "StartFarting");
			anim.AddEvent("!looping", 0, "StopFarting");
			anim.AddEvent("!looping", 0.1f, "SpecialOff");
			anim.AddEvent("!looping", 0.1f, "SetStateCharging");
		}
		return Make.Prefab(go);
	}
}
