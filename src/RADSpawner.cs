/*
 * Spawns one pickup chest at a time at a random spot from a fixed list, on a 120-second countdown
 * that only runs while no chest is out. Each spot has an occupied flag. SpawnRAD sets the flag,
 * gives the chest its spot index, picks the chest's type from cumulative probability bands and
 * adds a HUD indicator that points at it. ClearRADSpawnLoc frees the spot and remembers it, which
 * restarts the countdown and keeps the next chest out of that spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class RADSpawner : MonoBehaviour
{
	// The rad prefab.
	public GameObject radPrefab;
	
	// A list of game objects with the positions to spawn the rads.
	public List<GameObject> radSpawnLocs;
	
	// Used to determine if the spawn location is occupied by another rad.
	private List<bool> isOccupiedRADSpawnLocs;
	
	// The UI alert.
	public GameObject radIndicator;
	
	// The player reference.
	public GameObject player;
	
	// The object's transform.
	private Transform myTransform;

	// The time between rad spawns.
	private float radSpawnInterval = 120.0f;
	
	// The countdown until the next rad spawn.
	private float radSpawnTimer = 120.0f;
	
	// The probability ranges for different pickup types
	public float[] probRanges = new float[4];
	
	// The last cleared spawn location
	private int lastClearedSpawnLoc = -1;

	// Use this for initialization
	void Start ()
	{
		print("radTimer" + radSpawnInterval);
		
		// Set up the default probability distribution
		probRanges = new float[] {25f/100f, 50f/100f, 75f/100f, 100f/100f};
		
		// Get the player reference.
		player = Globals.dickBox.player;
		
		// Set up our list of bools.
		isOccupiedRADSpawnLocs = new List<bool>();
		isOccupiedRADSpawnLocs.Clear();
	
		// There is one flag per spawn location, matched by index, so radSpawnLocs must not change
		// size after Start.
		for (int i = 0; i < radSpawnLocs.Count; i++)
		{
			isOccupiedRADSpawnLocs.Add(false);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Countdown to spawn. Paused while a chest is out
		if( !aChestExists() ){
			radSpawnTimer -= Time.deltaTime;
		}
		
		if (radSpawnTimer <= 0.0f)
		{
			SpawnRAD();
			// The timer resets whether or not a spot was found, so a failed attempt waits a full
			// interval.
			radSpawnTimer = radSpawnInterval;
		}
	}
	
	bool aChestExists(){
		for (int i = 0; i < radSpawnLocs.Count; i++){
			if( isOccupiedRADSpawnLocs[i] ){
				return true;
			}
		}
		
		return false;
	}
	
	void SpawnRAD()
	{
		print("radTimer" + radSpawnInterval);
		if( aChestExists() ){
			return;
		}
	
		bool foundSpawnPoint = false;
		int spawnPos = -1;
		// Random picks are capped at one more than the number of locations, so the search can fail
		// even with free spots. With a single location that was also the last one cleared, no spot
		// qualifies.
		int safeMax = 0;
		
		// Keep trying to find a spawn point while we haven't already.
		while(!foundSpawnPoint && safeMax <= radSpawnLocs.Count) {
			// Get a random position.
			spawnPos = Random.Range(0, radSpawnLocs.Count);
			
			// Has the spawn location not been occupied?
			if (!isOccupiedRADSpawnLocs[spawnPos] && spawnPos != lastClearedSpawnLoc)
			{
				// We found an open spot so set the bool and mark the spot as taken.
				foundSpawnPoint = true;
				isOccupiedRADSpawnLocs[spawnPos] = true;
			}
			safeMax++;
		}
		
		// If we found an open spawn point then spawn.
		if (foundSpawnPoint)
		{
			// Get the spawn location's position.
			Vector3 radSpawnPos;
			radSpawnPos = radSpawnLocs[spawnPos].transform.position;
			
			// Create a rad there.
			GameObject newRAD = Instantiate(radPrefab, radSpawnPos, Quaternion.identity) as GameObject;
			// The chest carries its spot index, which is the value ClearRADSpawnLoc takes to free
			// the spot.
			newRAD.GetComponent<PlayerPickUp>().radSpawnPos = spawnPos;
			
			// Randomize its type
			Randomizer(newRAD);
			
			//create an indicator for the RAD
			GameObject newRADIndicator = Instantiate(radIndicator, Vector3.zero, Quaternion.identity) as GameObject;
			newRADIndicator.transform.parent = GameObject.Find("HUD").transform;

			//set RAD into radIndicator
			newRADIndicator.GetComponent<RADIndicator>().goTarget = newRAD;
		}
	}
	
	// Randomizes the pickup
	void Randomizer(GameObject newRAD){
		// Each entry of probRanges is the upper end of a band. With the defaults 0.25, 0.5, 0.75
		// and 1.0, a roll of 0.6 falls in the third band and gives an ElectricalField. A roll of
		// exactly 1.0 matches no band and keeps the prefab's own type.
		PlayerPickUp playerPickUpScript = newRAD.GetComponent<PlayerPickUp>();
		
		// set up the probability ranges based on player state and game progress
		SetUpProbRanges();
		
		// Get a random float between 0.0f and 1.0f
		float randomFloat = Random.Range(0.0f,1.0f);
		
		// Determine where the float falls in the probability range to determine the thisPlayerPickup
		if(randomFloat >= 0.0f && randomFloat < probRanges[0]){
			// Health Pack
			playerPickUpScript.thisPlayerPickup = PlayerPickUps.HealthPack;
		}else if(randomFloat >= probRanges[0] && randomFloat < probRanges[1]){
			// Speed Boost
			playerPickUpScript.thisPlayerPickup = PlayerPickUps.SpeedBoost;
		}else if(randomFloat >= probRanges[1] && randomFloat < probRanges[2]){
			// Electrical Field
			playerPickUpScript.thisPlayerPickup = PlayerPickUps.ElectricalField;
		}else if(randomFloat >= probRanges[2] && randomFloat < probRanges[3]){
			// Nuke
			playerPickUpScript.thisPlayerPickup = PlayerPickUps.Nuke;
		}
	}
	
	void SetUpProbRanges(){
		// Determine how far in to a level the player is
		int playerWave = Globals.dickBox.waveController.GetComponent<WaveController>().currentWave;
		// levelWavesNum is the last wave's index, so the second table in each branch applies only
		// on a level's final wave.
		int levelWavesNum = Globals.dickBox.waveController.GetComponent<WaveController>().waves.Count - 1;
		
		// Get player's heath to determine better probability for healt pack
		Health playerHealthScript = player.GetComponent<Health>();
		// With health below half, a normal wave gives 80% health pack, 7.5% speed boost, 5% field
		// and 7.5% nuke. On the final wave the field band is empty (0.75 to 0.75), which gives
		// 50%, 25%, 0% and 25%.
		if( (playerHealthScript.currentHealth / playerHealthScript.maxHealth) < 0.5f){
			Debug.Log("more likely to get a health pack");
			// give bigger probability for health pack
			if( playerWave != levelWavesNum ){
				probRanges = new float[4] {80f/100f, 87.5f/100f, 92.5f/100f, 100f/100f};
			}else{
				probRanges = new float[4] {50f/100f, 75f/100f, 75f/100f, 100f/100f};
			}
			
		}else{
			Debug.Log("equal probs to get any decoy");
			if( playerWave != levelWavesNum){
				// Equal probabilities for getting any RAD
				probRanges = new float[4] {25f/100f, 50f/100f, 75f/100f, 100f/100f};
			}else{

				// Here too the field is never rolled: 33% health pack, 33% speed boost and 34%
				// nuke.
				probRanges = new float[4] {33f/100f, 66f/100f, 66f/100f, 100f/100f};
			}
			
		}
	}
	
	public void ClearRADSpawnLoc(int locPos){
		isOccupiedRADSpawnLocs[locPos] = false;
		lastClearedSpawnLoc = locPos;
	}
}
