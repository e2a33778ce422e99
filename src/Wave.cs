using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayThrough2Wave
{
	// This class is used to store a list of waves.
	public string 		playThru2WaveName;
	public List<Wave>	waves;
} // End of PlayThrough2Wave
	
[System.Serializable]
public class Wave
{
	// This class is used to store a list of enemies to spawn.
	public int			totalWaveThreat;
	public int			maxOnScreenThreat;
	public GameObject[]	enemyPrefabs;
	public int[]		enemyPrefabsWeights;
	
	[HideInInspector]
	public int			onScreenThreat;
	public int			spawnedThreat;
	public float		spawnDelay = 1.5f;
} // End of Wave
