/*
 * Flies a chip at an enemy, then turns that enemy against the others for a limited time. SetTarget
 * and SetTimer are expected before the first Update. The chip homes in, attaches on contact, flips
 * the host's weapon to hurt enemies at double power, and points its AI at the nearest other enemy.
 * While attached, the timer runs down and the host is retargeted whenever its victim is gone.
 * SelfDestruct damages the host, reverses the weapon changes and sends it back at the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class MindControlChip : MonoBehaviour
{
	public GameObject deathExplosion;
	public GameObject mindControlParticleCloud;

	private Enemy target;
	private EnemyAI target_ai;
	private bool attached;
	private float speed;
	private float bonusHP;
	private float bonusATK;
	private Enemy.EnemySize viable_size;
	private float timer;

	// Use this for initialization
	void Start ()
	{
		attached = false;
		// At 15 units per second and 60 fps the chip moves 0.25 units per frame, small enough not
		// to skip past the 1-unit attach radius.
		speed = 15.0f;

	}

	// Update is called once per frame
	void Update ()
	{
		if (!attached){
			// The target died on the way: nothing to attach to.
			if (target == null){
				Destroy(gameObject);
				return;
			}
			//if close, attach
			if ((transform.position-target.transform.position).magnitude < 1.0f)
			{
				Attach();
			}
			Vector3 velocity = (target.transform.position - transform.position).normalized * speed;
			transform.position += velocity * Time.deltaTime;
		}
		else{
			timer -= Time.deltaTime;

			// When the host's current victim is gone, a new one is picked; if no other enemy
			// remains, that search self-destructs the chip.
			if (target_ai.target == null)
			{
				FindClosestEnemyToTarget();
			}

			if (timer <= 0){
				SelfDestruct();
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (attached)
		{
			return;
		}

		GameObject go = collision.gameObject;
		if (go == target.gameObject){
			Attach();
		}
	}

	protected void Attach ()
	{
		// Parenting makes the chip move with the host; SelfDestruct clears the parent, which
		// Attach checks below.
		transform.parent = target.transform;
		attached = true;

		List<GameObject> enemy_list = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
		foreach (GameObject enemy_iter in enemy_list)
		{
			// Every enemy's AI is told to refresh its mind-controlled target, both here and again
			// after SelfDestruct.
			enemy_iter.GetComponent<Enemy>().AIScript.GetMindControlledTarget();
		}

		if(target_ai.gameObject.GetComponent<WraithAI>() != null)
		{
			target_ai.gameObject.GetComponent<WraithAI>().mindControlled = true;
		}

		target_ai.GetComponent<Enemy>().weaponObject.gameObject.layer = LayerMask.NameToLayer("HurtEnemy");
		target_ai.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().layers[0] = "Enemy";
		// This doubling is undone by the halving in SelfDestruct, so a power of 5 goes to 10 and
		// back to 5; each Attach has to be matched by exactly one SelfDestruct.
		target_ai.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().damagePower *= 2;

		// With no other enemy to turn on, the chip lets go here and undoes the lines above.
		FindClosestEnemyToTarget();
		// A null parent means SelfDestruct has already run, so no trail or cloud is spawned.
		if (transform.parent == null){
			return;
		}

		Invoke("DeactivateTrail", 0.25f);
		GameObject g = Instantiate(mindControlParticleCloud, target_ai.transform.position + (Vector3.up * 3), Quaternion.Euler(270,0,0)) as GameObject;
		g.transform.parent = target_ai.transform;
		// The cloud lasts for the full timer, which only starts counting down once the chip is
		// attached.
		Destroy(g, timer);
	}

	public void DeactivateTrail()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}

	protected void FindClosestEnemyToTarget ()
	{
		//Find the closest enemy
		List<GameObject> enemy_list = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
		float distance = -1;
		GameObject closest = null;

		foreach (GameObject enemy_iter in enemy_list)
		{
			if (enemy_iter.GetComponent<Enemy>() == target)
			{
				continue;
			}
			// The first candidate seeds the minimum; later ones replace it only when strictly
			// nearer, so ties keep the earlier list entry.
			if (closest == null)
			{
				closest = enemy_iter;
				distance = (enemy_iter.transform.position - target.transform.position).magnitude;
				continue;
			}

			float temp;
			if ((temp = (enemy_iter.transform.position - target.transform.position).magnitude) < distance)
			{
				distance = temp;
				closest = enemy_iter;
			}				
		}
		if (closest == null){
			SelfDestruct();
			return;
		}
		//Target Closest Enemy
		target_ai.SetTarget(closest.gameObject);
	}

	public void SetTarget(GameObject g){
		target = g.GetComponent<Enemy>();
		if (target == null){
			MonoBehaviour.print("Control Chip attached to a non-enemy!!");
		}
		
		//get enemy AI
		target_ai = g.GetComponent<EnemyAI>();
		if (target_ai == null){
			MonoBehaviour.print("Control Chip attached to enemy without AI!");
		}
	}

	public void SelfDestruct(){
		Instantiate(deathExplosion, transform.position, Quaternion.identity);
		target.healthComponent.TakeDamage(3.0f);
		target_ai.SetTarget(Globals.dickBox.player);
		transform.parent = null;

		if(target_ai.gameObject.GetComponent<WraithAI>() != null)
		{
			target_ai.gameObject.GetComponent<WraithAI>().mindControlled = false;
		}

		target_ai.GetComponent<Enemy>().weaponObject.gameObject.layer = LayerMask.NameToLayer("HurtPlayer");
		target_ai.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().layers[0] = "Player";
		target_ai.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().damagePower /= 2;

		// Destroy takes effect at the end of the frame, so the notification loop below still runs.
		Destroy (gameObject);

		List<GameObject> enemy_list = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
		foreach (GameObject enemy_iter in enemy_list)
		{
			enemy_iter.GetComponent<Enemy>().AIScript.GetMindControlledTarget();
		}	
	}

	public void SetTimer(float t)
	{
		timer = t;
	}

	public void SetLevel(int l)
	{
	}
}
