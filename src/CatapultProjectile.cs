/*
 * On spawn, adds two more spread projectiles at this position, rotated 15 degrees either way about
 * their local up axis, keeping the prefab's own damage.
 */
using UnityEngine;

public class CatapultProjectile : MonoBehaviour {

	public GameObject spreadProjectilePrefab;

	void Start () {
		GameObject leftArrow = Instantiate(spreadProjectilePrefab, transform.position, transform.rotation) as GameObject;
		GameObject rightArrow = Instantiate(spreadProjectilePrefab, transform.position, transform.rotation) as GameObject;

		leftArrow.transform.Rotate(0f, 15f, 0f);
		rightArrow.transform.Rotate(0f, -15f, 0f);
	}
}
