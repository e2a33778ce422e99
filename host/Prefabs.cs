/*
 * Builds the prefabs the scripts receive: characters, weapons, projectiles, effects and overclock
 * objects. Each builder makes a plain object, adds colliders, DamageBox and script components,
 * fills their fields, and only then passes it to Make.Prefab; nested prefabs such as a
 * projectile's burst effect or a nuke's blast are finished first and stored in the outer object's
 * fields. Most hit volumes sit on HurtEnemyLayer with their DamageBox aimed at Enemy.
 */
using System.Collections.Generic;
using UnityEngine;

// The prefabs that scenes hand to the scripts: they live outside the scene until instantiated.
// Models are blank placeholders: a renderer with a material, where a script colours or hides one.
public static class Prefabs
{
	public const int PlayerLayer = 8, EnemyLayer = 9, HurtEnemyLayer = 11, HurtPlayerLayer = 12, WallLayer = 13, GroundLayer = 14;

	/// <summary>
	/// A child model whose shared material starts white with black _Emission, a neutral base for
	/// scripts that tint it.
	/// </summary>
	static GameObject Model(string name, Transform parent)
	{
		GameObject model = Make.Object(name, parent);
		SkinnedMeshRenderer r = model.AddComponent<SkinnedMeshRenderer>();
		r.sharedMaterial.color = Color.white;
		r.sharedMaterial.SetColor("_Emission", Color.black);
		return model;
	}

	/// <summary>
	/// The particle system starts playing at build time and TimedDestructor gets the lifetime;
	/// extra lists further component types to add.
	/// </summary>
	public static GameObject Effect(string name, float life, params System.Type[] extra)
	{
		GameObject go = Make.Object(name);
		go.AddComponent<ParticleSystem>().Play();
		go.AddComponent<TimedDestructor>().timer = life;
		foreach (System.Type t in extra)
			go.AddComponent(t);
		return Make.Prefab(go);
	}

	public static GameObject SoundObject()
	{
		GameObject go = Make.Object("SoundObject");
		go.AddComponent<AudioSource>();
		return Make.Prefab(go);
	}

	/// <summary>
	/// Each call builds its own sound-object prefab and a hit clip named after the object, e.g. a
	/// weapon named Sword gets SwordHit.
	/// </summary>
	static DamageBox Damage(GameObject go, float power, params string[] layers)
	{
		DamageBox box = go.AddComponent<DamageBox>();
		box.damagePower = power;
		box.layers = layers;
		box.soundObject = SoundObject();
		box.weaponSound = new AudioClip { name = go.name + "Hit" };
		return box;
	}

