/*
 * Applies damage on contact to objects whose layer matches one of the listed layer names.
 * Collision and trigger entry play a pitched hit sound and enemy hit particles only while the
 * target has health above zero. They then send Bounce and TakeDamage to the target and
 * AttackSuccessful up the hierarchy. Trigger stay and particle collisions reuse the trigger path,
 * throttled by repeatDamgeTimeInterval when repeatDamage is set. A oneHit box keeps its collider
 * off until delay has counted down.
 */
using UnityEngine;

public class DamageBox : MonoBehaviour {


	public float damagePower;
	/// <summary>
	/// The layer names are resolved with LayerMask.NameToLayer on every contact; a name listed
	/// twice damages a matching target twice.
	/// </summary>
	public string[] layers;
	public int bouncePower = 5;
	public bool callBounce;
	public AudioClip weaponSound;
	public float soundVolume = 0.1f;
	public GameObject soundObject;
	
	public bool repeatDamage;
	private float nextDamageTime;
	public float repeatDamgeTimeInterval = 1.0f;
	
	public GameObject hitParticles;

	public float delay;
	public bool oneHit;

	public bool isEnemy;

	void Start () {
		nextDamageTime = 0f;

		if(isEnemy)
		{
			// Enemy boxes triple their scale while the GulliverMode hack is active; the hacks list
			// is expected to contain a GulliverMode entry.
			if(SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.GulliverMode).active)
			{
				transform.localScale = new Vector3(transform.localScale.x * 3, transform.localScale.y * 3, transform.localScale.z * 3);
			}
		}
	}
	
	void Awake () {
		// The collider is switched off before the first Update so a delayed oneHit box cannot hit
		// early.
		if(oneHit && delay > 0 && GetComponent<Collider>())
			GetComponent<Collider>().enabled = false;

	}

	void Update () {
		if(oneHit)
		{
			// Counts delay down each frame; from then on the collider is re-enabled every frame
			// while this component stays enabled.
			if(delay > 0)
			{
				delay -= Time.deltaTime;

				if(GetComponent<Collider>())
					GetComponent<Collider>().enabled = false;
			}
			else
			{
				if(GetComponent<Collider>())
					GetComponent<Collider>().enabled = true;
			}
		}
	}

	void OnCollisionEnter(Collision collision){
		for (int i = 0; i < layers.Length; i++){
			if (collision.gameObject.layer == LayerMask.NameToLayer(layers[i])){
				if(weaponSound != null){
					
					// Sound and particles need a Health with currentHealth above zero, so hits on
					// dead targets are silent; the damage below is sent regardless of health or
					// weaponSound.
					if(collision.gameObject.GetComponent<Health>() && collision.gameObject.GetComponent<Health>().currentHealth > 0f)
					{
						// The hit sound is a fresh object at the origin with its pitch randomised
						// between 0.8 and 1.1, destroyed after 2 seconds.
						GameObject sound = Instantiate(soundObject, Vector3.zero, Quaternion.identity) as GameObject;
						sound.GetComponent<AudioSource>().clip = weaponSound;
						sound.GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.1f);
						sound.GetComponent<AudioSource>().volume = soundVolume;
						sound.GetComponent<AudioSource>().Play();
						Destroy(sound, 2f);

						if(hitParticles != null && collision.gameObject.GetComponent<Enemy>())
						{
							GameObject bloodSplatter = Instantiate(hitParticles, collision.gameObject.GetComponent<Enemy>().particleSpawnPositionObject.transform.position, Quaternion.identity) as GameObject;
							Destroy(bloodSplatter, 3.0f);
						}

						// After its first live hit a oneHit box disables this component, which
						// stops Update from toggling the collider.
						if(oneHit)
							this.enabled = false;
					}
				}

				if(callBounce)
					collision.gameObject.SendMessage("Bounce", bouncePower, SendMessageOptions.DontRequireReceiver);

				// Both messages use DontRequireReceiver, so targets without Bounce or TakeDamage
				// are skipped silently; AttackSuccessful travels from this object up through its
				// parents.
				collision.gameObject.SendMessage("TakeDamage", damagePower, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessageUpwards("AttackSuccessful", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnTriggerEnter(Collider collision){
		for (int i = 0; i < layers.Length; i++){
			if (collision.gameObject.layer == LayerMask.NameToLayer(layers[i])){

				if(weaponSound != null)
				{

					if(collision.gameObject.GetComponent<Health>() && collision.gameObject.GetComponent<Health>().currentHealth > 0f)
					{
						GameObject sound = Instantiate(soundObject, Vector3.zero, Quaternion.identity) as GameObject;
						sound.GetComponent<AudioSource>().clip = weaponSound;
						sound.GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.1f);
						sound.GetComponent<AudioSource>().volume = soundVolume;
						sound.GetComponent<AudioSource>().Play();
						Destroy(sound, 2f);

						if(hitParticles != null && collision.gameObject.GetComponent<Enemy>())
						{
							GameObject bloodSplatter = Instantiate(hitParticles, collision.gameObject.GetComponent<Enemy>().particleSpawnPositionObject.transform.position, Quaternion.identity) as GameObject;
							Destroy(bloodSplatter, 3.0f);
						}
					}
				}
				
				if(callBounce)
					collision.gameObject.SendMessage("Bounce", bouncePower, SendMessageOptions.DontRequireReceiver);

				collision.gameObject.SendMessage("TakeDamage", damagePower, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessageUpwards("AttackSuccessful", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnTriggerStay (Collider other) {	
		RepeatingDamage(other);
	}
	
	void OnParticleCollision (GameObject other) {	
		// Particle collisions pass the other object's collider into the same throttled path.
		RepeatingDamage(other.GetComponent<Collider>());
	}
	
	/// <summary>
	/// Example: with an interval of 1, a contact at time 3.2 deals damage and sets the next allowed
	/// time to 4.2, and earlier contacts do nothing. nextDamageTime is shared by all targets, so
	/// damage to one target delays the others.
	/// </summary>
	void RepeatingDamage (Collider other) {
		if(!repeatDamage)
			return;
		if (Time.time > nextDamageTime) {
			OnTriggerEnter(other);
			nextDamageTime = Time.time + repeatDamgeTimeInterval;
		}
	}
}
