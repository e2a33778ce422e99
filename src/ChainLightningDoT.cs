using UnityEngine;
using System.Collections;

public class ChainLightningDoT : MonoBehaviour {

	public float damagePower = 3.0f;
	private float duration;
	private Enemy target;
	private int targetOrigSpeed;
	private Quaternion targetOrigRot;
	
	void Start(){
		StartCoroutine("HurtTarget");
		//turn off ai of target;
		//look for component Enemy in parent
		target = transform.parent.GetComponent<Enemy>();
		if (target != null){
			targetOrigSpeed = target.GetSpeed();
			target.SetSpeed(0);
			targetOrigRot = target.transform.rotation;
			target.gameObject.GetComponent<EnemyAI>().StopAttacking();
			target.gameObject.GetComponent<EnemyAI>().enabled = false;
		}
	}
	
	IEnumerator HurtTarget(){
		
		// look for health component of parent, if found damage
		// if couldn't find component, destroy self
		Health target_health = transform.parent.GetComponent<Health>();
		if (target_health != null){
			target_health.TakeDamage(damagePower);
		}
		else{
			Destroy(this.gameObject);
		}
		
		//Set delay
		yield return new WaitForSeconds(1f);
		
		//Damage Again
		if (duration > 0.0f){
			StartCoroutine("HurtTarget");
		}
		
	}
	public void SetDuration(float f){
		duration = f;
	}
	private void Terminate(){
		if (target != null){
			target.SetSpeed(target.GetSpeed() * 2);
		}
		Destroy(this.gameObject);
	}
	
	void Update(){
		duration -= Time.deltaTime;
		//set back speed, then destroy
		if (duration <= 0.0f){
			if (target != null){
				target.SetSpeed(targetOrigSpeed);
				StopCoroutine("RandomRotation");
				target.transform.rotation = targetOrigRot;
				target.gameObject.GetComponent<EnemyAI>().enabled = true;
			}
			Destroy(this.gameObject);
		}
	}
	
	IEnumerator RandomRotation(){
		while (true){
			target.transform.Rotate(Vector3.one *Time.deltaTime*Random.Range(30.0f,90.0f)); 
			yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
		}
	}
}
