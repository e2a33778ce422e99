/*
 * Scream attack lasting 2.5 seconds that spawns a separate scream particle object lasting 5.
 * Emission follows whether the source still has health, and collider, damage and emission all
 * switch off once source is gone.
 */
using UnityEngine;

public class ProjectileBanshee : MonoBehaviour {

	public GameObject screamParticlesPrefab;

	private GameObject screamInstance;

	void Start () {
		Destroy(gameObject, 2.5f);
		screamInstance = Instantiate(screamParticlesPrefab, transform.position, transform.rotation) as GameObject;
		Destroy(screamInstance, 5f);
	}
	
	void Update () {
		// The centre moves 2.25 and the height grows 4.5 units per second, so the rear end stays
		// fixed while the front reaches 4.5 units further each second.
		GetComponent<CapsuleCollider>().center += new Vector3(0, 0, Time.deltaTime * 2.25f);
		GetComponent<CapsuleCollider>().height += Time.deltaTime * 4.5f;

		if(GetComponent<Projectile>().source == null)
		{
			print("source = null!");

			GetComponent<CapsuleCollider>().enabled = false;
			GetComponent<DamageBox>().enabled = false;
			screamInstance.particleSystem.enableEmission = false;
		}
		else
		{
			screamInstance.particleSystem.enableEmission = GetComponent<Projectile>().source.GetComponent<Health>().currentHealth > 0;
		}

		
	}
}