	// A character: Player, Health, controller, an Animator whose clips send the scripts' animation
	// events, weapon holders, its model, and its overclock.
	public static Player Character(Characters c)
	{
		GameObject go = Make.Object(c.ToString());
		go.layer = PlayerLayer;
		go.tag = "Player";
		CharacterController controller = go.AddComponent<CharacterController>();
		controller.center = new Vector3(0, 1, 0);
		Health health = go.AddComponent<Health>();
		health.baseHealth = 10;
		Animator anim = go.AddComponent<Animator>();
		// Fire and EnableAttackHitbox share time 0.1 and DisableAttackHitbox follows at 0.35, so
		// the hitbox stays on for 0.25 in between.
		anim.AddEvent("attackButtonDown", 0.1f, "Fire", 0.5f);
		anim.AddEvent("attackButtonDown", 0.1f, "EnableAttackHitbox", 0.5f);
		anim.AddEvent("attackButtonDown", 0.35f, "DisableAttackHitbox", 0.5f);
		anim.AddEvent("heavyAttacking", 1, "SpawnAOEAttack");
		anim.AddEvent("switchingWeapon", 0.2f, "SwitchWeapon");
		anim.AddEvent("isDead", 1.5f, "Respawn");
		anim.AddEvent("overClockEnabled", 0, "PlayOverclockStartSound");
		anim.AddEvent("overClockEnabled", 0.8f, "PlayOverclockLoopSound");
		anim.AddEvent("overClockEnabled", 0.8f, "SetOverclockStartAnimFinishedToTrue");
		Player player = go.AddComponent<Player>();
		player.thisPlayerType = c;
		player.playerName = c.ToString();
		player.stats = GameData.Character(c);
		player.speed = player.stats.speed;
		player.playerModel = Model("Model", go.transform);
		Make.Object("Head", go.transform).tag = "BigHeadJoint";
		player.meleeWeaponPosition = Make.Object("MeleeWeaponPosition", go.transform);
		player.meleeWeaponPosition.transform.localPosition = new Vector3(0, 1, 0.5f);
		player.rangedWeaponPosition = Make.Object("RangedWeaponPosition", go.transform);
		player.rangedWeaponPosition.transform.localPosition = new Vector3(0, 1, 0.5f);
		player.bulletSpawnPositionObject = Make.Object("BulletSpawn", go.transform);
		player.catObject = Make.Object("Cat", go.transform, false);
		player.swordSwipeTrail = Make.Object("SwordTrail", go.transform, false);
		player.swordSwipeTrail.AddComponent<TrailRenderer>();
		player.overclockReady = Make.Object("OverclockReady", go.transform);
		player.overclockReady.AddComponent<ParticleSystem>();
		player.hurtEffectPrefab = Effect("HurtEffect", 2);
		player.RespawnFXPrefab = Effect("RespawnFX", 2);
		// Heavy-attack area: a radius-4 trigger on HurtEnemyLayer dealing 5 to Enemy and removed
		// after 0.5, kept as its own prefab rather than a child.
		GameObject aoe = Make.Object("AOEAttack");
		Make.Trigger(aoe, 4, HurtEnemyLayer);
		Damage(aoe, 5, "Enemy");
		aoe.AddComponent<TimedDestructor>().timer = 0.5f;
		player.AOEPrefab = Make.Prefab(aoe);
		player.nukePrefab = Nuke();
		// Must follow the Animator setup above, because the UltraCircuit branch adds an event to
		// that Animator.
		player.overclockScript = Overclock(go, c);
		return Make.Prefab(go).GetComponent<Player>();
	}

	/// <summary>
	/// Any character other than UltraCircuit, Dozer and Bolts falls to the default case and gets
	/// OverclockPriest. Each per-level table here has six entries, the same count as the menu's
	/// upgrade cost tables.
	/// </summary>
	static Overclock Overclock(GameObject go, Characters c)
	{
		switch (c)
		{
			case Characters.UltraCircuit:
				OvelclockMage mage = go.AddComponent<OvelclockMage>();
				mage.ranges = new[] { 8, 9, 10, 11, 12, 13 };
				mage.maxTargets = new[] { 3, 4, 5, 6, 7, 8 };
				mage.durations = new[] { 3f, 3.5f, 4, 4.5f, 5, 5.5f };
				mage.lightningStrengths = new[] { 2f, 2.5f, 3, 3.5f, 4, 4.5f };
				mage.bounceRanges = new[] { 5, 5, 6, 6, 7, 7 };
				mage.chainIterations = new[] { 2, 2, 3, 3, 4, 4 };
				GameObject dot = Make.Object("ShockDoT");
				dot.AddComponent<ChainLightningDoT>();
				mage.shock_DoT = Make.Prefab(dot).GetComponent<ChainLightningDoT>();
				GameObject line = Make.Object("LightningLine");
				line.AddComponent<LineRenderer>();
				line.AddComponent<TimedDestructor>().timer = 2;
				line.AddComponent<ChainLightningPositionTracker>();
				mage.lightning_line = Make.Prefab(line).GetComponent<ChainLightningPositionTracker>();
				mage.ultraCircuitFx = Make.Object("UltraCircuitFx", go.transform);
				Make.Object("Sparks", mage.ultraCircuitFx.transform).AddComponent<ParticleSystem>();
				go.AddComponent<AudioSource>().clip = new AudioClip { name = "ChainLightning" };
				go.GetComponent<Animator>().AddEvent("overClockEnabled", 0.1f, "RealActivate");
				return mage;
			case Characters.Dozer:
				OverclockTank tank = go.AddComponent<OverclockTank>();
				tank.overclockLengths = new[] { 4f, 5, 6, 7, 8, 9 };
				// Inactive child trigger box, 3×2×3 on HurtEnemyLayer, dealing 4 to Enemy.
				tank.overclockCollider = Make.Object("TankCollider", go.transform, false);
				tank.overclockCollider.layer = HurtEnemyLayer;
				BoxCollider arms = tank.overclockCollider.AddComponent<BoxCollider>();
				arms.isTrigger = true;
				arms.size = new Vector3(3, 2, 3);
				Damage(tank.overclockCollider, 4, "Enemy");
				return tank;
			case Characters.Bolts:
				OverclockRogue rogue = go.AddComponent<OverclockRogue>();
				rogue.numTargets = new[] { 1, 1, 2, 2, 3, 3 };
				rogue.timerLengths = new[] { 5f, 6, 7, 8, 9, 10 };
				rogue.controlChip = MindControlChip();
				return rogue;
			default:
				OverclockPriest priest = go.AddComponent<OverclockPriest>();
				priest.radiusOfInfluences = new[] { 6, 7, 8, 9, 10, 11 };
				priest.durations = new[] { 5, 6, 7, 8, 9, 10 };
				priest.godRay = GodRay(go.transform);
				priest.aaaShield = ElectricalField();
				return priest;
		}
	}

