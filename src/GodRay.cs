/*
 * A god-ray volume that, while canBeControlled is set, is steered by the player's movement input
 * inside a box around its parent. Enemies entering its trigger, unless HUGE, heal the priest by
 * their full max health and are killed through GodRayDie. A physical collision with an enemy
 * instead heals by the ray's own DamageBox power. DisableGodRay ends the ray by deactivating the
 * object.
 */
using UnityEngine;
using System.Collections;

public class GodRay : MonoBehaviour
{
	private Transform myTransform;
	private Color startColor;
	private Color clear;
	private Color semiTransparent;

	public bool canBeControlled;
	
	public float animDuration = 5f;
	public float godRayDuration = 10f;
	
	//control related
	public float movementSpeed = 1;
	public Vector3 maxBounds = Vector3.one / 2;
	private Player playerScript;
	private Vector3 movementVector;
	
	
	void Start()
	{
		
		myTransform = transform;
		// The Player script is cached once here; Move reads its movement vector on every
		// controlled frame.
		playerScript = Globals.dickBox.player.GetComponent<Player>();
	}
	
	void Update()
	{
		if (canBeControlled)
			Move();
	}
	
	void Move()
	{
		Debug.Log("in god ray move");

		movementVector = playerScript.GetMovementVector();
		Debug.Log("god ray movement vector = " + movementVector);

		GetComponent<CharacterController>().Move(movementVector * movementSpeed * Time.deltaTime);
		// Clamping after the move keeps each local axis within plus or minus maxBounds; with the
		// default 0.5, a local x of 0.8 snaps back to 0.5.
		myTransform.localPosition = new Vector3(Mathf.Clamp(myTransform.localPosition.x, -maxBounds.x, maxBounds.x), Mathf.Clamp(myTransform.localPosition.y, -maxBounds.y, maxBounds.y), Mathf.Clamp(myTransform.localPosition.z, -maxBounds.z, maxBounds.z));
	}
	
	
	IEnumerator LerpToColor(Color newColor)
	{
		float elapsedTime = 0.0f;
		Color startingColorBeforeLerp = renderer.material.color;
		
		newColor = new Color(newColor.r, newColor.g, newColor.b, 0.2f);

		while(elapsedTime < animDuration)
		{
			renderer.material.color = Color.Lerp(startingColorBeforeLerp, newColor, (elapsedTime / animDuration));
			elapsedTime += Time.deltaTime;
			
			yield return null;
		}
	}

	
	//called in animation for the right timing
	public void Appear()
	{

	}
	
	//called in animation
	public void Disappear()
	{

	}

	
	//called in animation
	public void DisableGodRay()
	{
		gameObject.SetActive(false);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			Debug.Log("calling regain health");
			Globals.dickBox.player.GetComponent<OverclockPriest>().RegainHealth(gameObject.GetComponent<DamageBox>().damagePower);
		}
		
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			// HUGE enemies pass through unharmed and give no health.
			if(collision.GetComponent<Enemy>().size == Enemy.EnemySize.HUGE)
				return;
			
			Debug.Log("calling regain health");
			Globals.dickBox.player.GetComponent<OverclockPriest>().RegainHealth(collision.gameObject.GetComponent<Health>().maxHealth);
			collision.GetComponent<Enemy>().GodRayDie();
		}
		
	}
	

}
