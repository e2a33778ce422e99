/*
 * A falling nuke. It starts at height 20 pointing down and falls with a speed that grows by 5 each
 * second. Touching a Ground-layer collider spawns an explosion that is removed after 1.5 s, and
 * the nuke itself is removed 0.25 s later.
 */
using UnityEngine;

public class Nuke : MonoBehaviour {

	public GameObject nuclearExplosionPrefab;
	private float fallSpeed = 3f;

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(transform.position.x, 20, transform.position.z);
		transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position -= Vector3.up * Time.deltaTime * fallSpeed;
		fallSpeed += Time.deltaTime * 5f;
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.layer == LayerMask.NameToLayer("Ground"))
		{
			Explode();
		}
	}

	void Explode()
	{
		GameObject m_NuclearBlast = Instantiate(nuclearExplosionPrefab, transform.position, Quaternion.identity) as GameObject;
		Destroy(m_NuclearBlast, 1.5f);
		// Turning the collider off keeps a second ground contact from spawning another explosion
		// during that 0.25 s delay.
		collider.enabled = false;
		Destroy(gameObject, 0.25f);
	}
}