	/// <summary>
	/// Inactive child beam: a radius-2 capsule trigger with a kinematic body, particles, a
	/// renderer, a power-1 DamageBox and the GodRay script.
	/// </summary>
	static GameObject GodRay(Transform parent)
	{
		GameObject ray = Make.Object("GodRay", parent, false);
		ray.layer = HurtEnemyLayer;
		CapsuleCollider beam = ray.AddComponent<CapsuleCollider>();
		beam.isTrigger = true;
		beam.radius = 2;
		ray.AddComponent<Rigidbody>().isKinematic = true;
		ray.AddComponent<CharacterController>();
		ray.AddComponent<ParticleSystem>();
		ray.AddComponent<MeshRenderer>();
		Damage(ray, 1, "Enemy");
		ray.AddComponent<GodRay>();
		return ray;
	}

	public static MindControlChip MindControlChip()
	{
		GameObject chip = Make.Object("MindControlChip");
		MindControlChip mcc = chip.AddComponent<MindControlChip>();
		Make.Object("Trail", chip.transform).AddComponent<TrailRenderer>();
		mcc.deathExplosion = Effect("ChipExplosion", 1.5f);
		mcc.mindControlParticleCloud = Effect("MindControlCloud", 10);
		return Make.Prefab(chip).GetComponent<MindControlChip>();
	}

	/// <summary>
	/// A radius-2.5 trigger dealing 2 to Enemy, with its own zap clip and sound object.
	/// </summary>
	public static GameObject ElectricalField()
	{
		GameObject field = Make.Object("ElectricalField");
		Make.Trigger(field, 2.5f, HurtEnemyLayer);
		field.AddComponent<AudioSource>();
		ElectricalField e = field.AddComponent<ElectricalField>();
		e.targetScale = Vector3.one;
		e.damagePower = 2;
		e.layers = new[] { "Enemy" };
		e.zapSound = new AudioClip { name = "Zap" };
		e.soundObject = SoundObject();
		return Make.Prefab(field);
	}

	/// <summary>
	/// The blast is built and made a prefab first so the Nuke script can hold it; its radius-30
	/// collider starts disabled and its DamageBox deals 100 to Enemy, while the nuke itself is a
	/// radius-0.5 trigger on layer 0.
	/// </summary>
	public static GameObject Nuke()
	{
		GameObject nuke = Make.Object("Nuke");
		Make.Trigger(nuke, 0.5f, 0);
		GameObject blast = Make.Object("NuclearExplosion");
		Make.Trigger(blast, 30, HurtEnemyLayer).enabled = false;
		Damage(blast, 100, "Enemy");
		blast.AddComponent<Explosion>();
		nuke.AddComponent<Nuke>().nuclearExplosionPrefab = Make.Prefab(blast);
		return Make.Prefab(nuke);
	}

