/*
 * Runs a level's enemy waves. On load it picks a wave set from the saved session and scales the
 * waves' threat budgets for later play-throughs, and Start launches a chain of spawnEnemy
 * coroutines. Each step waits the wave's spawn delay and, while the wave's spawned and on-screen
 * threat stay under their limits, spawns one weighted-random enemy at an off-screen spawn point (a
 * child transform); it then either starts the next step or waits for the screen to clear and
 * schedules NextWave. NextWave adjusts the shared score multiplier in Globals.dickBox, advances
 * currentWave, rebuilds the weight table and spawns the knight with the final wave. After the
 * final wave, the knight's death leads to the victory screen, saving, and loading the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;

public class WaveController : MonoBehaviour {
	
	public GameObject					player;
	
	public GameObject					waveNumberTitlePrefab;
	public GameObject					villageCompletePrefab;
	public GameObject					forQuanolioPrefab;
	public GameObject					knightPrefab;
		
	/// <summary>
	/// Every enemy this controller spawns is added here; nothing in this class removes them.
	/// </summary>
	public List<GameObject>				enemyList; 
	public int							currentWave; //indicates which index of waves list is the current wave
	/// <summary>
	/// Caps applied in SetCurrentWaveSet: a scaled totalWaveThreat is never left above this, and
	/// maxEverOnScreenThreat does the same for maxOnScreenThreat.
	/// </summary>
	public int							maxEverTotalWaveThreat;
	public int							maxEverOnScreenThreat;
	public int							waveSetMultiplier = -1;
	/// <summary>
	/// Threat added to each wave per wave set past the first set of round 2; see SetCurrentWaveSet.
	/// </summary>
	public int							totalWaveThreatIncrementStep = 10;
	public int							maxOnScreenThreatIncrementStep = 5;
	/// <summary>
	/// Wave set number loaded from the session, 1 or more; SaveStats writes it back plus one.
	/// </summary>
	public int							currentWaveSet;
	public float						waveSetMultiplierStep;
	
	public Camera						gameCam; //assigned from the main camera in Start
	public Camera						guiCam;

	/// <summary>
	/// Indexed by currentWave; SetCurrentWaveSet may replace it with the list of one of the
	/// playThru2Waves entries.
	/// </summary>
	public List<Wave>					waves;
	public List<PlayThrough2Wave>		playThru2Waves;
	
	public int							totalKills;
	
	private int							currentSpawnIndex;
	private int							currentSpawnPointIndex;
	
	/// <summary>
	/// Maps each index into the current wave's enemyPrefabs to its weight for WeightedRandomizer;
	/// rebuilt whenever currentWave changes.
	/// </summary>
	private Dictionary<int, int> 		enemyWeightsDictionary;
	
	/// <summary>
	/// Zero deaths earns the per-wave gold bonus and lets the multiplier climb in NextWave.
	/// </summary>
	private int							numDeathsInWave;
	/// <summary>
	/// Reset every tenth wave; zero at victory earns the village bonus.
	/// </summary>
	private int							numDeathsInVillage;
	
	/// <summary>
	/// Polled every two seconds by WaitForKnightToDie after the last wave.
	/// </summary>
	public bool							isKnightDead;
	public bool							coolantPickedUp;
	 
	/// <summary>
	/// Indexed by enemy type in the cat mode switch in spawnEnemy; index 5 is used only for the
	/// knight in NextWave.
	/// </summary>
	public Texture[]					enemyTexture;
	
	void Awake() {
		// Runs before Start, so the wave set and any swap or scaling of waves are settled before
		// the first spawn reads waves.
		LoadStats();
	}
	
	void Start () {
		UnlockLevels();
		player = Globals.dickBox.player;
		// StartCoroutine runs spawnEnemy only up to its first WaitForSeconds, which reads just the
		// spawn delay, so the weight dictionary built on the next lines exists before it is used.
		StartCoroutine(spawnEnemy());
		enemyWeightsDictionary = new Dictionary<int, int>();
		InitEnemyWeightsDictionary();
		gameCam = Globals.dickBox.gameCam.camera;
		Instantiate(forQuanolioPrefab, guiCam.transform.position, Quaternion.identity);
		numDeathsInWave = 0;
		numDeathsInVillage = 0;
		
		// On the first wave the kill count starts fresh; otherwise it continues from the session.
		if (currentWave <= 0) {
			totalKills = 0;
		} else {
			totalKills = SaveDataManager.saveData.session.totalKills;
		}
		
		Globals.dickBox.hudManager.WaveBonus.gameObject.SetActive(false);
	}

	void UnlockLevels() {
		// Reaching one of these scenes unlocks its level in save data and saves at once.
		if(Application.loadedLevelName == "MountainRedux") {
			SaveDataManager.saveData.levels.Find(lvl => lvl.name == Levels.Mountain).unlocked = true;
			SaveDataManager.SaveData();
		} else if (Application.loadedLevelName == "FallsRedux") {
			SaveDataManager.saveData.levels.Find(lvl => lvl.name == Levels.Falls).unlocked = true;
			SaveDataManager.SaveData();
		}
	}
	
	void LoadStats() {
		var thisWaveSet = SaveDataManager.saveData.session.currentWave;
		print("SessionWaveSet:  " + thisWaveSet);
		
		// A session with no stored wave set (below 1) starts at set 1.
		if (thisWaveSet < 1) {
			SetCurrentWaveSet(1);
		} else {
			SetCurrentWaveSet(thisWaveSet);
		}
	}

	void SaveStats() {
		// Stores the next wave set, so the following load starts one set further on.
		SaveDataManager.saveData.session.currentWave = currentWaveSet + 1;
		SaveDataManager.saveData.session.totalKills = totalKills;
	}
	
	public void SetCurrentWaveSet(int thisWaveSet) {
		int numWavesInWaveset = 3;
		int playThruRound;
		
		// The starting level shifts where play-through rounds begin: Courtyard 0, Mountain 1,
		// Falls 2.
		switch (SaveDataManager.saveData.settings.startingLevel) {
		case Levels.Courtyard :
			playThruRound = 0;
			break;
		case Levels.Mountain :
			playThruRound = 1;
			break;
		case Levels.Falls :
			playThruRound = 2;
			break;
		default :
			playThruRound = 0;
			Debug.LogWarning("Additional level information required!");
			break;
		}
		
		// The division is integer division done before rounding, so it floors. Example starting at
		// Mountain: set 2 gives (2-1+1)/3 = 0, round 1; set 3 gives 3/3 = 1, round 2.
		// playThru2StartingWaveSet is then 4-1 = 3, the first set of round 2.
		var currentRound = Mathf.RoundToInt((thisWaveSet-1+playThruRound) / numWavesInWaveset) + 1;
		var playThru2StartingWaveSet = numWavesInWaveset + 1 - playThruRound;
		
		Debug.Log("This Waveset:  " + thisWaveSet + ";  currentRound: " + currentRound + ";  playThru2StartingWaveSet:  " + playThru2StartingWaveSet);
		
		
		// LoadStats never passes less than 1; this check returns before waves or currentWaveSet
		// change.
		if (thisWaveSet < 1) {
			Debug.LogError("Invalid waveset number");
			return;
		}
		if (currentRound > 1) { //SWITCH WAVESETS
			Debug.Log("Switching to a random wave from waveset");
			// From round 2 on, a random entry of playThru2Waves supplies the waves.
			waves = playThru2Waves[Random.Range(0, playThru2Waves.Count)].waves;
		}
		
		currentWaveSet = thisWaveSet;
	    
		if (currentRound > 1) { //INCREMENT WAVE VALUES
			// Example: with step 10, set 5 and starting set 3, each wave gains 20 total threat;
			// with on-screen step 5 it gains 10. The first set of round 2 gains nothing.
			int totalWaveThreatIncrement = (thisWaveSet - playThru2StartingWaveSet) * totalWaveThreatIncrementStep;
			int maxOnScreenThreatIncrement = (thisWaveSet - playThru2StartingWaveSet) * maxOnScreenThreatIncrementStep;
			// Fields are assigned through the foreach variable, so Wave is a class and these
			// changes stay in the chosen list's Wave objects.
			foreach (Wave wave in waves) {
				
				//CHECK FOR LIST ERRORS
				
				if (wave.enemyPrefabs.Length != wave.enemyPrefabsWeights.Length) {
					Debug.LogError("Size Mismatch between enemyPrefabsList and enemyPrefabsWeights List");
					// Debug.Break pauses the editor; the loop continues either way.
					Debug.Break();
				}
				
				// Adds the increment unless the sum would reach or pass the cap, in which case the
				// value is set to the cap.
				if (wave.totalWaveThreat + totalWaveThreatIncrement < maxEverTotalWaveThreat) {
					print ("wave.totalWaveThreat:  " + wave.totalWaveThreat + "; totalWaveThreatIncrement: " + totalWaveThreatIncrement + "; totalWaveThreatIncrementStep: " + totalWaveThreatIncrementStep + "; The Math: (thiswaveset(" + thisWaveSet + ")-playthrough2startingwaveset(" + playThru2StartingWaveSet + ")) * totalWaveThreatIncrementStep(" + totalWaveThreatIncrementStep + ")  =  totalWaveThreatIncrement(" + totalWaveThreatIncrement);
					wave.totalWaveThreat += totalWaveThreatIncrement; 
				} else {
					wave.totalWaveThreat = maxEverTotalWaveThreat;
				}
				if (wave.maxOnScreenThreat + maxOnScreenThreatIncrement < maxEverOnScreenThreat) {
					wave.maxOnScreenThreat += maxOnScreenThreatIncrement; 
				} else {
					wave.maxOnScreenThreat = maxEverOnScreenThreat;
				}
			}
		}
		
	}

	public Vector3 FindSpawnPosition() {
		// Each child of this object is a spawn point carrying an EnemySpawnPoint.
		float[] distanceList = new float[transform.childCount];
		for (int i=0; i < transform.childCount; i++) { //Get distacnes to player
			distanceList[i] = Vector3.Distance(Globals.dickBox.player.transform.position, transform.GetChild(i).position);
		}
		
		int bestIndex = -1;
		int secondBestIndex = -1;
		float bestSpawnDistance = Mathf.Infinity;
		float secondBestSpawnDistance = Mathf.Infinity;
		
		// First pass finds the nearest spawn point outside the camera view; the second finds the
		// nearest off-screen point other than that one.
		for (int i=0; i < transform.childCount; i++) { //Find two spawn points 1) outside player view 2) closest to player 
			if (!transform.GetChild(i).GetComponent<EnemySpawnPoint>().isInFrustum) {
				if (distanceList[i] < bestSpawnDistance) {
					bestIndex = i;
					bestSpawnDistance = distanceList[i];
				}
			}
		}
		for (int i=0; i < transform.childCount; i++) {
			if (i != bestIndex) {
				if (!transform.GetChild(i).GetComponent<EnemySpawnPoint>().isInFrustum) {
					if (distanceList[i] < secondBestSpawnDistance) {
						secondBestIndex = i;
						secondBestSpawnDistance = distanceList[i];
					}
				}
			}
		}
		
		//Coin toss to make sure each spawn point on screen sometimes
		if (Random.value < 0.5) {
			if (bestIndex == -1) {
				return Vector3.zero;
			} else {
				return transform.GetChild(bestIndex).position;
			}
		} else {
			if (secondBestIndex == -1) {
				return Vector3.zero;
			} else {
				return transform.GetChild(secondBestIndex).position;
			}
		}
	}
	
	public IEnumerator spawnEnemy () {
		// Each run handles at most one spawn and then either starts a fresh spawnEnemy or ends the
		// chain.
		yield return new WaitForSeconds(waves[currentWave].spawnDelay);

		// Spawns only while both the total and the on-screen budgets have room; otherwise this
		// step spawns nothing but still loops on.
		if (waves[currentWave].spawnedThreat < waves[currentWave].totalWaveThreat && waves[currentWave].onScreenThreat < waves[currentWave].maxOnScreenThreat) {
			// Returns a key of enemyWeightsDictionary, which is an index into this wave's
			// enemyPrefabs.
			int randomEnemyIndex = WeightedRandomizer.From(enemyWeightsDictionary).TakeOne();

			Vector3 spawnPosition = FindSpawnPosition();
			
			var enemyInstance = Instantiate(waves[currentWave].enemyPrefabs[randomEnemyIndex], spawnPosition, Quaternion.identity) as GameObject;
			// Ties the enemy to its wave index, the same index DecrementOnScreenThreat takes.
			enemyInstance.GetComponent<Enemy>().partOfWave = currentWave;
			
			// Hack toggles from save data alter the new enemy; cat mode swaps the texture chosen
			// by the clone's name.
			if (SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.CatMode).active) {
				print ("Switch Hit");
				switch (enemyInstance.name) {
					case "KamikazeeGnome(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[0];
						break;
					case "AxeGnome(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[1];
						break;
					case "Banshee(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[2];
						break;
					case "Gargoyle(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[3];
						break;
					case "Troll(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[4];
						break;
					case "Witch(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[6];
						break;
					case "Wraith(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[7];
						break;
					case "Hell Hound(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[8];
						break;
					case "Goblin(Clone)":
						enemyInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[9];
						break;
				}
			}
		
			if (SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.BuffedEnemies).active) {
				// Doubles max health and refills current health to the new max.
				enemyInstance.GetComponent<Health>().maxHealth = enemyInstance.GetComponent<Health>().maxHealth * 2;
				enemyInstance.GetComponent<Health>().currentHealth = enemyInstance.GetComponent<Health>().maxHealth;
			}
			
			if (SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.InstaDeath).active) {
				enemyInstance.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().damagePower *= 2;
			}
			
			if (SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.GulliverMode).active) {
				// Halves the size and, for the listed types, halves the attack reach to match.
				enemyInstance.transform.localScale = enemyInstance.transform.localScale * 0.5f;
				
				switch (enemyInstance.name) {
					case "Witch(Clone)" :
						enemyInstance.GetComponent<MeleeAI>().minAttackDistance = enemyInstance.GetComponent<MeleeAI>().minAttackDistance * 0.5f;
						break;
					
					case "AxeGnome2(Clone)" :
						enemyInstance.GetComponent<MeleeAI>().minAttackDistance = enemyInstance.GetComponent<MeleeAI>().minAttackDistance * 0.5f;
						break;
					
					case "Troll(Clone)":
						enemyInstance.GetComponent<TrollAI>().minAttackDistance = enemyInstance.GetComponent<TrollAI>().minAttackDistance * 0.5f;
						break;
				}
			}	

			enemyList.Add(enemyInstance);
			
			// Both totals grow by the enemy's threat; onScreenThreat falls again only through
			// DecrementOnScreenThreat.
			waves[currentWave].spawnedThreat += enemyInstance.GetComponent<Enemy>().threatLevel;
			waves[currentWave].onScreenThreat += enemyInstance.GetComponent<Enemy>().threatLevel;
		}

		//loop to next spawnpoint while waiting to spawn enemy again
		currentSpawnPointIndex++;
		// Wraps to 0 after the last child spawn point.
		if (currentSpawnPointIndex >= transform.childCount) { 
			currentSpawnPointIndex = 0;
		}
		
		//If maxed or all spawned
		if (waves[currentWave].spawnedThreat >= waves[currentWave].totalWaveThreat) {
			// Waits until the on-screen threat drains to zero or below before ending the wave.
			while (waves[currentWave].onScreenThreat > 0) {
				yield return new WaitForSeconds(2);
			}
			
			// NextWave runs five seconds later, after the bonus and resets below.
			Invoke("NextWave", 5);
			
			// (currentWave+11)%10 is 0 when currentWave is 9, 19 and so on; those waves are left
			// to the village bonus in ShowVictoryScreen. Example: multiplier 3 gives 300 gold.
			if (numDeathsInWave == 0 && (currentWave+11) % 10 != 0) {
				var bonus = 100 * Globals.dickBox.currentMultiplier;
				
				Globals.dickBox.player.GetComponent<Player>().bonusGold += bonus;
				Globals.dickBox.player.GetComponent<Player>().gold += bonus;
				Globals.dickBox.hudManager.UpdateGold(Globals.dickBox.player.GetComponent<Player>().gold);
				Globals.dickBox.hudManager.WaveBonus.text = "+" + bonus;
				Globals.dickBox.hudManager.WaveBonus.gameObject.SetActive(true);
				Invoke("turnOffWaveBonus", 2f);
				
				if (Globals.playConnected) {
					PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_LAST_MAN_STANDING", 100.0f, (bool success) => {
					});
				}
			}
			
			
			// Cleared here, so the death check in NextWave sees only deaths recorded during the
			// five-second delay.
			numDeathsInWave = 0;
			
			//if last wave of this setting, reset the village death count
			if ((currentWave + 11) % 10 == 0) {
				numDeathsInVillage = 0;
			}
			
			//not last wave, celebrate
			if ((currentWave + 1) % waves.Count != 0) {
				Instantiate(waveNumberTitlePrefab, guiCam.transform.position, Quaternion.identity);
			}
		} else { //wave not over yet, keep spawning
			// Each step starts the next, so one chain keeps spawning until the wave's total is
			// spawned.
			StartCoroutine(spawnEnemy());
		}
	}
	
	public void NextWave() {
		// Advances only while another wave exists; past the last, the level ends once the knight
		// dies.
		if (currentWave + 1 < waves.Count) {
			if (numDeathsInWave > 0) {
				// A death resets the multiplier to 1 plus the hack multiplier; a clean wave raises
				// it by 1, capped at 10, and saves it to the session.
				Globals.dickBox.currentMultiplier = 1 + Globals.dickBox.hacksMultiplier;
				numDeathsInWave = 0;
			} else {
				Globals.dickBox.currentMultiplier++;
				
				if (Globals.dickBox.currentMultiplier > 10) {
					Globals.dickBox.currentMultiplier = 10;
				}
				SaveDataManager.saveData.session.multiplier = Globals.dickBox.currentMultiplier;
			}
			
			currentWave++;
			// Must follow the increment, so the weights match the new wave's enemyPrefabs before
			// spawning resumes.
			InitEnemyWeightsDictionary();
			StartCoroutine(spawnEnemy());

			//spawn knight if last wave
			if (currentWave == waves.Count-1) {
				var knightInstance = Instantiate(knightPrefab, FindSpawnPosition(), Quaternion.identity) as GameObject;

				if (SaveDataManager.saveData.hacks.Find(hackInstance => hackInstance.hack == Hacks.CatMode).active) {
					knightInstance.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = enemyTexture[5];
				}
			}
		} else {
			StartCoroutine(WaitForKnightToDie());
		}
	}
	
	IEnumerator WaitForKnightToDie() {
		while (!isKnightDead) {
			yield return new WaitForSeconds(2);
		}
		
		if (Globals.playConnected) {
			PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_THE_BALD_GUY", 100.0f, (bool success) => {
			});
		}
		
		// Shows an interstitial, then the victory screen six seconds later.
		Globals.dickBox.chartboostScript.OpenInterstitial();
		Invoke("ShowVictoryScreen", 6.0f);
	}

	void ShowVictoryScreen() {
		// Finishing the level raises the multiplier by 1, capped at 10, before the bonus is
		// computed. Example: 4 becomes 5, so the village bonus is 5000.
		Globals.dickBox.currentMultiplier++;
		
		if (Globals.dickBox.currentMultiplier > 10) {
			Globals.dickBox.currentMultiplier = 10;
		}
		SaveDataManager.saveData.session.multiplier = Globals.dickBox.currentMultiplier;
		
		if ((currentWave+11) % 10 == 0 && numDeathsInVillage == 0) {
			var bonus = 1000 * Globals.dickBox.currentMultiplier;

			Globals.dickBox.player.GetComponent<Player>().bonusGold += bonus;
			Globals.dickBox.player.GetComponent<Player>().gold += bonus; 
			Globals.dickBox.hudManager.UpdateGold(Globals.dickBox.player.GetComponent<Player>().gold);
			Globals.dickBox.hudManager.WaveBonus.text = "+" + bonus;
			Globals.dickBox.hudManager.WaveBonus.gameObject.SetActive(true);
			Invoke("turnOffWaveBonus", 2f);
			
			if (Globals.playConnected) {
				PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PACIFIST", 100.0f, (bool success) => {
				});
			}
		}	
				
		if (Globals.playConnected && Application.loadedLevelName == "FallsRedux") {
			PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_THEY_ONLY_COME_AT_NIGHT", 100.0f, (bool success) => {
			});
		}
		
		Debug.Log("Showing Victory Screen");
		Instantiate(villageCompletePrefab, guiCam.transform.position, Quaternion.identity);
		// Saves the next wave set and the kill count, then the player's own stats, before the next
		// scene loads.
		SaveStats();
		Globals.dickBox.player.GetComponent<Player>().SaveStats();
		
		Invoke("LoadNextLevel", 4.0f);
	}
	
	void LoadNextLevel() {
		Debug.Log("Showing Next Level");
		
		// Scenes cycle Courtyard, Mountain, Falls and back again; any other scene reloads itself.
		if (Application.loadedLevelName == "CourtyardRedux") {
			Application.LoadLevel("MountainRedux");
		} else if (Application.loadedLevelName == "MountainRedux") {
			Application.LoadLevel("FallsRedux");
		} else if (Application.loadedLevelName == "FallsRedux"){
			Application.LoadLevel("CourtyardRedux");
		} else {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public void DecrementOnScreenThreat (int amt, int wave) {
		// Subtracts with no floor; the wave-end wait in spawnEnemy treats zero or less as cleared.
		waves[wave].onScreenThreat -= amt; 
	}
	
	void InitEnemyWeightsDictionary () {
		// Cleared first, so keys 0 to n-1 can be added again without duplicate-key errors; each
		// index reads enemyPrefabsWeights at the same position.
		enemyWeightsDictionary.Clear();
		for (int i=0; i < waves[currentWave].enemyPrefabs.GetLength(0); i++) {
			enemyWeightsDictionary.Add(i, waves[currentWave].enemyPrefabsWeights[i]);
		}
	}

	public void incrementNumDeathsInWave() {
		numDeathsInWave++;
	}
	
	public void incrementNumDeathsInVillage() {
		numDeathsInVillage++;
	}
	
	private void turnOffWaveBonus () {
		Globals.dickBox.hudManager.WaveBonus.gameObject.SetActive(false);
	}
}
