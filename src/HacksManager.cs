/*
 * Reads the saved hack selections when a level starts, applies each chosen modifier to the scene,
 * and undoes them on request. Start clears every flag, lets loadFromPreferences call the matching
 * Activate methods, and only then sets Time.timeScale from the speed flags. Each effect is applied
 * directly to the player, its head joint, the main camera or the HUD objects. The flags record
 * what is on, so ResetVariants knows what to restore before it clears them. The cat-mode flag is
 * set here, but PawsMenu and hackCat read the same saved setting themselves.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Manages turning on and off the hack modes when in the level
/// </summary>
public class HacksManager : MonoBehaviour
{
	public bool doubleHealthActivated;
	public bool doubleTimeActivated;
	public bool singleMobActivated;
	public bool bigHeadModeActivated;
	public bool germanModeActivated;
	public bool slowMotionActivated;
	public bool oneHitKillActivated;
	public bool noHUDActivated;
	public bool renderingEffectsActivated;
	public bool gulliverActivated;
	public bool beerGogglesActivated;
	public bool prototypeModeActivated;
	public bool abramsModeActivated;
	public bool invisibleModeActivated;
	public bool catModeActivated;

	/// <summary>
	/// Chosen at random from mobChoices by ActivateSingleMob and left unchanged when the list is
	/// empty.
	/// </summary>
	public GameObject currentSingleMob;
	public List<GameObject> mobChoices;

	/// <summary>
	/// Found by the "BigHeadJoint" tag; defaultHeadScale keeps its scale from before the change, so
	/// ResetVariants can put it back.
	/// </summary>
	GameObject playerNeckJoint;
	Vector3 defaultHeadScale;
	Vector3 scaledHead;
	
	//Pieces needed for rendering effects
	GameObject mainCamera;
	/// <summary>
	/// Cached after the first ActivateRenderingEffects call, so later calls re-enable the same
	/// components instead of adding duplicates.
	/// </summary>
	GrayscaleEffect grayScaleEffect;
	NoiseEffect noiseEffect;
	VortexEffect vortexEffect;
	
	public Texture NoiseGrainTexture;
	public Texture NoiseScratchTexture;
	
	public Material prototypeMaterial;
	
	public LensFlare flare;
	public LensFlare enemyFlare;
	
	/// <summary>
	/// Index 0 holds the NGUI sprites and labels and index 1 holds the mask renderers;
	/// ActivateNoHUD needs both entries.
	/// </summary>
	public GameObject[] noHUD;
	
	bool playerHealthSet = false;
	
	public GameObject beergogs;

	void Awake()
	{
		// Found in Awake so that Start, which activates hacks that use the camera, can rely on it.
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		Debug.Log(mainCamera.name);
	}


	// Use this for initialization
	void Start()
	{
		
		//set everything to false just for safe keeping
		doubleHealthActivated = false;
		doubleTimeActivated = false;
		singleMobActivated = false;
		bigHeadModeActivated = false;
		germanModeActivated = false;
		slowMotionActivated = false;
		oneHitKillActivated = false;
		noHUDActivated = false;
		renderingEffectsActivated = false;
		gulliverActivated = false;
		beerGogglesActivated = false;
		prototypeModeActivated = false;
		abramsModeActivated = false;
		invisibleModeActivated = false;
		catModeActivated = false;

		// Runs after the flags are cleared, so only saved hacks end up on.
		loadFromPreferences();
		
		playerHealthSet = false;

		// Read from PlayerPrefs rather than the save data. The effect is switched off first, so it
		// stays off unless the key holds exactly 1.
		beergogs.GetComponent<DrunkEffect>().enabled = false;
		if(PlayerPrefs.GetInt("BeerGoggles", 0) == 1)
		{
			beergogs.GetComponent<DrunkEffect>().enabled = true;
		}
		
		// Double time is checked first, but the two activators switch each other off.
		// loadFromPreferences calls ActivateSlowMotion after ActivateDoubleTime, so if both are
		// saved as active, slow motion wins and timeScale becomes 0.5.
		if(doubleTimeActivated == true)
		{
			Time.timeScale = 2.0f;
		}
		else
		{
			if(slowMotionActivated == true)
			{
				Time.timeScale = 0.5f;
			}
			else
			{
				Time.timeScale = 1.0f;
			}
		}
	}

	/// <summary>
	/// Runs after the frame's Update calls and puts the doubled scale back on the neck joint
	/// whenever something else has changed it.
	/// </summary>
	void LateUpdate ()
	{
		if ( bigHeadModeActivated == true )
		{
			if ( playerNeckJoint != null )
			{
				if ( playerNeckJoint.transform.localScale.x != scaledHead.x || playerNeckJoint.transform.localScale.y != scaledHead.y || playerNeckJoint.transform.localScale.z != scaledHead.z )
				{
					playerNeckJoint.transform.localScale = scaledHead;
				}
			}
		}
	}

	/// <summary>
	/// Undoes each active modifier before the flags are cleared, because the checks below depend on
	/// the flags still being set.
	/// </summary>
	public void ResetVariants()
	{
		if ( bigHeadModeActivated == true )
		{
			if ( playerNeckJoint != null )
			{
				playerNeckJoint.transform.localScale = defaultHeadScale;
			}
		}
		if ( oneHitKillActivated == true )
		{
			// Puts the player back at 10 max and current health.
			Globals.dickBox.player.GetComponent<Health>().maxHealth = 10.0f;
			Globals.dickBox.player.GetComponent<Health>().currentHealth = 10.0f;
		}
		if ( renderingEffectsActivated == true )
		{
			if ( grayScaleEffect )
			{
				mainCamera.GetComponent<GrayscaleEffect>().enabled = false;	
			}
			if ( noiseEffect )
			{
				mainCamera.GetComponent<NoiseEffect>().enabled = false;
			}
			if ( vortexEffect )
			{
				mainCamera.GetComponent<VortexEffect>().enabled = false;
			}
		}
		if ( prototypeModeActivated == true )
		{
			Debug.Log("NEED TO RELOAD LEVEL OR GAME to reset prototype mode");
		}
		if ( abramsModeActivated == true )
		{
			Component[] attachedFlares = Globals.dickBox.player.GetComponentsInChildren(typeof(LensFlare));
			foreach( LensFlare attachedFlare in attachedFlares)
			{
				attachedFlare.enabled = false;
			}
		}
		if ( doubleTimeActivated == true || slowMotionActivated == true )
		{
			Time.timeScale = 1.0f;
		}
		if ( invisibleModeActivated == true )
		{
			Component[] renderersInComponent = Globals.dickBox.player.GetComponentsInChildren(typeof(Renderer));
			foreach( Renderer renderer in renderersInComponent)
			{
				// GetComponentsInChildren includes the player root itself, so the instance-ID
				// check re-enables only child renderers.
				if( renderer.gameObject.GetInstanceID() != Globals.dickBox.player.GetInstanceID() ) {
					renderer.enabled = true;
				}
			}
		}
		
		//set everything to false just for safe keeping
		doubleHealthActivated = false;
		doubleTimeActivated = false;
		singleMobActivated = false;
		bigHeadModeActivated = false;
		germanModeActivated = false;
		slowMotionActivated = false;
		oneHitKillActivated = false;
		noHUDActivated = false;
		renderingEffectsActivated = false;
		gulliverActivated = false;
		beerGogglesActivated = false;
		prototypeModeActivated = false;
		abramsModeActivated = false;
		invisibleModeActivated = false;
		playerHealthSet = false;
	}
	
	void loadFromPreferences()
	{
		//load double health hacks
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.BuffedEnemies; }).active)
		{
			ActivateDoubleHealth();
		}

		//load instant death hacks
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.InstaDeath; }).active)
		{
			ActivateOneHitKill();
		}
		
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.NoHUD; }).active)
		{
			ActivateNoHUD();
		}

		// Must come before SuperSlow: each speed activator clears the other, so the later one
		// decides the result.
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.SuperSpeed; }).active)
		{
			ActivateDoubleTime();
		}
		
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.BigHeads; }).active)
		{
			ActivateBigHeadMode();
		}
		
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.SuperSlow; }).active)
		{
			ActivateSlowMotion();
		}
		
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.GulliverMode; }).active)
		{
			ActivateGulliverMode();
		}
		
		if (SaveDataManager.saveData.hacks.Find(delegate (HackStats hackData) { return hackData.hack == Hacks.CatMode; }).active)
		{
			catModeActivated = true;
		}
	}
	
	/// <summary>
	/// Buffed enemies and one-hit kills exclude each other; each one clears the other's flag and
	/// playerHealthSet.
	/// </summary>
	public void ActivateDoubleHealth()
	{
		oneHitKillActivated = false;
		playerHealthSet = false;
		doubleHealthActivated = true;
	}
	
	public void ActivateDoubleTime()
	{
		slowMotionActivated = false;
		doubleTimeActivated = true;
	}
	
	public void ActivateSingleMob()
	{
		singleMobActivated = true;
		
		if ( mobChoices.Count > 0 )
		{
			// The integer Random.Range excludes its upper bound, so with 3 choices the index is 0,
			// 1 or 2.
			int randomChoice = UnityEngine.Random.Range(0, mobChoices.Count);
			Debug.Log(randomChoice);
			currentSingleMob = mobChoices[randomChoice];
		}
	}
	
	public void ActivateBigHeadMode()
	{
		Debug.Log("Activate Big Head");
		
		bigHeadModeActivated = true;
		playerNeckJoint = GameObject.FindWithTag( "BigHeadJoint" );
		if ( playerNeckJoint != null )
		{
			Debug.Log(playerNeckJoint.name);
			defaultHeadScale = playerNeckJoint.transform.localScale;
			// The scale is doubled on every axis, for example (1, 1.2, 1) becomes (2, 2.4, 2).
			// LateUpdate keeps it there.
			scaledHead = playerNeckJoint.transform.localScale * 2.0f;
			playerNeckJoint.transform.localScale = scaledHead;
		}		
	}
	
	public void ActivateGermanMode()
	{
		germanModeActivated = true;
	}
	
	public void ActivateSlowMotion()
	{
		doubleTimeActivated = false;
		slowMotionActivated = true;
	}
	
	public void ActivateOneHitKill()
	{
		doubleHealthActivated = false;
		playerHealthSet = false;
		oneHitKillActivated = true;
	}
	
	public void ActivateNoHUD()
	{
		// Disables the components rather than the GameObjects, so the HUD objects stay active and
		// keep running while nothing is drawn.
		UISprite[] hudPieces = noHUD[0].GetComponentsInChildren<UISprite>();
		for(int i = 0; i < hudPieces.Length; ++i)
		{
			hudPieces[i].enabled = false;
		}
		
		UILabel[] hudTexts = noHUD[0].GetComponentsInChildren<UILabel>();
		for(int i = 0; i < hudTexts.Length; ++i)
		{
			hudTexts[i].enabled = false;
		}
		
		Renderer[] hudMask = noHUD[1].GetComponentsInChildren<Renderer>();
		for(int i = 0; i < hudMask.Length; ++i)
		{
			hudMask[i].renderer.enabled = false;
		}
	}
	
	public void ActivateRenderingEffects()
	{
		renderingEffectsActivated = true;
		
		// Each effect is added at most once. A new component is enabled only if its shader was
		// found (and, for noise, its textures were set), so a missing shader leaves it added but
		// off.
		if ( !grayScaleEffect )
		{
			grayScaleEffect = mainCamera.AddComponent("GrayscaleEffect") as GrayscaleEffect;
			if ( grayScaleEffect )
			{
				grayScaleEffect.shader = Shader.Find("Hidden/Grayscale Effect");
				
				if ( grayScaleEffect.shader )
				{
					grayScaleEffect.enabled = true;
				}
			}
		}
		else
		{
			grayScaleEffect.enabled = true;
		}
		
		if ( !noiseEffect )
		{
			noiseEffect = mainCamera.AddComponent("NoiseEffect") as NoiseEffect;
			if ( noiseEffect )
			{
				noiseEffect.grainTexture = NoiseGrainTexture;
				noiseEffect.scratchTexture = NoiseScratchTexture;
				noiseEffect.shaderRGB = Shader.Find("Hidden/Noise Shader RGB");
				noiseEffect.shaderYUV = Shader.Find("Hidden/Noise Shader YUV");
				noiseEffect.grainIntensityMax = 1.1f;
				
				if ( noiseEffect.grainTexture && noiseEffect.scratchTexture && noiseEffect.shaderRGB && noiseEffect.shaderYUV )
				{
					noiseEffect.enabled = true;
				}
			}
		}
		else
		{
			noiseEffect.enabled = true;
		}
		
		if ( !vortexEffect )
		{
			vortexEffect = mainCamera.AddComponent("VortexEffect") as VortexEffect;
			if ( vortexEffect )
			{
				vortexEffect.shader = Shader.Find("Hidden/Twist Effect");
				// Widens the vortex from its default radius of 0.4 to 0.6 in both directions.
				vortexEffect.radius.x = 0.6f;
				vortexEffect.radius.y = 0.6f;
				
				if ( vortexEffect.shader )
				{
					vortexEffect.enabled = true;
				}
			}
		}
		else
		{
			vortexEffect.enabled = true;
		}
	}
	
	public void ActivateGulliverMode()
	{
		MonoBehaviour.print("Gulliver WTF");
		gulliverActivated = true;		
	}
	
	public void ActivateBeerGoggles()
	{
		beerGogglesActivated = true;
	}
	
	public void ActivatePrototypeMode()
	{
		prototypeModeActivated = true;
		
		if(prototypeMaterial != null)
		{
			GameObject[] gameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
			foreach (GameObject go in gameObjects)
			{				
				if ( go.GetComponent<Renderer>() != null && go.GetComponent<Renderer>().material != null )
				{
				}
			}
		}
	}
	
	public void ActivateAbramsMode()
	{
		abramsModeActivated = true;
		
		Component[] attachedFlares = Globals.dickBox.player.GetComponentsInChildren(typeof(LensFlare));
		// Existing flares on the player are switched back on; a new one is spawned only when the
		// player has none.
		if(attachedFlares.Length > 0)
		{
			foreach( LensFlare attachedFlare in attachedFlares)
			{
				attachedFlare.enabled = true;
			}
		}
		else
		{
			// Spawned 3 units above the player with the player's rotation. It is then looked up by
			// its clone name and parented to the player so it moves with them.
			Vector3 lensFlarePos = new Vector3(Globals.dickBox.player.transform.position.x, Globals.dickBox.player.transform.position.y + 3.0f, Globals.dickBox.player.transform.position.z);
			GameObject spawnedFlare = Instantiate(flare, lensFlarePos, Globals.dickBox.player.transform.rotation) as GameObject;
			spawnedFlare = GameObject.Find("AbramsLensFlare(Clone)");
			if( spawnedFlare != null)
			{
				spawnedFlare.transform.parent = Globals.dickBox.player.transform;
			}
		}		
	}
	
	public void ActivateInvisibleMode()
	{
		invisibleModeActivated = true;
		
		// Disables every renderer under the player, including one on the root object.
		Component[] renderersInComponent = Globals.dickBox.player.GetComponentsInChildren(typeof(Renderer));
		foreach( Renderer renderer in renderersInComponent)
		{
			renderer.enabled = false;
		}
	}
}
