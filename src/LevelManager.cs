/*
 * Spawns the hero chosen in the session save data at the spawn transform and wires it into the
 * scene. Initialize stores the instance on Globals.dickBox and hands it both thumbsticks. It then
 * calls UpdatePlayerReferences, which must come last because it reads dickBox.player.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] characterPrefabs;
	public Transform playerSpawnLocation;

	public CustomThumbstick joystickLeft;
	public CustomThumbstick joystickRight;

	public SoundManager soundManager;
	
	
	public void Initialize () {
		Globals.dickBox.player = SpawnPlayer();
		Globals.dickBox.player.GetComponent<Player>().joystickLeft = joystickLeft;
		Globals.dickBox.player.GetComponent<Player>().joystickRight = joystickRight;
		Globals.dickBox.UpdatePlayerReferences();
	}
	GameObject SpawnPlayer(){
		// Each character maps to a fixed prefab index (Bolts 0, Dozer 1, TripleA 2, UltraCircuit
		// 3), and any other value falls back to 0, so choosing UltraCircuit needs four entries.
		switch(SaveDataManager.saveData.session.selectedCharacter) {
		case Characters.Bolts:
			return Instantiate(characterPrefabs[0], playerSpawnLocation.position, playerSpawnLocation.rotation) as GameObject;
		case Characters.Dozer:
			return Instantiate(characterPrefabs[1], playerSpawnLocation.position, playerSpawnLocation.rotation) as GameObject;
		case Characters.TripleA:
			return Instantiate(characterPrefabs[2], playerSpawnLocation.position, playerSpawnLocation.rotation) as GameObject;
		case Characters.UltraCircuit:
			return Instantiate(characterPrefabs[3], playerSpawnLocation.position, playerSpawnLocation.rotation) as GameObject;
		default:
			return Instantiate(characterPrefabs[0], playerSpawnLocation.position, playerSpawnLocation.rotation) as GameObject;
		}
	}
}
