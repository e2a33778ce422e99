/*
 * Holds scene-wide references assigned in the Inspector, so other scripts can reach the player,
 * cameras, spawners and managers through one shared instance. Awake restores the multiplier from
 * PlayerPrefs. The Game Center handlers log and track login state. UpdatePlayerReferences pushes
 * the current player into the objects that keep their own copy of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Toolbox : Singleton<Toolbox>
{
	public GameObject[] weaponPrefabs;
	public GameObject player;
	public GameObject radSpawner;
	public GameObject waveController;
	public PathfindingManager pathfindingManager;
	public GameObject victoryScreen;
	public GameObject soundObject;
	public List<GameObject> obstacles;
	public Vector2 min_bounds, max_bounds;
	public List<Vector3> teleportation_points;
	public List<Vector3> item_spawn_points;
	public VariantManager variantManager;
	public WeaponSwitchButton weaponSwitchButton;
	public GameObject overclockMeter1, overclockMeter2;
	public GameObject gameCam, guiCam;
	public GameObject gameCamRotationAdjustment;
	
	public GameObject quanolioKnight;

	public float currentMultiplier = 1;

	[HideInInspector] public bool loggedInGameCenter;

	// cached objects
	[HideInInspector] public GameObject gpc, gpm, iosNative;

	[HideInInspector] public bool playerIsQuitting;


	protected Toolbox ()
	{
	}

	// Use this for initialization
	new void Awake()
	{
		// Login state starts false, and only OnGameCenterInit sets it to true.
		loggedInGameCenter = false;

		// The multiplier is saved as an int, so a stored 2 becomes 2.0 here; with no saved key it
		// is 1.
		currentMultiplier = PlayerPrefs.GetInt ("multiplier", 1);
	}




	// Game Center callbacks
	private void OnGameCenterInit()
	{
		Debug.Log("Game center initialized");
		loggedInGameCenter = true;
	}
	
	private void OnGameCenterExit()
	{
		Debug.Log("Not connected to game center");
		loggedInGameCenter = false;
	}
	
	private void OnAchievementsLoaded()
	{
		Debug.Log("Achievements were loaded from iOS Game Center");

		foreach(AchievementTemplate t in GameCenterManager.achievements)
		{
			Debug.Log(t.id + ": " + t.progress);
		}
	}
	
	private void OnAchievementProgress(CEvent e)
	{
		Debug.Log("Achievement progress reported");
		AchievementTemplate t = e.data as AchievementTemplate;
		Debug.Log(t.id + ": " + t.progress); 
	}



	// Update is called once per frame
	public void Update ()
	{
	}



	/// <summary>
	/// Call after player is reassigned, or the wave controller, the CameraControl on gameCam's
	/// grandparent and the RAD spawner keep the old player.
	/// </summary>
	public void UpdatePlayerReferences ()
	{
		waveController.GetComponent<WaveController>().player = player;
		gameCam.transform.parent.parent.GetComponent<CameraControl>().UpdatePlayerReference();
		radSpawner.GetComponent<RADSpawner>().player = player;
	}
}