	// A spread shot flies on its own: no weapon sets its speed, layer or damage.
	static GameObject Spread(string name, float power)
	{
		GameObject p = Projectile(name, power);
		// Projectile leaves the object on layer 0, so spreads are moved to HurtEnemyLayer here and
		// given speed 20 of their own.
		p.layer = HurtEnemyLayer;
		p.GetComponent<Projectile>().movementSpeed = 20;
		return Make.Prefab(p);
	}

	/// <summary>
	/// Returns the object before it becomes a prefab so callers can add components and set fields
	/// first; each shot gets a radius-0.3 trigger on layer 0, a DamageBox of the given power
	/// against Enemy and its own burst effect.
	/// </summary>
	static GameObject Projectile(string name, float power, params System.Type[] extra)
	{
		GameObject p = Make.Object(name);
		Make.Trigger(p, 0.3f, 0);
		p.AddComponent<MeshRenderer>();
		Damage(p, power, "Enemy");
		Projectile projectile = p.AddComponent<Projectile>();
		projectile.collisionEffect = Effect(name + "Burst", 1.5f);
		foreach (System.Type t in extra)
			p.AddComponent(t);
		return p;
	}

	// A weapon: melee ones hit through a trigger collider and their DamageBox; ranged ones fire
	// their projectile (the Americannon's spreads, the catapult's three shots).
	public static Weapon Weapon(Weapons w)
	{
		GameObject go = Make.Object(w.ToString());
		go.layer = HurtEnemyLayer;
		Weapon weapon = go.AddComponent<Weapon>();
		weapon.stats = GameData.Weapon(w);
		weapon.isRanged = GameData.IsRanged(w);
		weapon.weaponIcon = new Texture2D(64, 64) { name = w + "Icon" };
		go.AddComponent<AudioSource>().clip = new AudioClip { name = w + "Shot" };
		Damage(go, 0, "Enemy");
		if (!weapon.isRanged)
		{
			// Melee hit volume: a disabled trigger box centred one unit ahead; melee weapons
			// return here with no projectile.
			BoxCollider blade = go.AddComponent<BoxCollider>();
			blade.isTrigger = true;
			blade.enabled = false;
			blade.center = new Vector3(0, 0, 1);
			blade.size = new Vector3(1.5f, 2, 2.5f);
			return Make.Prefab(go).GetComponent<Weapon>();
		}
		weapon.projectileSpeed = 20;
		GameObject shot;
		// Americannon and HandCatapult shots carry a spread prefab of power 3, and the base shot
		// of every ranged weapon has power 0.
		if (w == Weapons.Americannon)
		{
			shot = Projectile("CannonBall", 0, typeof(AmericannonProjectile));
			shot.GetComponent<AmericannonProjectile>().spreadProjectilePrefab = Spread("CannonSpread", 3);
		}
		else if (w == Weapons.HandCatapult)
		{
			shot = Projectile("CatapultStone", 0, typeof(CatapultProjectile));
			shot.GetComponent<CatapultProjectile>().spreadProjectilePrefab = Spread("CatapultSpread", 3);
		}
		else if (w == Weapons.MagicWand)
		{
			shot = Projectile("Skull", 0, typeof(SkullGun));
			shot.GetComponent<SkullGun>().skullObject = Make.Object("SkullModel", shot.transform);
		}
		else
		{
			shot = Projectile(w + "Shot", 0);
			// Only this last branch sets spread: 20 for FlabbyBass, 4 for the rest; the three
			// special weapons keep the value Weapon starts with.
			weapon.spread = w == Weapons.FlabbyBass ? 20 : 4;
		}
		weapon.projectilePrefab = Make.Prefab(shot);
		return Make.Prefab(go).GetComponent<Weapon>();
	}
}
