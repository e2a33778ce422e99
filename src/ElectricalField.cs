/*
 * Runs a shield that spins, grows from its spawn scale toward a size chosen by the player's
 * character, and after a set time shrinks to nothing and destroys itself. Start picks the size,
 * makes the player invincible and schedules DestroyShield; Update drives the scale and waits for
 * it to cross zero. On every physics step that something on a listed layer overlaps the trigger,
 * it is damaged and optionally bounced, and the parent is told the attack landed.
 */
using UnityEngine;

public class ElectricalField : MonoBehaviour
{
	public Vector3 targetScale; // This will either be zero or some desired size.
	private Vector3 tempScale;
	private Transform myTransform;
	private bool destroyingShield;
	public int damagePower; // The magnitude of force to be applied to a Health object when the shield touches it.
	public string[] layers; // An array of the layer names that will be effected by the shield collider.
	public bool callBounce; // Whether or not to send a message to objects with a Health script telling them to bounce.
	public AudioClip zapSound; // The sound to play when touching things.
	public GameObject soundObject; // The sound object prefab to play the sound from.
	private float scalingSpeed = 6; // The speed for animating the scale.
	
	// How long to leave the shield up before destroying it.
	public float duration = 5;
	
	// A magintude for use with callBounce. Should be a whole number.
	public int bouncePower = 5;
	
	void Start ()
	{	
		// Get the start scale.
		myTransform = transform;
		// tempScale is the working copy that AnimateToTargetScale steps each frame, so it must
		// start from the real scale or the first frame would jump.
		tempScale = myTransform.localScale;
		
		// Set the target scale.
		SetTargetScaleForPlayerType();
		
		// Start the player's invincibility for the duration of the shield.
		Globals.dickBox.player.GetComponent<Health>().CoBeInvincible(duration);
		
		// Tell the script to destroy the shield after the duration has lapsed.
		Invoke("DestroyShield", duration);
		
		// Be invincible during the duration of the shield.
		Globals.dickBox.player.GetComponent<Health>().BeInvincible(duration);
	}
	
	void Update ()
	{
		// Animate the scale towards the target scale.
		AnimateToTargetScale();
		
		// Always be rotating around it's y axis.
		transform.rotation = Quaternion.Euler(0 , Time.time * 30 , 0);
		
		// Destroy the gameObject if we're supposed to.
		if (destroyingShield)
		{
			// The shrink branch of AnimateToTargetScale never stops on its own, because a squared
			// magnitude is never below zero, so this check is what ends the shield once x passes
			// zero.
			if (myTransform.localScale.x <= 0)
				Destroy(gameObject);
		}
	}
	
	// This method grows or shrinks it's localScale towards it's targetScale.
	void AnimateToTargetScale()
	{
		// Grows by 6 per second on each axis while the squared size is at most the target's; the
		// check comes before the step, so the last frame overshoots slightly. Growing from 1 to 9
		// takes about 1.3 seconds.
		if (!destroyingShield && (myTransform.localScale.sqrMagnitude <= targetScale.sqrMagnitude))
		{
			tempScale.x += scalingSpeed * Time.deltaTime;
			tempScale.y += scalingSpeed * Time.deltaTime;
			tempScale.z += scalingSpeed * Time.deltaTime;
			myTransform.localScale = tempScale;
		}
		
		if (destroyingShield && (myTransform.localScale.sqrMagnitude >= targetScale.sqrMagnitude))
		{
			tempScale.x -= scalingSpeed * Time.deltaTime;
			tempScale.y -= scalingSpeed * Time.deltaTime;
			tempScale.z -= scalingSpeed * Time.deltaTime;
			myTransform.localScale = tempScale;
		}
	}
	
	// Takes the player's type and sets the targetScale accordingly.
	public void SetTargetScaleForPlayerType()
	{
		// A character missing from this switch leaves targetScale at its inspector value.
		switch (Globals.dickBox.player.GetComponent<Player>().thisPlayerType)
		{
			case Characters.Dozer:
				targetScale = new Vector3(9, 9, 9);
			break;
			case Characters.Bolts:
				targetScale = new Vector3(8, 8, 8);
			break;
			case Characters.TripleA:
				targetScale = new Vector3(6, 6, 6);
			break;
			case Characters.UltraCircuit:
				targetScale = new Vector3(6, 6, 6);
			break;
		}
	}
	
	// A public method that makes the shield begin destroying.
	public void DestroyShield()
	{
		destroyingShield = true;
		targetScale = Vector3.zero;
	}
	
	// If anything tries to touch the shield while it's up.
	void OnTriggerStay (Collider collision)
	{
		// Run check over everything in the layer array.
		for (int i = 0; i < layers.Length; i++)
		{
			// Find out if the layer of the object entering the collider is in our affected layers.
			if (collision.gameObject.layer == LayerMask.NameToLayer(layers[i]))
			{
				// Play sounds here.
				if (zapSound != null && collision.gameObject.GetComponent<Health>() && collision.gameObject.GetComponent<Health>().currentHealth > 0)
				{
					// Instantiate the sound prefab.
					GameObject zapGO = Instantiate(soundObject, Vector3.zero, Quaternion.identity) as GameObject;
					
					// Give the sound prefab the zap sound.
					zapGO.GetComponent<AudioSource>().clip = zapSound;
					
					// Make it pitch shift.
					zapGO.GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.1f);
					
					// Play it.
					zapGO.GetComponent<AudioSource>().Play();
					
					// Destroy the go.
					Destroy(zapGO, 2);
				}
				
				// If we're set to call the bounce method on the target.
				if (callBounce)
					collision.gameObject.SendMessage("Bounce", bouncePower, SendMessageOptions.DontRequireReceiver);
					
				// Call the TakeDamage method and pass in the damagePower.
				collision.gameObject.SendMessage("TakeDamage", (float)damagePower, SendMessageOptions.DontRequireReceiver);
				
				// Notify whatever this object is attached to that it's attack was successful.
				gameObject.SendMessageUpwards("AttackSuccessful", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
