/*
 * Scene-wide holder of references and session multipliers that other scripts reach through
 * Globals.dickBox. Awake copies the saved session multiplier. Start counts active hacks not marked
 * aestheticsOnly and adds that count only when the saved multiplier is 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class DickBox : MonoBehaviour{

	//PREFABS
	public List<Player>			playerPrefabs;
	public List<Weapon>			weaponPrefabs;

	public GameObject 			player, 
								radSpawner,
								waveController;
	public PathfindingManager	pathfindingManager;
	
	public GameObject			victoryScreen;
	public GameObject			soundObject;
	public SoundManager			soundManager;
	public LevelManager			levelManager;
	public InGameHUD			hudManager;
	public List<GameObject>		obstacles;
	public Vector2				min_bounds,		max_bounds;
	public List<Vector3>		teleportation_points;
	public List<Vector3>		item_spawn_points;
	public int 					currentMultiplier = 1;

	public GameObject overclockMeter1, overclockMeter2;
	
	public WeaponSwitchButton weaponSwitchButton;

	/*START TUT*/
	public GameObject gameCam;
	public GameObject guiCam;
	/*END TUT*/

	public GameObject quanolioKnight;
	public bool playerIsQuitting;

	public int hacksMultiplier;
	public KS_ChartBoost chartboostScript;

	public GameObject continueMenu;

	void Awake () {
		currentMultiplier = SaveDataManager.saveData.session.multiplier;
	}

	void Start(){
		hacksMultiplier = 0;

		// Example: three active hacks, one of them aesthetics-only, give hacksMultiplier 2; with a
		// saved multiplier of 1 this makes currentMultiplier 3.
		for(int i = 0; i < SaveDataManager.saveData.hacks.Count; i++)
		{
			if(!SaveDataManager.saveData.hacks[i].aestheticsOnly && SaveDataManager.saveData.hacks[i].active)
				hacksMultiplier++;
		}
		
		if(SaveDataManager.saveData.session.multiplier == 1)
			currentMultiplier = 1 + hacksMultiplier;
	}
	
	/// <summary>
	/// Pushes the current player object to the wave controller, to the CameraControl two levels
	/// above gameCam and to the RAD spawner; call it after player changes.
	/// </summary>
	public void UpdatePlayerReferences () {
		waveController.GetComponent<WaveController>().player = player;
		gameCam.transform.parent.parent.GetComponent<CameraControl>().UpdatePlayerReference();
		radSpawner.GetComponent<RADSpawner>().player = player;
	}

	
}
