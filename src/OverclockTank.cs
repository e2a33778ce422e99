/*
 * Tank overclock: turns on a collider and invincibility for the level's length plus two seconds.
 * Above level 2 it then fires an AOE attack and the heavy-attack animation, and 0.1 s later
 * cancelOverclock turns it all off and resets the player's overclock.
 */
using UnityEngine;
using System.Collections;

public class OverclockTank : Overclock {
	public GameObject overclockCollider ;

	public bool armsOut ;

	public float[] overclockLengths ;
	
	public bool finisher = false;
	public bool slowTime = false;

	// Use this for initialization
	void Start () {
		base.Start() ;
	}
	
	public override void Activate () {

		StartCoroutine( UseOverclock() ) ;

	}

	public IEnumerator UseOverclock() {
		
		isEnabled = true ;

		overclockCollider.SetActive(true);

		StartCoroutine( GetComponent<Health>().CoBeInvincible( overclockLengths[level] + 2f ) ) ;

		GetComponent<Player>().overclockCharge = 0 ;

		yield return new WaitForSeconds(overclockLengths[level]);

		if(level > 2){
			GetComponent<Player>().ActivateAOEAttack() ;
			GetComponent<Animator>().SetBool("heavyAttackButtonDown", true);
		}

		Invoke("cancelOverclock" , 0.1f) ;
	}

	public void cancelOverclock() {
		isEnabled = false;
		overclockCollider.SetActive(false);
		// Invincibility ends here, before the extra two seconds given to CoBeInvincible have
		// passed.
		GetComponent<Health>().invincible = false;
		GetComponent<Player>().ResetOverclock() ;
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.O)) {
			// The O key starts the coroutine directly, even while another run is still going.
			StartCoroutine( UseOverclock() ) ;
		}
	}

	void OnGUI(){

	}
}
