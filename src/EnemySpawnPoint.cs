using UnityEngine;

public class EnemySpawnPoint : MonoBehaviour {

	// True while the point is in the game camera's view.
	public bool isInFrustum;

	void Update () {
		Camera cam = Camera.main;
		if (cam == null) {
			isInFrustum = false;
			return;
		}
		Vector3 viewport = cam.WorldToViewportPoint(transform.position);
		isInFrustum = viewport.z > 0 && viewport.x >= 0 && viewport.x <= 1 && viewport.y >= 0 && viewport.y <= 1;
	}
}
