using UnityEngine;

/*
 * An enemy's body: its size, speed, threat, weapon and health. Health sends Die on the killing
 * blow; the death is counted by the WaveController (kills, enemy list, on-screen threat of the
 * enemy's wave), pays the player gold times the multiplier, charges the overclock, may drop
 * coolant, and removes the enemy after its death animation.
 */
public class Enemy : MonoBehaviour {

	public enum EnemySize {SMALL, MEDIUM, LARGE, HUGE};

	public EnemySize size;
	public int speed = 4;
	public int threatLevel = 1;
	[HideInInspector]
	public int partOfWave;
	public int goldValue = 10;
	public int overclockCharge = 1;
	public GameObject coolantPrefab;
	public float coolantDropChance = 0.1f;
	public float deathDelay = 1.0f;
	public Weapon weaponObject;
	public GameObject particleSpawnPositionObject;
	[HideInInspector]
	public EnemyAI AIScript;
	[HideInInspector]
	public Health healthComponent;

	private bool dead;

	void Awake() {
		AIScript = GetComponent<EnemyAI>();
		healthComponent = GetComponent<Health>();
		if (particleSpawnPositionObject == null) {
			particleSpawnPositionObject = gameObject;
		}
	}

	public int GetSpeed() {
		return speed;
	}

	public void SetSpeed(int newSpeed) {
		speed = newSpeed;
	}

	public void Attack(int attackStrength) {
		weaponObject.Attack(attackStrength);
	}

	void Die() {
		if (dead) {
			return;
		}
		dead = true;

		WaveController waveController = Globals.dickBox.waveController.GetComponent<WaveController>();
		waveController.enemyList.Remove(gameObject);
		waveController.totalKills++;
		waveController.DecrementOnScreenThreat(threatLevel, partOfWave);

		Player player = Globals.dickBox.player.GetComponent<Player>();
		player.PickUpLoot(goldValue * Globals.dickBox.currentMultiplier);
		player.chargeOverclock(overclockCharge);
		if (coolantPrefab != null && Random.value < coolantDropChance) {
			Instantiate(coolantPrefab, transform.position, Quaternion.identity);
		}

		if (AIScript != null) {
			AIScript.StopAttacking();
			AIScript.enabled = false;
		}
		if (GetComponent<CharacterController>() != null) {
			GetComponent<CharacterController>().enabled = false;
		}
		if (GetComponent<Animator>() != null) {
			GetComponent<Animator>().SetBool("dead", true);
		}
		Destroy(gameObject, deathDelay);
	}

	// The priest's god ray takes the enemy whole: it dies at once, with no death animation.
	public void GodRayDie() {
		Die();
		Destroy(gameObject);
	}
}
