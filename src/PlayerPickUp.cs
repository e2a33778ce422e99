/*
 * A pickup that settles onto the ground and grants one effect to the player. Each frame it eases
 * down toward the ground below it. Touching the player plays its sound once and sets the
 * Animator's "open" flag. PickupPrefab applies the effect separately: it spawns the matching
 * prefab, frees the spawner slot and destroys the pickup.
 */
using UnityEngine;

public class PlayerPickUp : MonoBehaviour {
	public PlayerPickUps thisPlayerPickup;
	public GameObject decoyPrefab;
	public GameObject electricalFieldPrefab;
	public GameObject nukePrefab;
	public GameObject healthPackPrefab;
	public GameObject speedBoostPrefab;

	public float radDropSpeed = 5f;
	public int gold = 10; 
	public int healthBoost = 25;
	public int speedBoost = 70;
	public float decoyTime = 10f;

	private Transform myTransform;
	private bool pickedUp;
	/// <summary>
	/// Stays -1 until SetRADSpawnPos stores the spawner slot; the slot is handed back to
	/// ClearRADSpawnLoc when the pickup is used.
	/// </summary>
	public int radSpawnPos = -1;

	void Start()
	{
		myTransform = transform;
	}

	void Update()
	{
		RaycastHit hit;
		// The ray only hits the Ground layer up to 100 units below, so with no hit the pickup
		// stays where it is.
		int layerMask = 1 << LayerMask.NameToLayer("Ground");
		if(Physics.Raycast(myTransform.position, Vector3.down, out hit, 100f, layerMask))
		{
			// The target y is the hit point plus half the scale height. For example, a hit at y 0
			// with scale y 1 gives 0.5, reached at radDropSpeed units per second.
			myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(myTransform.position.x, hit.point.y + myTransform.localScale.y / 2f, myTransform.position.z), Time.deltaTime * radDropSpeed);
		}
	}

	/// <summary>
	/// Solid collisions run through the same player check as triggers.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		OnTriggerEnter(collision.collider);
	}


	void DisableAudio() {
		audio.enabled = false;
	}
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == LayerMask.NameToLayer("Player") && !pickedUp)
		{
			if(audio.enabled) {
				audio.Play();
				// Disabling the AudioSource after half a second stops this branch from playing it
				// again.
				Invoke("DisableAudio", .5f);
			}
			gameObject.GetComponent<Animator>().SetBool("open", true);
			// The pickedUp flag keeps later contacts from reopening the pickup.
			pickedUp = true;
		}
	}

	public void SetRADSpawnPos(int pos) {
		radSpawnPos = pos;
	}
	public void PickupPrefab()
	{
		audio.Play();
		// A value with no case here plays the sound but leaves the pickup and its spawner slot in
		// place.
		switch(thisPlayerPickup)
		{
			case PlayerPickUps.HealthPack:
				// send message to player and let it regulate max health
				Debug.Log("Picked up HEALTH PACK");
				// The health amount is sent as a float, while the speed boost below is sent as an
				// int.
				Globals.dickBox.player.SendMessage("PickUpHealth", (float)healthBoost, SendMessageOptions.DontRequireReceiver);
				// Effect prefabs are parented to the player so they move with it.
				GameObject m_HealthPack = Instantiate(healthPackPrefab, Globals.dickBox.player.transform.position, Quaternion.identity) as GameObject;
				m_HealthPack.transform.parent = Globals.dickBox.player.transform;
				Globals.dickBox.radSpawner.GetComponent<RADSpawner>().ClearRADSpawnLoc(radSpawnPos);
				Destroy(gameObject);
				break;
			case PlayerPickUps.SpeedBoost:
				Debug.Log("Picked up SPEED BOOST");
				// send message to player script to toggle speed
				Globals.dickBox.player.SendMessage("SpeedBoost", speedBoost, SendMessageOptions.DontRequireReceiver);
				GameObject m_SpeedBoost = Instantiate(speedBoostPrefab, Globals.dickBox.player.transform.position, Quaternion.identity) as GameObject;
				m_SpeedBoost.transform.parent = Globals.dickBox.player.transform;
				Globals.dickBox.radSpawner.GetComponent<RADSpawner>().ClearRADSpawnLoc(radSpawnPos);
				Destroy(gameObject);
				break;
			case PlayerPickUps.ElectricalField:
				Debug.Log("Picked up an ELECTRICAL FIELD");
				GameObject m_Field = Instantiate(electricalFieldPrefab, Globals.dickBox.player.transform.position, Quaternion.identity) as GameObject;
				m_Field.transform.parent = Globals.dickBox.player.transform;
				Globals.dickBox.radSpawner.GetComponent<RADSpawner>().ClearRADSpawnLoc(radSpawnPos);
				Destroy(gameObject);
				break;
			case PlayerPickUps.Nuke:
				Debug.Log("Launched a NUKE");
				// Unlike the other cases, the nuke spawns at the pickup's own position and is not
				// parented.
				Instantiate(nukePrefab, transform.position, Quaternion.identity);
				Globals.dickBox.radSpawner.GetComponent<RADSpawner>().ClearRADSpawnLoc(radSpawnPos);
				Destroy(gameObject);
				break;
		}
	}
}
