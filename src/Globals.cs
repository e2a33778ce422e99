/*
 * Publishes the assigned DickBox statically in Awake, then immediately runs its
 * LevelManager.Initialize to spawn the player.
 */
using UnityEngine;

public class Globals : MonoBehaviour{
	public static DickBox dickBox;
	
	public DickBox 	dickBoxAssigner;

	public static bool playConnected;
	public static bool soomlaConnected;
	public static bool fbConnected;

	//START TUT
	public static bool firstTimeControls;
	//END TUT

	void Awake () {
		dickBox = dickBoxAssigner;
		dickBox.levelManager.Initialize();
	}
}
