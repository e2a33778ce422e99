/*
 * Moves a projectile straight ahead each frame, keeps it 2 units above flat ground and removes it
 * on the first non-ground hit. Start schedules its destruction after 3 seconds, flattens the pitch
 * so flight stays level, and builds a mask for the Ground layer only. With destroyOnHit set, a hit
 * hides the renderer, collider and trail at once, spawns a collision effect lasting 1.5 seconds
 * and destroys the projectile 0.01 seconds later.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {

	public float movementSpeed;
	public bool destroyOnHit = true;
	public GameObject source;
	public GameObject weaponSource;

	public GameObject collisionEffect;

	private int layerMask;
	private RaycastHit hit;

	void Start () {
		Destroy (gameObject, 3f);
		Vector3 temp = transform.eulerAngles;
		temp.x = 0;
		transform.eulerAngles = temp;
		layerMask = 1 << LayerMask.NameToLayer("Ground");
	}
	
	void Update () {
		transform.position += transform.forward * movementSpeed * Time.deltaTime;
		// Casts 10 units down; only surfaces whose normal is within about 25 degrees of up (dot
		// above 0.9) snap the height, so steep slopes and walls leave it unchanged.
		if (Physics.Raycast (transform.position, Vector3.down, out hit, 10f, layerMask)) {
			if(Vector3.Dot(hit.normal, Vector3.up) > .9F){
				transform.position = hit.point + new Vector3(0,2,0);
			}
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.gameObject.layer == LayerMask.NameToLayer ("Ground"))
			return;

		if(destroyOnHit){
			Destroy (this.gameObject, .01f);

			if(renderer != null)
				renderer.enabled = false;

			GetComponent<Collider>().enabled = false;

			if(GetComponent<TrailRenderer>())
				GetComponent<TrailRenderer>().enabled = false;
			
			if(collisionEffect != null){
				GameObject burst = Instantiate(collisionEffect, transform.position, Quaternion.identity) as GameObject;
				Destroy(burst, 1.5f);
			}
		}
	}
	
	void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.layer == LayerMask.NameToLayer ("Ground"))
			return;

		if(destroyOnHit){
			Destroy (this.gameObject, .01f);

			if(renderer != null)
				renderer.enabled = false;

			GetComponent<Collider>().enabled = false;

			if(GetComponent<TrailRenderer>())
				GetComponent<TrailRenderer>().enabled = false;
			
			if(collisionEffect != null){
				GameObject burst = Instantiate(collisionEffect, transform.position, Quaternion.identity) as GameObject;
				Destroy(burst, 1.5f);
			}
		}
	}
}
