/*
 * Applies optional gameplay modifiers that are switched on in saved preferences, and undoes most
 * of them on request. Start clears every flag and calls loadFromPreferences, which calls the
 * matching Activate method for each key stored as 1. It then sets Time.timeScale from the two
 * speed flags. Each Activate method sets its flag and usually applies its effect at once, but
 * one-hit kill is applied in the next Update and the big head scale is applied again in every
 * LateUpdate. Paired modes clear each other, so the later call wins. ResetVariants undoes the
 * effects whose flags are still set and then clears the flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class VariantManager : MonoBehaviour 
{
	//	Variants
	
	// Variant help
	//	Double Health		=	Enemies have twice as much health, twice damage
	//	1 Hit Kill			=	1 hit kill
	//	Double Speed		=	Level loads at 2.0 speed, go faster
	//	Slow Motion			=	Level loads at .5 speed, go slower.
	//	No HUD				=	No Hud
	//	Single Moby			=	only 1 enemy allowed
	//	Big Head			=	Player head is 2x normal size
	//	Beer Goggles		=	Things start to blur and tilt quickly
	
	public bool doubleHealthActivated = false;
	public bool doubleTimeActivated = false;
	public bool singleMobActivated = false;
	public bool bigHeadModeActivated = false;
	public bool germanModeActivated = false;
	public bool slowMotionActivated = false;
	public bool oneHitKillActivated = false;
	public bool noHUDActivated = false;
	public bool renderingEffectsActivated = false;
	public bool gulliverActivated = false;
    public bool beerGogglesActivated = false;
    public bool prototypeModeActivated = false;
	public bool abramsModeActivated = false;
	public bool invisibleModeActivated = false;
	public bool catModeActivated = false;

	// Single Mob Mode stuff
	public GameObject currentSingleMob;
	/// <summary>
	/// Pool for ActivateSingleMob's random pick; when the list is empty, currentSingleMob keeps
	/// whatever it already held.
	/// </summary>
	public List<GameObject> mobChoices;
	
	// Big head stuff
	private GameObject playerNeckJoint;
	/// <summary>
	/// Neck scale captured before doubling, so ResetVariants can restore the exact original value.
	/// </summary>
	private Vector3 defaultHeadScale;
	/// <summary>
	/// Target neck scale that LateUpdate keeps applying while big head mode is on.
	/// </summary>
	private Vector3 scaledHead;
	
	// Rendering Effects
	GameObject mainCamera;
	/// <summary>
	/// Cached effect components added to the camera, so repeated activation enables them rather
	/// than adding duplicates.
	/// </summary>
	GrayscaleEffect grayScaleEffect;
	NoiseEffect noiseEffect;
	VortexEffect vortexEffect;
	public Texture NoiseGrainTexture;
	public Texture NoiseScratchTexture;
	public Material prototypeMaterial;
	public LensFlare flare;
	public LensFlare enemyFlare;
	BlurEffect blurEffect;
	
	// noHUD
	public GameObject[] noHUD;
	
	/// <summary>
	/// Cleared by the speed Activate methods and set again once Start has applied Time.timeScale.
	/// </summary>
	bool gameSpeedSet = true;
	/// <summary>
	/// Keeps the one-hit-kill health write in Update to a single pass; clearing it makes Update
	/// apply one-hit kill again while the flag is on.
	/// </summary>
	bool playerHealthSet = false;
	
	// Beer goggles
	public GameObject beergogs;
	
	void Awake()
	{
		// The camera must be found before Start, because loadFromPreferences may add effect
		// components to it.
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		Debug.Log(mainCamera.name);
	}
	
	// Use this for initialization
	void Start () 
	{
		// Flags are cleared before preferences are read, so values set in the inspector never
		// survive into play.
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

		// This order is required: the speed flags read below are only correct once the preferences
		// have been applied.
		loadFromPreferences();
		
		playerHealthSet = false;
		gameSpeedSet = true;
		
		// Turn off goggles unless it's set otherwise
		beergogs.GetComponent<DrunkEffect>().enabled = false;
		// The drunk effect is controlled straight from the preference, whatever
		// beerGogglesActivated holds.
		if(PlayerPrefs.GetInt("BeerGoggles") == 1)
		{
			beergogs.GetComponent<DrunkEffect>().enabled = true;
		}
			
		// Double time is checked first, but the two flags can't both be set, because each Activate
		// method clears the other. With no speed flag set, the scale goes back to 1.
		if(doubleTimeActivated)
		{
			Time.timeScale = 2.0f;
		}
		else if(slowMotionActivated)
		{
			Time.timeScale = 0.5f;
		}
		else
		{
			Time.timeScale = 1.0f;
		}		
		
		gameSpeedSet = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// OneHitKill Variant
		if(oneHitKillActivated && !playerHealthSet)
		{	
			// Both values are set to 1, so the first hit empties health.
			Toolbox.Instance.player.GetComponent<Health>().maxHealth = 1;
			Toolbox.Instance.player.GetComponent<Health>().currentHealth = 1;
			playerHealthSet = true;
		}
	}
	
	void LateUpdate()
	{		
		// Do the Big head stuff
		if(bigHeadModeActivated && playerNeckJoint != null)
		{
			// The scale is written only when a component differs, which restores it if anything
			// else changed the joint's scale during the frame.
			if(playerNeckJoint.transform.localScale.x != scaledHead.x ||
			   playerNeckJoint.transform.localScale.y != scaledHead.y ||
			   playerNeckJoint.transform.localScale.z != scaledHead.z)
			{
				playerNeckJoint.transform.localScale = scaledHead;
			}
		}
	}
	
	public void ResetVariants()
	{
			// Head stuff resetting
			if(bigHeadModeActivated && playerNeckJoint != null)
			{
				// Effects are undone while their flags are still true, because every undo step is
				// guarded by its flag and the flags are only cleared afterwards.
				playerNeckJoint.transform.localScale = defaultHeadScale;
			}
			
			// One hit kill
			if(oneHitKillActivated)
			{
				// Restores a fixed maximum and current health of 10, not a value saved when
				// one-hit kill began.
				Toolbox.Instance.player.GetComponent<Health>().maxHealth = 10;
				Toolbox.Instance.player.GetComponent<Health>().currentHealth = 10;
			}
			
			// Rendering effects
			if(renderingEffectsActivated)
			{
				// The cached field only shows whether the effect was added; disabling goes through
				// the camera's component.
				if(grayScaleEffect)
					mainCamera.GetComponent<GrayscaleEffect>().enabled = false;
				if(noiseEffect)
					mainCamera.GetComponent<NoiseEffect>().enabled = false;
				if(vortexEffect)
					mainCamera.GetComponent<VortexEffect>().enabled = false;
			}
			
			if(beerGogglesActivated)
			{
				if(blurEffect)		
					mainCamera.GetComponent<BlurEffect>().enabled = false;
				beergogs.GetComponent<DrunkEffect>().enabled = false;
			}

		    if(prototypeModeActivated)
			{
				Debug.Log("NEED TO RELOAD LEVEL OR GAME to reset prototype mode");
			}
			
			if(abramsModeActivated)
			{
				Component[] myFlares;
				myFlares = Toolbox.Instance.player.GetComponentsInChildren(typeof(LensFlare));
	
				foreach (LensFlare lf in myFlares)
				{
					lf.enabled = false;
				}
			}
			
			if(invisibleModeActivated)
			{
				Component[] myrenderers;
				myrenderers = Toolbox.Instance.player.GetComponentsInChildren(typeof(Renderer));
				
				foreach(Renderer rends in myrenderers)
				{
					// Renderers on the player's own object, matched by instance ID, are left
					// disabled; only the child renderers come back.
					if(rends.gameObject.GetInstanceID() != Toolbox.Instance.player.GetInstanceID())
					{
						rends.enabled = true;
					}
				}
			}
			
			if(doubleTimeActivated || slowMotionActivated)
				Time.timeScale = 1.0f;
			
			// catModeActivated is not in this list, so it keeps its value after a reset.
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
			gameSpeedSet = false;
	}
	
	void loadFromPreferences()
	{
		// Collects the names of the active variants for one log line. A key that was never saved
		// reads as 0, so that variant stays off.
		string vartext = " ";
		// Double Health
		if(PlayerPrefs.GetInt("BuffedEnemies") == 1)
		{
			// Buffed enemies is read before instadeath, so when both keys are 1,
			// ActivateOneHitKill runs last, clears double health and one-hit kill wins. In the
			// same way, SuperSlow overrides SuperSpeed.
			ActivateDoubleHealth();
			vartext += "buffed enemies   ";
		}
		
		// BeerGoggles
		if(PlayerPrefs.GetInt("BeerGoggles") == 1)
		{
			ActivateBeerGoggles();
			vartext += "beer goggles   ";
		}
		
		// Ghost Mode
		if(PlayerPrefs.GetInt("GhostMode") == 1)
		{
			ActivateInvisibleMode();
			vartext += "ghost mode   ";
		}
		
		// One Hit Kill
		if(PlayerPrefs.GetInt("Instadeath") == 1)
		{
			ActivateOneHitKill();
			vartext += "instadeath   ";
		}
		
		// No HUD
		if(PlayerPrefs.GetInt("noHUD") == 1)
		{
			ActivateNoHUD();
			vartext += "noHUD   ";
		}
		
		// Double Time Activated
		if(PlayerPrefs.GetInt("SuperSpeed") == 1)
		{
			ActivateDoubleTime();
			vartext += "superspeed   ";
		}
		
		// SingleMob
		if(PlayerPrefs.GetInt("SingleMob") == 1)
		{
			ActivateSingleMob();
			vartext += "singleMOB   ";
		}

		// Big Head Mode
		if(PlayerPrefs.GetInt("BigHead") == 1)
		{
			ActivateBigHeadMode();
			vartext += "bighead   ";
		}
		
		// Slow Motion
		if(PlayerPrefs.GetInt("SuperSlow") == 1)
		{
			ActivateSlowMotion();
			vartext += "superslow   ";
		}
		
		// Rendering Effects
		if(PlayerPrefs.GetInt("RenderEffects") == 1)
		{
			ActivateRenderingEffects();
			vartext += "rendereff   ";
		}
		
		// Gulliver Mode
		if(PlayerPrefs.GetInt("GulliverMode") == 1)
		{
			ActivateGulliverMode();
			vartext += "gullMode   ";
		}
		
		// Do after everythin is activated
		if(PlayerPrefs.GetInt("AbremsMode") == 1)
		{
			// Runs near the end because it works on the player's existing lens flares or adds a
			// new one.
			ActivateAbramsMode();
			vartext += "abremMode   ";
		}

		// On spawn activate cat variant
		if(PlayerPrefs.GetInt("CatMode") == 1)
		{
			// Cat mode only sets its flag; nothing in this class applies an effect for it.
			catModeActivated = true;
		}

		Debug.Log(vartext);

	}
	
	// Activate the effects
	public void ActivateDoubleHealth()
	{
		// turn off any conflicting variants
		oneHitKillActivated = false;
		// Clearing this lets Update apply one-hit kill again if it is turned back on later.
		playerHealthSet = false;
		
		doubleHealthActivated = true;
	}
	
	public void ActivateDoubleTime()
	{
		// turn off any conflicting variants
		slowMotionActivated = false;
		
		doubleTimeActivated = true;
		gameSpeedSet = false;
	}
	
	public void ActivateSingleMob()
	{
		singleMobActivated = true;
		
		if(mobChoices.Count > 0)
		{
			// The integer Random.Range excludes its upper bound; with 3 choices, index is 0, 1 or
			// 2.
			int index = Random.Range(0, mobChoices.Count);
			Debug.Log(index);
			currentSingleMob = mobChoices[index];
		}
	}
	
	public void ActivateBigHeadMode()
	{
        Debug.Log("Activate Big Head");
		bigHeadModeActivated = true;
		
		//check if playerneckjoint exists
		playerNeckJoint = GameObject.FindWithTag("BigHeadJoint");
        if (playerNeckJoint != null)
            Debug.Log(playerNeckJoint.name);
        // Example: a scale of (1, 1, 1) is saved as the default and becomes (2, 2, 2).
        if (playerNeckJoint != null)
        {
            // save off the default head scale
            defaultHeadScale = playerNeckJoint.transform.localScale;

            //Set the scaled head value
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
		// turn off any conflicting variants
		doubleTimeActivated = false;
		
		slowMotionActivated = true;
		gameSpeedSet = false;
	}
	
	public void ActivateOneHitKill()
	{
		// turn off any conflicting variants
		doubleHealthActivated = false;
		playerHealthSet = false;
		
		oneHitKillActivated = true;
	}
	
	public void ActivateNoHUD()
	{
        UISprite[] mySprites;
        // Expects at least two entries. Sprites and labels under the first entry are disabled, and
        // all renderers under the second. Nothing here turns them back on.
        mySprites = noHUD[0].GetComponentsInChildren<UISprite>();

        UILabel[] myLabels;
        myLabels = noHUD[0].GetComponentsInChildren<UILabel>();
		
		for(int i = 0; i < mySprites.Length; ++i)
		{
			mySprites[i].enabled = false;
		}
		for(int i = 0; i < myLabels.Length; ++i)
		{
			myLabels[i].enabled = false;
		}
		
        Renderer[] myRenderers;
        myRenderers = noHUD[1].GetComponentsInChildren<Renderer>();

        for(int i = 0; i < myRenderers.Length; ++i)
        {
            myRenderers[i].renderer.enabled = false;
        }
		
	}
	
	public void ActivateRenderingEffects()
	{
		renderingEffectsActivated = true;
		
		if(!grayScaleEffect)
		{
			// Effects are added by type name. Each one is enabled only when its shader lookups
			// succeed; with a missing shader it stays attached but is not enabled by this code.
			grayScaleEffect = (GrayscaleEffect)mainCamera.AddComponent ("GrayscaleEffect");
	
			if (grayScaleEffect)
			{
				grayScaleEffect.shader = Shader.Find("Hidden/Grayscale Effect");
	
				// Enable it						
				if (grayScaleEffect.shader)
				{
					grayScaleEffect.enabled = true;
				}					
			}
		}
		else
			grayScaleEffect.enabled = true;
		
		
		if(!noiseEffect)
		{
			noiseEffect = (NoiseEffect)mainCamera.AddComponent ("NoiseEffect");
	
			if (noiseEffect)
			{
				noiseEffect.grainTexture = NoiseGrainTexture;
				noiseEffect.scratchTexture = NoiseScratchTexture;
				noiseEffect.shaderRGB = Shader.Find("Hidden/Noise Shader RGB");
				noiseEffect.shaderYUV = Shader.Find("Hidden/Noise Shader YUV");
				// Noise is enabled only if both textures and both shaders are present.
				noiseEffect.grainIntensityMax = 1.1f;
	
				// Enable it						
				if (noiseEffect.grainTexture && noiseEffect.scratchTexture && noiseEffect.shaderRGB && noiseEffect.shaderYUV)
				{
					noiseEffect.enabled = true;
				}					
			}
		}
		else
			noiseEffect.enabled = true;
		
		
		if(!vortexEffect)
		{
			vortexEffect = (VortexEffect)mainCamera.AddComponent ("VortexEffect");
	
			if (vortexEffect)
			{
				vortexEffect.shader = Shader.Find("Hidden/Twist Effect");
				// Sets the twist radius to 0.6 on both axes.
				vortexEffect.radius.x = .6f;
				vortexEffect.radius.y = .6f;
	
				// Enable it						
				if (vortexEffect.shader)
				{
					vortexEffect.enabled = true;
				}					
			}
		}
		else
			vortexEffect.enabled = true;
	}
	
	public void ActivateGulliverMode()
	{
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
			GameObject[] allGameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
			foreach(GameObject goer in allGameObjects)
			{
				if(goer.GetComponent<Renderer>() != null && goer.GetComponent<Renderer>().material != null)
				{
				}
			}
		}		
    }
	
	public void ActivateAbramsMode()
	{
		abramsModeActivated = true;

		Component[] myFlares;
		myFlares = Toolbox.Instance.player.GetComponentsInChildren(typeof(LensFlare));
		
		if(myFlares.Length > 0)
		{
			foreach (LensFlare lf in myFlares)
			{
				lf.enabled = true;
			}
		}
		else
		{
			// Attach a lens flare to the player
			Vector3 pos = new Vector3(Toolbox.Instance.player.transform.position.x, Toolbox.Instance.player.transform.position.y + 3.0f, Toolbox.Instance.player.transform.position.z);
			// The flare is spawned 3 units above the player. The clone is then found by its name
			// and, if it exists, parented to the player so it follows them.
			GameObject spawnedFlare = Instantiate(flare, pos, Toolbox.Instance.player.transform.rotation) as GameObject;
			spawnedFlare = GameObject.Find("AbramsLensFlare(Clone)");
	
			if(spawnedFlare != null)
			{
				spawnedFlare.transform.parent = Toolbox.Instance.player.transform;
			}
		}
	}
	
	public void ActivateInvisibleMode()
	{
		invisibleModeActivated= true;
		
		Component[] myrenderers;
		myrenderers = Toolbox.Instance.player.GetComponentsInChildren(typeof(Renderer));
		
		// Every renderer in the player's hierarchy is hidden, including one on the root object.
		// ResetVariants brings back only the child renderers.
		foreach(Renderer rends in myrenderers)
		{
			rends.enabled = false;
		}
	}
}
