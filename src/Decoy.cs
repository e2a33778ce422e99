/*
 * Ends a decoy by pointing every enemy in the wave controller's list, and the controller itself,
 * back at the player. It then puts the Diffuse shader back on the player's renderer and makes the
 * first material's colour opaque before destroying the decoy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Decoy : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}

	public void Die()
	{
		ResetDecoy();
		Destroy(this.gameObject);
	}

	public void ResetDecoy()
	{
		Debug.Log("resetting decoy");
		GameObject player = Globals.dickBox.player;
		List<GameObject> enemies = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
		foreach(GameObject enemy in enemies) enemy.GetComponent<EnemyAI>().target = player;
		Globals.dickBox.waveController.GetComponent<WaveController>().player = player;
		SkinnedMeshRenderer playerRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();
		Color defaultColor = playerRenderer.sharedMaterials[0].color;
		playerRenderer.material.shader = Shader.Find("Diffuse");
		// Alpha is forced to 1 so the player is fully visible again.
		defaultColor.a = 1f;
		playerRenderer.sharedMaterials[0].color = defaultColor;
	}
}
