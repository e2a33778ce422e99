using UnityEngine;

// The enemy prefabs of the waves, one per current AI, and the coolant that they drop.
public static class Enemies
{
	public static GameObject Coolant()
	{
		GameObject drop = Make.Object("CoolantDrop");
		drop.AddComponent<CoolantDrop>();
		return Make.Prefab(drop);
	}

	// The body that every enemy shares: Enemy, Health, controller, Animator, model and weapon.
	public static GameObject Body(string name, Enemy.EnemySize size, int threat, int speed, float health, float damage)
	{
		GameObject go = Make.Object(name);
		go.layer = Prefabs.EnemyLayer;
		CharacterController controller = go.AddComponent<CharacterController>();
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
		enemy.particleSpawnPositionObject.transform.localPosition = new Vector3(0, 1, 0);
		GameObject weaponObject = Make.Object("Weapon", go.transform);
		weaponObject.layer = Prefabs.HurtPlayerLayer;
		weaponObject.transform.localPosition = new Vector3(0, 1, 0);
		Weapon weapon = weaponObject.AddComponent<Weapon>();
		weapon.stats = new WeaponStats { attackValues = new float[] { damage }, speedValues = new float[] { 1 }, upgradePrices = new int[] { 0 } };
		weaponObject.AddComponent<AudioSource>();
		DamageBox box = weaponObject.AddComponent<DamageBox>();
		box.damagePower = damage;
		box.layers = new[] { "Player" };
		box.isEnemy = true;
		BoxCollider blade = weaponObject.AddComponent<BoxCollider>();
		blade.isTrigger = true;
		blade.enabled = false;
		blade.center = new Vector3(0, 0, 1);
		blade.size = new Vector3(1.5f, 2, 2);
		enemy.weaponObject = weapon;
		return go;
	}

	public static GameObject AxeGnome()
	{
		GameObject go = Body("AxeGnome", Enemy.EnemySize.SMALL, 1, 3, 6, 1);
		MeleeAI ai = go.AddComponent<MeleeAI>();
		ai.minAttackDistance = 1;
		ai.attackLength = 0.5f;
		ai.attackDelay = 0.3f;
		Animator anim = go.GetComponent<Animator>();
		anim.AddEvent("attacking", 0.3f, "StartAttack", 1);
		anim.AddEvent("attacking", 0.6f, "EndAttack", 1);
		return Make.Prefab(go);
	}
}
