/*
 * Priest overclock: activation shows the god ray, makes the player invincible for the duration
 * plus two seconds and each frame tags nearby enemies with PriestCollideandDie. The level indexes
 * the radius and duration arrays and sets how much health RegainHealth may give back per
 * activation. When the duration ends, DeactivateGodRay stops the effects, resets the overclock and
 * kills every tagged enemy.
 */
using UnityEngine;
using System.Collections;

public class OverclockPriest : Overclock {

	public GameObject godRay ;
	public int[] radiusOfInfluences ;
	float healthRegained ;
	/// <summary>
	/// At -1 before the first activation, RegainHealth returns at once because 0 is already at
	/// least -1.
	/// </summary>
	float maxRegainableHealth = -1f ;
	Health playerHealthScript ;
	public int[] durations ;

	public GameObject aaaShield ;

	protected override void Start(){
		base.Start() ;
		base.Initialize() ;
		Invoke("Initialize", 0.1f) ;

		isEnabled = false ;
	}

	void Initialize(){
		playerHealthScript = Globals.dickBox.player.GetComponent<Health>() ;
	}

	int GetRadiusOfInfluence(){
		return radiusOfInfluences[level] ;
	}

	float GetMaxRegainableHealth(){

		float maxHealth = playerHealthScript.maxHealth ;

		// 0 and 1 both allow 0 health to be regained (because green health ahooy)
		if(level == 0){
			return 0f ;
		}
		else if(level == 1){
			return 0f ;
		}
		else if(level == 2){
			// With 90 max health, level 2 lets 30 be regained.
			return maxHealth/3 ;
		}
		else if(level == 3){
			return maxHealth/2 ;
		}
		else if(level == 4){
			return maxHealth/2 ;
		}
		else if(level == 5){
			return maxHealth ;
		}
		else{
			Debug.LogError("Invalid level value") ;
			// The -1 result makes RegainHealth treat the cap as already reached.
			return -1f ;
		}
	}

	int GetDuration(){
		return durations[level] ;
	}

	public override void Activate(){
		GetComponent<Player>().overclockCharge = 0 ;
		isEnabled = true ;

		godRay.SetActive(true) ;
		godRay.transform.localPosition = Vector3.zero ;
		// Stopping before playing restarts the particles from the start if they were still
		// running.
		godRay.particleSystem.Stop() ;
		godRay.particleSystem.Play() ;
		maxRegainableHealth = GetMaxRegainableHealth() ;
		healthRegained = 0f ;

		int duration = GetDuration() ;

		// at level 5, make the god ray controllable and spawn a shield
		if(level == 5){
			godRay.GetComponent<GodRay>().canBeControlled = true ;
			// The shield is parented to the player so it follows them, and it gets the same
			// duration as the god ray.
			GameObject shieldInst = Instantiate( aaaShield, gameObject.transform.position, Quaternion.identity) as GameObject ;
			shieldInst.transform.parent = gameObject.transform ;
			shieldInst.GetComponent<ElectricalField>().duration = duration;
		}
		StartCoroutine(GrabEnemies(duration)) ;
		GetComponent<Health>().BeInvincible(duration + 2f ) ;
		Invoke("DeactivateGodRay",duration) ;
	}

	void DeactivateGodRay(){
		isEnabled = false ;
		godRay.particleSystem.Stop() ;
		// The object is switched off 0.1 s after emission stops.
		Invoke("DisableGodRayGO", 0.1f) ;
		GetComponent<Player>().StopOverclockLoopSound() ;
		GetComponent<Player>().ResetOverclock() ;
		DestroyAllFloatingEnemies() ;

	}

	void DestroyAllFloatingEnemies(){
		// Every enemy tagged by GrabEnemies carries PriestCollideandDie, so this finds and kills
		// all of them.
		PriestCollideandDie[] pcdList = FindObjectsOfType(typeof( PriestCollideandDie )) as PriestCollideandDie[];
		foreach(PriestCollideandDie p in pcdList){
			p.gameObject.GetComponent<Enemy>().GodRayDie() ;
		}
	}

	void DisableGodRayGO(){
		godRay.SetActive(false) ;
	}

	IEnumerator GrabEnemies(float duration){
		float startingTime = Time.time ;
		while(Time.time - startingTime < duration){
			int enemiesOnly = 1 << LayerMask.NameToLayer("Enemy") ;
			Collider[] hitColliders = Physics.OverlapSphere(transform.position, GetRadiusOfInfluence(), enemiesOnly) ;
			for( int i = 0; i < hitColliders.Length; i++){
				// Enemies already tagged, those with QuanolioAI and HUGE ones are skipped, so each
				// enemy gets the component at most once.
				if ( null == hitColliders[i].gameObject.GetComponent<PriestCollideandDie>() 
				    && null == hitColliders[i].gameObject.GetComponent<QuanolioAI>() 
				    && hitColliders[i].GetComponent<Enemy>().size != Enemy.EnemySize.HUGE ){
					hitColliders[i].gameObject.AddComponent<PriestCollideandDie>() ;
					Debug.Log("attaching priest collide and die") ;
				}
			}
			yield return null ;
		}
	}

	public void RegainHealth(float healthAmt){
		float holdMaxRegainableHealth = maxRegainableHealth ;
		if(healthRegained >= holdMaxRegainableHealth){
			return ;
		}

		else if(healthRegained < holdMaxRegainableHealth){
			// Example: cap 30, regained 25, amount 10 goes to the else branch, which gives 5 and
			// brings the total to 30.
			if(healthRegained + healthAmt <= holdMaxRegainableHealth){
				playerHealthScript.PickUpHealth(healthAmt) ;
				healthRegained += healthAmt ;
			}
			else{
				playerHealthScript.PickUpHealth(holdMaxRegainableHealth - healthRegained) ;
				healthRegained += (holdMaxRegainableHealth - healthRegained) ;
			}
		}
	}
	
	void Update () {
		// The P key calls Activate with no charge check.
		if(Input.GetKeyDown(KeyCode.P)){
			Activate() ;
		}
	}
	
}
