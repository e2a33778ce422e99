/*
 * Fires the animator's idleTrigger on enable, then again after each 15 seconds the component stays
 * enabled.
 */
using UnityEngine;

public class ExtraIdle : MonoBehaviour {

	private float idleTimer;
	private Animator animator;

	void OnEnable(){
		animator = this.gameObject.GetComponent<Animator>();
		animator.SetTrigger("idleTrigger");
		idleTimer = 0.0f;
	}

	void Update(){
		idleTimer += Time.deltaTime;
		if (idleTimer > 15.0f){
			animator.SetTrigger("idleTrigger");
			idleTimer = 0.0f;
		}
	}
}
