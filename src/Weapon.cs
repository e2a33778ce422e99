/*
 * Melee and ranged weapon behaviour. A melee weapon deals damage through its own collider and
 * DamageBox; Attack switches the collider on and EndAttack switches it off. A ranged weapon spawns
 * projectiles in ShootProjectile that copy its damage, target layers and speed. Damage is the
 * stats value at the current upgradeRank plus the strength stored by SetTotalDamage, so that call
 * should come before shooting.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
	
	public WeaponStats 		stats;
	public Texture2D 		weaponIcon;
	public GameObject 		wielder;
	public GameObject		weaponTrail;
	public float 			projectileSpeed;
	public bool 			isRanged;
	public GameObject 		projectilePrefab;
	public float 			spread;
	public GameObject 		bulletSpawnPositionObject;
	public GameObject 		bulletParentObject;

	public bool 			useCooldown = false;
	public float 			coolDownLength;
	private float 			coolDownTimer;

	public float 			attackOverLength;
	private float 			attackOverTimer;

	public AudioClip[]		weaponSounds;

	public bool 			attacking;

	public bool 			animatedWeapon;
	public Animator 		animator;

	public float 			playerAttackStrength;

	private float 			delayTimer;

	void Start(){
		// The Animator comes from this object or a parent; Attack reads its dead flag, so a melee
		// weapon needs one.
		animator = this.gameObject.GetComponentInParent<Animator>();
	}

	public void SetTotalDamage(float playerAttkStrength){
		playerAttackStrength = playerAttkStrength;

		if(GetComponent<DamageBox>())
			GetComponent<DamageBox>().damagePower = stats.attackValues[stats.upgradeRank] + playerAttkStrength;
	}

	public void Attack(int attackStrength = 0){
		if(!isRanged)
		{
			if(!animator.GetBool("dead"))
				GetComponent<Collider>().enabled = true;
		}
	}

	public void EndAttack(){
		if(!isRanged)
			GetComponent<Collider>().enabled = false;
	}

	void Update () {
		if (delayTimer > 0)
			delayTimer -= Time.deltaTime;
	}

	public void ShootProjectile(){
		if (projectilePrefab == null) {
			return;
		}
		 
		if (bulletSpawnPositionObject == null) {
			bulletSpawnPositionObject = gameObject;
		}
		
		// delayTimer keeps at least 0.1 seconds between shots; calls inside that window do
		// nothing.
		if (delayTimer <= 0) {
			GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1f);
			GetComponent<AudioSource>().Play();

			Quaternion rot = bulletSpawnPositionObject.transform.rotation;
			Vector3 pos = bulletSpawnPositionObject.transform.position;

			GameObject projectile = Instantiate(projectilePrefab,  pos, rot) as GameObject;

			// Random yaw about world up within half of spread either way; a spread of 10 gives -5
			// to 5 degrees.
			projectile.transform.Rotate(0, Random.Range(-spread / 2, spread / 2), 0, Space.World);

			projectile.GetComponent<DamageBox> ().damagePower = stats.attackValues [stats.upgradeRank] + playerAttackStrength;
			projectile.GetComponent<DamageBox> ().layers = gameObject.GetComponent<DamageBox> ().layers;
			projectile.GetComponent<Projectile> ().movementSpeed = projectileSpeed;
			projectile.layer = gameObject.layer;
			projectile.GetComponent<Projectile> ().source = this.transform.root.gameObject;
			projectile.GetComponent<Projectile> ().weaponSource = this.gameObject;
			
			if (bulletParentObject != null) {
				// When bulletParentObject is set, the projectile prefab must carry
				// ProjectileHellHound.
				projectile.GetComponent<ProjectileHellHound> ().SetJaw (bulletParentObject);
			}

			// Every shot starts auto-blocking on quanolioKnight whenever that reference is set.
			if (Globals.dickBox.quanolioKnight != null)
				Globals.dickBox.quanolioKnight.GetComponent<QuanolioAI> ().StartAutoBlock ();


			delayTimer = 0.1f;
		}
	}
}
