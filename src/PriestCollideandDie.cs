/*
 * Takes over an enemy hit by the god ray. It turns off EnemyAI and lifts the enemy to moveUp above
 * the ray, then chases the ray at that height while tilting 90° about its forward axis. Start must
 * set the target, height and rotation first.
 */
using UnityEngine;
using System.Collections;

public class PriestCollideandDie : MonoBehaviour {

	public Transform target;
	public float moveUp = 1.5f;
	public float speed = 10f;
	private float targetYPos;
	private Transform myTransform;
	private Quaternion targetRot;
	private bool moveTowardsPriest;

	void Start () {
		GetComponent<EnemyAI>().enabled = false;
		target = Globals.dickBox.player.GetComponentInChildren<GodRay>().transform;
		myTransform = transform;
		targetYPos = target.position.y + moveUp;
		targetRot = myTransform.localRotation * Quaternion.AngleAxis(90f, Vector3.forward);
		StartCoroutine(RiseUpAndMoveToPreist());
	}

	void Update () {
		if(moveTowardsPriest) myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(target.transform.position.x, targetYPos, target.transform.position.z), speed * Time.deltaTime);
		myTransform.localRotation = Quaternion.Slerp(myTransform.rotation, targetRot, Time.deltaTime);
	}

	void MakeEnemyDie()
	{
		GetComponent<Enemy>().GodRayDie();
	}

	IEnumerator RiseUpAndMoveToPreist()
	{
		Vector3 riseUpTarget = new Vector3(myTransform.position.x, targetYPos, myTransform.position.z);
		// If the enemy already starts at or above that height, the loop is skipped.
		while(myTransform.position.y < targetYPos)
		{
			// It rises 0.1 units per frame, so the climb speed depends on the frame rate.
			myTransform.position = Vector3.MoveTowards(myTransform.position, riseUpTarget, 0.1f);
			yield return null;
		}
		moveTowardsPriest = true;
	}
}
