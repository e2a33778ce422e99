using UnityEngine;
using System.Collections.Generic;

/*
 * Base of every enemy's AI. Start finds the pawn and the player; Update (called by each AI as
 * base.Update) walks a path of PathfindingNodes towards the target while a wall stands between
 * them, and sets isPathFinding so the AI's own chase and attack wait until the way is clear.
 */
public class EnemyAI : MonoBehaviour {

	public GameObject target;
	[HideInInspector]
	public GameObject player;
	public bool canMove = true;
	public float attackInterval = 1.0f;
	public float nodeReachedDistance = 1.0f;
	public float pathRefreshInterval = 1.0f;
	[HideInInspector]
	public bool isPathFinding;
	[HideInInspector]
	public bool pathfindingPaused;
	[HideInInspector]
	public List<PathfindingNode> pathNodesList = new List<PathfindingNode>();

	protected CharacterController controller;
	protected CharacterController target_controller;
	protected Enemy pawn;

	private float pathRefreshTimer;
	private Vector3 moveDirection = Vector3.forward;
	private const int wallMask = 8192; // the Wall layer, as in PathfindingManager

	protected virtual void Start() {
		FindReferences();
		if (target == null) {
			SetTarget(player);
		}
	}

	void FindReferences() {
		pawn = GetComponent<Enemy>();
		controller = GetComponent<CharacterController>();
		if (player == null && Globals.dickBox != null) {
			player = Globals.dickBox.player;
		}
	}

	protected void Update() {
		if (pawn == null) {
			FindReferences();
		}
		if (target == null || pathfindingPaused) {
			isPathFinding = false;
			return;
		}

		if (ClearPathBetween(transform.position, target.transform.position)) {
			isPathFinding = false;
			pathNodesList.Clear();
			return;
		}

		pathRefreshTimer -= Time.deltaTime;
		if (!isPathFinding || pathNodesList.Count == 0 || pathRefreshTimer <= 0) {
			FindNewPath();
		}
		isPathFinding = pathNodesList.Count > 0;
		if (!isPathFinding) {
			return;
		}

		// Skip every node that is reached, or past which the next one can already be seen.
		while (pathNodesList.Count > 1 && (FlatDistance(pathNodesList[0].transform.position) < nodeReachedDistance
			|| ClearPathBetween(transform.position, pathNodesList[1].transform.position))) {
			pathNodesList.RemoveAt(0);
		}

		Vector3 toNode = pathNodesList[0].transform.position - transform.position;
		toNode.y = 0;
		if (toNode.magnitude < nodeReachedDistance && pathNodesList.Count == 1) {
			pathNodesList.Clear();
			return;
		}
		moveDirection = toNode.normalized;
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(moveDirection), 360 * Time.deltaTime);

		if (canMove && pawn != null) {
			if (controller != null && controller.enabled) {
				controller.Move(moveDirection * pawn.GetSpeed() * Time.deltaTime);
			} else {
				transform.position += moveDirection * pawn.GetSpeed() * Time.deltaTime;
			}
		}
	}

	float FlatDistance(Vector3 position) {
		return Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(position.x, position.z));
	}

	public void FindNewPath() {
		pathRefreshTimer = pathRefreshInterval;
		PathfindingManager manager = Globals.dickBox == null ? null : Globals.dickBox.pathfindingManager;
		if (manager == null || target == null || manager.numNodes == 0) {
			pathNodesList = new List<PathfindingNode>();
			return;
		}
		pathNodesList = manager.FindPath(transform.position, target.transform.position);
	}

	// True when no wall stands in the way of the enemy's body walking straight between the two points.
	public bool ClearPathBetween(Vector3 from, Vector3 to) {
		Vector3 line = to - from;
		float radius = controller != null ? controller.radius : 0.5f;
		return !Physics.SphereCast(new Ray(from, line), radius, line.magnitude, wallMask);
	}

	public void SetTarget(GameObject newTarget) {
		target = newTarget;
		target_controller = newTarget == null ? null : newTarget.GetComponent<CharacterController>();
		isPathFinding = false;
		pathNodesList.Clear();
	}

	// Turns on the enemy that carries a mind-control chip, if there is one; else on the player.
	// The controlled enemy itself keeps the target that its chip gave it.
	public GameObject GetMindControlledTarget() {
		if (GetComponentInChildren<MindControlChip>() != null) {
			return target;
		}
		GameObject controlled = null;
		foreach (GameObject enemy in Globals.dickBox.waveController.GetComponent<WaveController>().enemyList) {
			if (enemy != null && enemy != gameObject && enemy.GetComponentInChildren<MindControlChip>() != null) {
				controlled = enemy;
				break;
			}
		}
		SetTarget(controlled != null ? controlled : Globals.dickBox.player);
		return target;
	}

	public void StopAttacking() {
		CancelInvoke();
		if (GetComponent<Animator>() != null) {
			GetComponent<Animator>().SetBool("attacking", false);
		}
		if (pawn != null && pawn.weaponObject != null) {
			pawn.weaponObject.EndAttack();
		}
	}

	// The point one unit ahead in the direction the enemy walks, for gizmos.
	public Vector3 DebugVector() {
		return transform.position + moveDirection;
	}
}
