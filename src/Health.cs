/*
 * Tracks hit points clamped to 0..maxHealth, with an invincibility window of hurtDelay seconds
 * after each damaging hit. TakeDamage notifies GotHit listeners and subtracts the amount. It sends
 * Die only on the hit that takes health from above zero to zero. PickUpHealth caps at maxHealth
 * and pushes the new values to the HUD.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {
    public float baseHealth;
	public float maxHealth;
	public float currentHealth;
	public bool invincible;
    public float hurtDelay;
    public ParticleEmitter greenBlood;
	// When the longest running invincibility ends; a shorter one that ends earlier leaves it on.
	float invincibleUntil;
	

    public void TakeDamage ( float damageAmount) {
        gameObject.SendMessage("GotHit", SendMessageOptions.DontRequireReceiver);
        bool alive = (currentHealth > 0);
		// Zero or negative amounts always apply, even while invincible, so they act as healing.
		// For example, -5 at 8 of 10 gives 10 after clamping.
		if ( !invincible || damageAmount <= 0 ) {
			currentHealth -= damageAmount;
            currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);

            if (damageAmount > 0 && hurtDelay > 0)
            {
                StartCoroutine(CoBeInvincible(hurtDelay));
            }
		}
		if ( alive && currentHealth <= 0 ) {
            gameObject.SendMessage("Die");
		}
	}

    public void Heal()
    {
        currentHealth = maxHealth;
    }

    public IEnumerator CoBeInvincible (float duration)
	{
		invincible = true;
		invincibleUntil = Mathf.Max(invincibleUntil, Time.time + duration);
		yield return new WaitForSeconds (duration);
		if (Time.time >= invincibleUntil)
			invincible = false;
	}

	public void BeInvincible( float duration ){
		StartCoroutine(CoBeInvincible ( duration ) );
	}

    public void PickUpHealth(float healthAmt){

        if (currentHealth + healthAmt <= maxHealth) {
            currentHealth += healthAmt;
        } else {
            currentHealth = maxHealth;
        }
        Globals.dickBox.hudManager.SyncHealth (currentHealth, maxHealth);
    }

	public void Update(){
	}
}
