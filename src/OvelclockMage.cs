/*
 * The mage's chain-lightning overclock. Activate opens a short isEnabled window and turns on
 * invincibility. RealActivate then picks up to MaxTargets enemies in range and draws a lightning
 * arc to each, while RealActivate2 finds the nearest visible enemy and bounces outward from it.
 * Arcs are queued through AddLightningChainWithInterval, which spaces them half a second apart
 * using the shared timeForNextChainLightning and gives each struck enemy a shock DoT. Every stat
 * comes from a per-level array indexed by level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OvelclockMage : Overclock
{
	public ChainLightningDoT shock_DoT;	//prefab of electric effect on target (shock DoT)
	public ChainLightningPositionTracker lightning_line;	//prefab of connection between "start and target"

	//Mage properties
	public int[] ranges;
	/// <summary>
	/// Each per-level array needs at least level+1 entries; LevelUp caps level using the length of
	/// ranges alone.
	/// </summary>
	public int[] maxTargets;
	public float[] durations;
	public float[] lightningStrengths;
	public int[] bounceRanges;
	public int[] chainIterations;
	public GameObject ultraCircuitFx;
	/// <summary>
	/// The earliest Time.time at which the next arc may appear, shared by all queued arc
	/// coroutines.
	/// </summary>
	private float timeForNextChainLightning;

	private float lightningChainInterval = 0.5f;
	//targeting tolerance of the mage
	private float aiming_tolerance = 360f;
	/// <summary>
	/// With 360 the angle test in ConeIntersection admits every direction, because Acos yields at
	/// most 180 degrees; only Range then filters.
	/// </summary>
	public bool chainLightningFinished = true;

	void OnLevelWasLoaded(int level)
	{
		// The counter is static, so without this reset it would carry over into the next scene.
		ChainLightningPositionTracker.instanceCount = 0;
	}

	float Duration()
	{
		return durations[level];
	}

	float Range()
	{
		return ranges[level];
	}

	int MaxTargets()
	{
		return maxTargets[level];
	}

	float BounceRange()
	{
		return bounceRanges[level];
	}

	int ChainIterations()
	{
		return chainIterations[level];
	}

	float LightningStrength()
	{
		return lightningStrengths[level];
	}
	
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
		// Initialize runs now so level is ready at once; the base Start also schedules it again
		// after 0.1 seconds, re-reading level from the player's stats.
		Initialize();
		timeForNextChainLightning = 0;
		ControUltraCircuitFX(false);
		chainLightningFinished = true;
		GetComponent<Animator>().SetBool("chainLightningFinished", chainLightningFinished);

	}
	
	public int LevelUp()
	{
		if (level < ranges.Length - 1)
			level++;
		return level;
	}
	
	public override void Activate()
	{
		GetComponent<Player>().overclockCharge = 0;
		isEnabled = true;
		GetComponent<Health>().invincible = true;
		// This leaves isEnabled true for 0.2 seconds; invincibility stays on until the circuit
		// effect is turned off.
		Invoke("ResetIsEnabled", 0.2f);
	}
	
	void ResetIsEnabled()
	{
		isEnabled = false;
	}

	public void RealActivate()
	{
		Debug.Log("new activate");
		audio.Play();
		base.Activate ();
		chainLightningFinished = false;
		GetComponent<Animator>().SetBool("chainLightningFinished", chainLightningFinished);


		// This is the fallback end of the attack after 8 seconds; it is cancelled below when
		// nothing is hit.
		Invoke ("ChainLightningFinished", 8);

		ControUltraCircuitFX(true);
	
		List<GameObject> targets = GetEnemiesToAttack();
		// With nothing in range, the effect and invincibility linger for 3 seconds and then clear.
		if (targets.Count == 0)
		{
			MonoBehaviour.print("Chain lightning did not find a suitable target!");
			Invoke ("DisableUCFX", 3);
			ResetOverclockMeter();
			CancelInvoke("ChainLightningFinished");
			return;
		}

		// All the coroutines start together, but the shared timestamp releases them 0.5 seconds
		// apart.
		foreach (GameObject target in targets)
		{
			StartCoroutine (AddLightningChainWithInterval (this.gameObject, target));
		}
	}

	public void RealActivate2()
	{

		audio.Play();
		base.Activate ();
		chainLightningFinished = false;
		GetComponent<Animator>().SetBool("chainLightningFinished", chainLightningFinished);
		
		
		Invoke ("ChainLightningFinished", 8);
		
		ControUltraCircuitFX(true);
		
		List<Enemy> targets = new List<Enemy>();
		
		GameObject[] potentialTargets = ConeIntersection(player.GetLookDirection());
		// GetClosestEnemy also queues the first arc, from this object to the enemy it returns.
		Enemy closest = GetClosestEnemy (this.gameObject, potentialTargets, new List<Enemy>());
		if (closest == null){
			MonoBehaviour.print("Chain lightning did not find a suitable target!");
			Invoke ("DisableUCFX", 3);
			ResetOverclockMeter();
			CancelInvoke("ChainLightningFinished");
			return;
		}
		targets.Add (closest);
		// Bouncing starts with a copy of the list as the ignore set, so later targets skip the
		// first enemy.
		targets.AddRange(RecursiveBounce(ChainIterations(), targets, new List<Enemy>(targets)));
		
		//patch. take hashset out of list and back into a list
		HashSet<Enemy> hs = new HashSet<Enemy>();
		foreach (Enemy en in targets)
		{
			hs.Add (en);
		}
		targets = new List<Enemy>(hs);
		// The HashSet keeps at most one null, so a single Remove drops every null entry.
		targets.Remove(null);
		
		Debug.Log ("targets count = " + targets.Count + " level = " + level); 
	}
	
	public void ChainLightningFinished()
	{
		chainLightningFinished = true;
		isEnabled = false;
		GetComponent<Animator>().SetBool("chainLightningFinished", chainLightningFinished);
		ResetOverclockMeter();
	}

	public void ResetOverclockMeter()
	{
		GetComponent<Player>().ResetOverclock();
	}

	public void ChainLightningStarted()
	{
		chainLightningFinished = true;
		isEnabled = false;
		GetComponent<Animator>().SetBool("chainLightningFinished", chainLightningFinished);
	}
	
	public List<GameObject> GetEnemiesToAttack()
	{
		//finding all enemies within the attack range specified in the stats array for the current level
		float attackRange = Range();
		
		Debug.Log("attack range = "+ attackRange);
		List<GameObject> PotentialTargets = new List<GameObject>();
		List<GameObject> EnemyList = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;

		foreach	(GameObject enemy in EnemyList)
		{
			float distance = Vector3.Distance(transform.position, enemy.transform.position);
			if (distance < attackRange)
				PotentialTargets.Add(enemy);
			else
				Debug.Log (enemy.name+ " not close enough range = " + attackRange + " level= "+level + " dist to enemy = "+ distance);
		}
		
		Debug.Log ("potential targets length = "+PotentialTargets.Count);
		List<GameObject> EnemiesToAttack = new List<GameObject>();
		int maxTargetsToAttack = MaxTargets();
		
		// This takes the first MaxTargets in-range enemies in list order, not the nearest: with a
		// limit of 2 and in-range enemies [C, A, B], C and A are struck.
		for (int i = 0; i < PotentialTargets.Count && i < maxTargetsToAttack; i++){
			EnemiesToAttack.Add(PotentialTargets[i].gameObject);
		}
		
		Debug.Log("enemies to attack length = "+EnemiesToAttack.Count);
		
		return EnemiesToAttack;
	}
	
	/// <summary>
	/// Each level picks the given number of new enemies around every target, then recurses with one
	/// fewer. With 2 iterations from enemy X, X gets two neighbours and each of those gets one
	/// more, up to five strikes counting X. Entries can be null when no suitable enemy is found.
	/// </summary>
	private List<Enemy> RecursiveBounce(int iteration, List<Enemy> targets, List<Enemy> ignore){
		if (iteration == 0){
			return new List<Enemy>();
		}
		List<Enemy> returnList = new List<Enemy>();
		foreach(Enemy target in targets){
			if (target != null){
				List<Enemy> bounceTargets = new List<Enemy>();
				ignore.Add (target);
				int layerMask = 1 << LayerMask.NameToLayer("Enemy");
				Collider[] cl = Physics.OverlapSphere (target.transform.position, BounceRange(), layerMask);
				GameObject[] go_array = new GameObject[cl.Length];
				for(int i = 0; i < cl.Length; i++){
					go_array[i] = cl[i].collider.gameObject;
				}
				for (int i = 0; i < iteration; i++){
					Enemy e = GetClosestEnemy(target.gameObject, go_array, ignore);
					bounceTargets.Add(e);
					ignore.Add (e);
				}
				returnList.AddRange (bounceTargets);
				returnList.AddRange (RecursiveBounce(iteration-1, bounceTargets, ignore));
			}
		}
		return returnList;
	}
	
	//function to get closest enemy from a given game object. USES RAYCASTING
	//adds all targets to list to check against
	private Enemy GetClosestEnemy(GameObject source, GameObject[] enemies, List<Enemy> ignore)
	{
		float distance = -1;
		Enemy closest = null;
		
		foreach (GameObject target in enemies){
			float temp = (target.transform.position - source.transform.position).magnitude;
			Enemy closer_enemy = target.GetComponent<Enemy>();
			//linecasting to target
			int layerMask = 1 << LayerMask.NameToLayer("Wall");
			// A wall on the line to the candidate, or a candidate already in ignore, turns this
			// candidate into null.
			if(Physics.Raycast(source.transform.position, target.transform.position - source.transform.position, temp, layerMask) || ignore.Contains (closer_enemy)){
				closer_enemy = null;
			}
			// While closest is still null, each entry overwrites both closest and distance, so the
			// first usable enemy wins regardless of distance; after that, only nearer usable
			// enemies replace it.
			if (closest == null){
				distance = temp;
				closest = closer_enemy;
			}
			else if ((temp < distance) && (closer_enemy != null))
			{
				distance = temp;
				closest = closer_enemy;
			}
		}
		if (closest != null){
			Debug.Log ("adding chain lightning");
			// Finding a target also queues its arc from the source, so callers get the visual and
			// the DoT as a side effect.
			StartCoroutine (AddLightningChainWithInterval (source, closest.gameObject));
		}
		
		return closest;

	}
	
	//returns all objects in a long cone to see who needs to take damage
	private GameObject[] ConeIntersection(Vector3 look_dir){
		//find all enemies in a specified Range to the proper side of the player
		GameObject[] return_list;
		List<GameObject> enemies = new List<GameObject> ();

		List<GameObject> EnemyList = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
		foreach	(GameObject enemy in EnemyList)
		{
			Vector3 aimVector = enemy.transform.position - gameObject.transform.position;
			//if enemy in front
			float coneAngle = Mathf.Acos (Vector3.Dot (aimVector.normalized, look_dir)) * Mathf.Rad2Deg;
			
			if (Mathf.Abs (coneAngle) <= aiming_tolerance && aimVector.magnitude <= Range()){
				enemies.Add (enemy.gameObject);
			}
		}
		return_list = new GameObject[enemies.Count];
		for (int i = 0; i < enemies.Count; i++)
		{
			return_list[i] = enemies[i];
		}
		
		return return_list;
	}
	
	private void DamageTargets(List<Enemy> targets)
	{
		float power = LightningStrength();
		
		foreach (Enemy target in targets)
		{
			Health health = target.gameObject.GetComponent<Health>();
			if (health != null)
				health.TakeDamage(power);
			
			if (level > 0)
				AddDoT(target);
		}
	}
	
	private void AddDoT(Enemy enemy)
	{
		float time = Duration();
		
		ChainLightningDoT shock = Instantiate(shock_DoT, enemy.transform.position, Quaternion.identity) as ChainLightningDoT;
		shock.damagePower = LightningStrength();
		shock.SetDuration(time);
		// Parenting happens before the DoT's Start, which reads transform.parent to find the Enemy
		// to freeze and the Health to damage.
		shock.transform.parent = enemy.transform;
	}
	
	private void AddLightningChain(GameObject A, GameObject B)
	{
		ChainLightningPositionTracker line = Instantiate(lightning_line, new Vector3(), Quaternion.identity) as ChainLightningPositionTracker;
		line.SetPoints(A, B);
		line.SetTimer(2f);
	}

	private IEnumerator AddLightningChainWithInterval(GameObject A, GameObject B)
	{
		// This waits frame by frame until the shared timestamp passes. Time.time is fixed within a
		// frame, so of several coroutines waking together, only the first proceeds.
		while (Time.time < timeForNextChainLightning)
		{
			yield return null;
		}
		// For example, three arcs queued at time 10 appear at 10, 10.5 and 11.
		timeForNextChainLightning = Time.time + lightningChainInterval;
		ChainLightningPositionTracker line = Instantiate(lightning_line, new Vector3(), Quaternion.identity) as ChainLightningPositionTracker;
		line.SetPoints(A, B);
		line.SetTimer(2f);
		// The DoT is skipped when B is the player or was destroyed while waiting.
		if (B != Globals.dickBox.player && B != null){
			AddDoT(B.GetComponent<Enemy>());
		}
	}
	
	/// <summary>
	/// A single switch for both invincibility and emission on every child particle system of
	/// ultraCircuitFx.
	/// </summary>
	public void ControUltraCircuitFX(bool value)
	{
		GetComponent<Health>().invincible = value;
		foreach (Transform child in ultraCircuitFx.transform)
		{
			child.gameObject.particleSystem.enableEmission = value;
		}
	}

	private void DisableUCFX()
	{
		ControUltraCircuitFX(false);
	}

	void Update()
	{
		// Q opens the activation window, and E raises the level by one, capped by LevelUp.
		if(Input.GetKeyDown(KeyCode.Q))
		{
			Activate();
		}
		if(Input.GetKeyDown(KeyCode.E))
		{
			LevelUp();
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		// Draws the current level's attack range in the editor.
		Gizmos.DrawWireSphere(transform.position, Range());
	}
}
