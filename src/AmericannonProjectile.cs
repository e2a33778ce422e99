/*
 * On spawn, adds two copies of the spread prefab at this projectile's position, turned 10 degrees
 * either way about world up, each carrying 65% of this shot's damage.
 */
using UnityEngine;

public class AmericannonProjectile : MonoBehaviour {

	public GameObject spreadProjectilePrefab;
	public float spreadDamage;
	public float spreadDamage02;



	void Start(){
		SpawnSpread();
	}
	void SpawnSpread () {
		GameObject leftSpread = Instantiate(spreadProjectilePrefab, transform.position, transform.rotation) as GameObject;
		GameObject rightSpread = Instantiate(spreadProjectilePrefab, transform.position, transform.rotation) as GameObject;

		spreadDamage = GetComponent<DamageBox>().damagePower * 0.65f;
		// Example: a damagePower of 40 gives each side copy 26.
		spreadDamage02 = GetComponent<DamageBox>().damagePower * 0.5f;

		leftSpread.GetComponent<DamageBox>().damagePower = spreadDamage;
		rightSpread.GetComponent<DamageBox>().damagePower = spreadDamage;

		leftSpread.transform.Rotate(0f, 10f, 0f, Space.World);
		rightSpread.transform.Rotate(0f, -10f, 0f, Space.World);
	}
}
