/*
 * Plain serializable records kept in saved progress: GameStats holds settings, currencies and
 * first-run flags, and HackStats records one hack's on state and whether it only changes looks.
 */
using UnityEngine;

[System.Serializable]
public class GameStats
{
    //sound enabled/disabled
	public bool soundEnabled;
    //handedness
	public bool leftHanded;
    //last completed wave set
	public int farthestWaveCompleted;
    //selection for level to start on
	public Levels startingLevel;
    //gold & coolant
	public int gold;
	public int coolant;
    //social bools
	public bool fbPosted;
	public bool twPosted;
    //first timers
	public bool firstPlay = true;
	public bool firstTimeControls = true;
}

[System.Serializable]
public class HackStats
{
	public Hacks hack;
	public bool active;
	public bool aestheticsOnly;
}
