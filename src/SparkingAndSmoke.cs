/*
 * Activates the first child while health is at most 20% of max.
 */
using UnityEngine;

public class SparkingAndSmoke : MonoBehaviour {
	
	public Health healthScript;

	void Update()
	{
		transform.GetChild(0).gameObject.SetActive(healthScript.currentHealth/healthScript.maxHealth <= 0.2f);
	}
	}
