/*
 * Drives the player character in a Unity scene. Each frame it reads keyboard, mouse, controller
 * and on-screen thumbstick input, turns it into a movement vector and an aim vector, moves and
 * turns a CharacterController, and passes these values to the Animator. In Start it pulls
 * character, weapon, gold, lives and settings data from SaveDataManager.saveData, builds both
 * weapon objects and registers itself in Globals.dickBox. Animation events and other components
 * call its public methods to switch hitboxes, trails, sounds and AOE attacks on or off. Damage,
 * death, respawn, lives and overclock charge are tracked here and pushed to the HUD and the save
 * data.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
    public CharacterStats stats;
    public string playerName;
    public int lives = 5;
    public float speed = 5.0f;
    public float speedBoostTime = 10.0f;
    public float maxSpeed = 10.0f;
    public float rotateSpeed = 5.0f;
    public float attackStrength = 5.0f;
    public float animSpeed = 1.5f;
    /// <summary>
    /// Desired planar movement for this frame, rebuilt by InputControls or DozerOverclockControls.
    /// Move scales it by speed, and SetAnimVars sends it to the Animator in local space.
    /// </summary>
    public Vector3 movementVector = Vector3.zero;
    /// <summary>
    /// Mirrors the isRanged flag of the active weapon. LoadWeapons and SwitchWeapon set it, and
    /// Attack and AttackHitbox use it to skip melee-only work.
    /// </summary>
    public bool isUsingRangedWeapon = true;
    public int gold;
    public int bankGold;
    public int bonusGold;
    public int coolant;
    public Characters thisPlayerType;
    public GameObject weaponObject;
    public GameObject AOEPrefab;
    public GameObject RespawnFXPrefab;
    public GameObject overclockReady;
    public Overclock overclockScript;
    public GameObject swordSwipeTrail;
    public GameObject meleeWeaponPosition;
    public GameObject rangedWeaponPosition;
    public GameObject bulletSpawnPositionObject;
    public GameObject catObject;
    /// <summary>
    /// Stores the cat-mode state read in LoadStats, 1 for active and 0 for inactive.
    /// FlashInvincible uses it to decide whether catObject blinks and how to leave it when the
    /// flash ends.
    /// </summary>
    public int catRef;
    public GameObject primaryWeapon;
    public GameObject secondaryWeapon;
    public CustomThumbstick joystickLeft;
    public CustomThumbstick joystickRight;
    /// <summary>
    /// Height kept above the ground hit by the downward raycast whenever the CharacterController is
    /// not grounded.
    /// </summary>
    public float aboveGroundOffset;
    /// <summary>
    /// Speed captured in Start before any boost is applied. ResetSpeed restores it, so a boost
    /// never builds on another boost once its timer has run out.
    /// </summary>
    float originalSpeed;
    /// <summary>
    /// Aim direction on the XZ plane. Move turns to face it before falling back to movementVector,
    /// and any nonzero value from the aim stick or axes also counts as attacking.
    /// </summary>
    public Vector3 directionalVector;
    /// <summary>
    /// Facing direction used for the debug rays and returned by GetLookDirection. Move eases it
    /// toward the transform's forward.
    /// </summary>
    Vector3 lookVector = new Vector3(0, 0, 1);
    bool attackButtonDown = false;
    bool heavyAttackButtonDown = false;
    bool isDead = false;
    bool isHit = false;
    bool overclockStartAnimFinished = false;
    /// <summary>
    /// Overclock charge, kept between 0 and overclockMaxAmt by chargeOverclock. Once it reaches the
    /// maximum, InputControls shows the ready effect and starts checking for activation input.
    /// </summary>
    public int overclockCharge = 0;
    public int overclockMaxAmt = 20;
    /// <summary>
    /// Set in Start and never changed afterwards. When true, thumbstick input is always read and
    /// the mouse aim, mouse attack and AOE button paths are skipped.
    /// </summary>
    bool runningOnMobile = false;
    public GameObject playerModel;
    public GameObject hurtEffectPrefab;

    CharacterController charController;
    Transform myTransform;
    Weapon weaponScript;
    Health healthScript;
    Animator anim;
    AnimatorStateInfo currentBaseState;
    AnimatorStateInfo layer2CurrentState;
    /// <summary>
    /// Allows a single continue per player. Continue clears it, after which Respawn ends the game
    /// at the last life.
    /// </summary>
    bool canContinue = true;

    public AudioSource swordSwipe;
    public FootStepSound footStep;
    public DeathSound deathSound;
    public AudioSource AOESound;
    public OverclockStartSound ocStartSound;
    public OverclockLoopSound ocLoopSound;

    /// <summary>
    /// Material colours captured in Start. Update fades back toward them after TakeDamage tints the
    /// model red.
    /// </summary>
    Color startColor, startEmitColor;

    public GameObject nukePrefab;
    /// <summary>
    /// Seconds left before another AOE attack is allowed. InputControls sets it to 5, and Update
    /// counts it down.
    /// </summary>
    float AOETimer;
    float currentTimeScale;

    #region UnityCallbacks
    void Awake()
    {
        // Caches components in Awake so that Start and later calls can use them. The sound and
        // joystick references come from Globals.dickBox, so its managers must already exist at
        // this point.
        charController = GetComponent<CharacterController>();
        myTransform = transform;
        anim = GetComponent<Animator>();

        LoadSounds();
        LoadJoySticks();
    }

    // Use this for initialization
    void Start () 
    {
        // The fresh CharacterStats is replaced right away by the entry LoadStats finds in the save
        // data.
        stats = new CharacterStats();

        // LoadStats also builds the weapons, so this call must come before weaponScript is read
        // from weaponObject just below.
        LoadStats();
        initLoot();

        // Starts with the overclock-ready particles stopped, whatever state the prefab was saved
        // in.
        ControlOverclockReady(false);

        // Reads from weaponObject, which LoadWeapons has already pointed at the spawned primary
        // weapon.
        weaponScript = weaponObject.GetComponent<Weapon>();
        healthScript = GetComponent<Health>();

        originalSpeed = speed;

        // When the Animator has a second layer, its weight is set to 1 so that layer takes full
        // effect.
        if(anim.layerCount == 2)
            anim.SetLayerWeight(1, 1);         

        RuntimePlatform platform = Application.platform;
        // Treats Android, iPhone and WP8 players as mobile. A Handheld device type also counts as
        // mobile on any other platform, so either check alone is enough.
        if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer
                || platform == RuntimePlatform.WP8Player) {
            runningOnMobile = true;
        } else {
            runningOnMobile = false;
        }
        if(SystemInfo.deviceType == DeviceType.Handheld) {
            runningOnMobile = true;
        }

        // Requires playerModel to have a renderer whose material has an "_Emission" colour. These
        // starting values are what the damage flash fades back to.
        startColor = playerModel.renderer.material.color;
        startEmitColor = playerModel.renderer.material.GetColor("_Emission");
    }
    
    void Update () 
    {
        // Keyboard shortcuts: P sets the time scale to 0, Space pauses the editor, O activates
        // overclock whatever the charge, and N spawns nukePrefab 10 units above the player.
        if(Input.GetKeyDown(KeyCode.P)) {
            Time.timeScale = 0;
        }

        if(Input.GetKeyDown(KeyCode.Space)) {
            Debug.Break();
        }

        if(Input.GetKeyDown(KeyCode.O)) {
            overclockScript.Activate();
        }

        if(Input.GetKeyDown(KeyCode.N)) {
            Instantiate(nukePrefab, transform.position + Vector3.up * 10, Quaternion.identity);
        }

        // Cleared every frame, so attacking only lasts for frames in which InputControls sets it
        // again. During overclock only TripleA reaches InputControls, and no other character can
        // set it then.
        attackButtonDown = false;  

        // While overclock is active, only Dozer and TripleA read any input, through
        // OverclockControls. Otherwise, normal input runs and the overclock start flag is cleared,
        // so the next overclock waits again for SetOverclockStartAnimFinishedToTrue.
        if(overclockScript.isEnabled) {
            OverclockControls();
        }
        else {
            overclockStartAnimFinished = false;
            InputControls();
            Attack();
        }
        // Move is skipped during overclock for TripleA and Bolts only. TripleA's input then
        // reaches the Animator but does not move or turn the controller.
        if(!overclockScript.isEnabled || (thisPlayerType != Characters.TripleA && thisPlayerType != Characters.Bolts))
            Move();
        
        SetAnimVars();

        //Debug Ray for lookVector ( character faced Direction )
        Debug.DrawRay(transform.position, lookVector, Color.green, 0, false);
        // Draws the facing ray plus two rays 40 degrees to each side, each 5 units long, so the
        // cone in front of the character is visible in the Scene view.
        Vector3 LCone = Quaternion.AngleAxis(40, Vector3.up) * lookVector * 5;
        Vector3 RCone = Quaternion.AngleAxis(-40, Vector3.up) * lookVector * 5;
        Debug.DrawRay(transform.position, LCone, Color.white, 0, false);
        Debug.DrawRay(transform.position, RCone, Color.white, 0, false);

        // Fades the red hit tint from TakeDamage back to the start colours by a fraction of
        // deltaTime*8 per frame. At 60 fps that is about 13 percent of the remaining gap each
        // frame. The check stops the fade once the emission is exactly back at its start value.
        if(playerModel.renderer.material.GetColor("_Emission") != startEmitColor) {
            playerModel.renderer.material.color = Color.Lerp(playerModel.renderer.material.color, startColor, Time.deltaTime * 8);
            playerModel.renderer.material.SetColor("_Emission", Color.Lerp(playerModel.renderer.material.GetColor("_Emission"), startEmitColor, Time.deltaTime * 8));
        }

        if(AOETimer > 0) {
            AOETimer -= Time.deltaTime;
        }
    }
    #endregion
    void LoadSounds() {
        // Shares the AudioSources and sound components owned by the global sound manager instead
        // of creating its own.
        swordSwipe = Globals.dickBox.soundManager.weaponSource;
        footStep = Globals.dickBox.soundManager.footStepSource;
        deathSound = Globals.dickBox.soundManager.deathSource;
        AOESound = Globals.dickBox.soundManager.AOESource;
        ocStartSound = Globals.dickBox.soundManager.ocStartSource;
        ocLoopSound = Globals.dickBox.soundManager.ocLoopSource;
    }

    void LoadJoySticks() {
        // The level manager owns the on-screen thumbsticks. ToggleLeftRightHand may later swap
        // these two references.
        joystickLeft = Globals.dickBox.levelManager.joystickLeft;
        joystickRight = Globals.dickBox.levelManager.joystickRight;
    }

    #region Save and Load Progress
    void LoadStats() {
        // Registers this object as the global player before anything else reads
        // Globals.dickBox.player.
        Globals.dickBox.player = this.gameObject;
        Globals.dickBox.UpdatePlayerReferences();

        // Picks the saved stats entry whose name matches thisPlayerType. The attack and health
        // lookups below index arrays by the saved ranks, so those ranks must lie inside the
        // arrays.
        stats = SaveDataManager.saveData.characters.Find((CharacterStats character) => {
            return character.name == thisPlayerType;
        } );

        gold = SaveDataManager.saveData.session.gold;
        // Bank gold comes from the Soomla store balance of the "KS_Gold" item, not from the
        // session data.
        bankGold = Soomla.Store.StoreInventory.GetItemBalance("KS_Gold");
        coolant = SaveDataManager.saveData.session.coolant;
        lives = SaveDataManager.saveData.session.lives;
        attackStrength = stats.attackValues[stats.attackRank];

        Health health = GetComponent<Health>();
        // Maximum health is the rank-based bonus plus the Health component's base. For example,
        // healthValues[2] = 40 with baseHealth 100 gives 140, and the player starts at full
        // health.
        float totalHealth = stats.healthValues[stats.defenseRank] + health.baseHealth;
        health.maxHealth = totalHealth;
        health.currentHealth = totalHealth;
        
        // Shows the cat and records catRef only when the CatMode hack entry exists in the save
        // data and is active.
        if(SaveDataManager.saveData.hacks.Find((HackStats hackInstance) => { return hackInstance.hack == Hacks.CatMode; }).active) {
            catObject.SetActive(true);
            catRef = 1;
        } else {
            catObject.SetActive(false);
            catRef = 0;
        }

        if(SaveDataManager.saveData.settings.leftHanded) {
            // ToggleLeftRightHand flips the saved leftHanded flag as a side effect, so the flag is
            // set back to true afterwards.
            ToggleLeftRightHand();
            SaveDataManager.saveData.settings.leftHanded = true;
        }

        LoadWeaponFromPlayerPrefs();
    }

    void LoadWeaponFromPlayerPrefs() {
        // Builds the weapons from the primary and secondary choices stored in the session save
        // data.
        Weapons selectedPrimaryWeapon = SaveDataManager.saveData.session.primaryWeapon;
        Weapons selectedSecondaryWeapon = SaveDataManager.saveData.session.secondaryWeapon;

        LoadWeapons(selectedPrimaryWeapon, selectedSecondaryWeapon);
    }

    public void resetTemporaryStats() {
        // Resets the per-run values (multiplier, wave, kills, gold) and writes them to storage at
        // once.
        SaveDataManager.saveData.session.multiplier = 1;
        SaveDataManager.saveData.session.currentWave = 1;
        SaveDataManager.saveData.session.totalKills = 0;
        SaveDataManager.saveData.session.gold = 0;
        SaveDataManager.SaveData();
    }

    public void SaveStatsOnDeath() {
        // SaveStats writes the current gold first, and resetTemporaryStats then zeroes gold,
        // multiplier, wave and kills and saves again. The two lines after that repeat the reset in
        // memory only.
        SaveStats();
        resetTemporaryStats();
        SaveDataManager.saveData.session.gold = 0;
        SaveDataManager.saveData.session.multiplier = 1;
    }

    public void SaveStats() {
        SaveDataManager.saveData.session.selectedCharacter = thisPlayerType;
        SaveDataManager.saveData.session.gold = gold;
        SaveDataManager.saveData.session.multiplier = Globals.dickBox.currentMultiplier;

        // Handedness is taken from which side the current joystickLeft reference sits on. After a
        // swap in ToggleLeftRightHand this saves leftHanded as true.
        if(joystickLeft.side == CustomThumbstick.joystickSide.LEFT) {
            SaveDataManager.saveData.settings.leftHanded = false;
        } else {
            SaveDataManager.saveData.settings.leftHanded = true;
        }

        SaveDataManager.SaveData();
    }
    #endregion

    public void ToggleLeftRightHand() {
        // Flips the saved flag, sets the octagon markers so only the new left reference shows them
        // with overclockCircling, then swaps the two stick references.
        SaveDataManager.saveData.settings.leftHanded = !SaveDataManager.saveData.settings.leftHanded;
        joystickLeft.octMarkerParent.SetActive(false);
        joystickRight.octMarkerParent.SetActive(false);
        //swapping sides
        joystickLeft.octMarkerParent.SetActive(true);
        joystickRight.octMarkerParent.SetActive(false);
        joystickLeft.overclockCircling = true;
        joystickRight.overclockCircling = false;
        CustomThumbstick temp = joystickRight;
        joystickRight = joystickLeft;
        joystickLeft = temp;
    }

    //loads weapon objects based upon selected weapons from PlayerPrefs
    public void LoadWeapons(Weapons selectedPrimaryWeapon, Weapons selectedSecondaryWeapon) {
        // A weapon is parented to the ranged mount or the melee mount, depending on its prefab's
        // isRanged flag. It copies the mount's scale before parenting, then becomes a child of the
        // mount.
        if(Globals.dickBox.weaponPrefabs[(int)selectedPrimaryWeapon].GetComponent<Weapon>().isRanged) {
            primaryWeapon = Instantiate(Globals.dickBox.weaponPrefabs[(int)selectedPrimaryWeapon].gameObject, rangedWeaponPosition.transform.position, rangedWeaponPosition.transform.rotation) as GameObject;
            primaryWeapon.transform.localScale = rangedWeaponPosition.transform.localScale;
            primaryWeapon.transform.parent = rangedWeaponPosition.transform;
        } else {
            primaryWeapon = Instantiate(Globals.dickBox.weaponPrefabs[(int)selectedPrimaryWeapon].gameObject, meleeWeaponPosition.transform.position, meleeWeaponPosition.transform.rotation) as GameObject;
            primaryWeapon.transform.localScale = meleeWeaponPosition.transform.localScale;
            primaryWeapon.transform.parent = meleeWeaponPosition.transform;
        }

        if(Globals.dickBox.weaponPrefabs[(int)selectedSecondaryWeapon].GetComponent<Weapon>().isRanged) {
            secondaryWeapon = Instantiate(Globals.dickBox.weaponPrefabs[(int)selectedSecondaryWeapon].gameObject, rangedWeaponPosition.transform.position, rangedWeaponPosition.transform.rotation) as GameObject;
            secondaryWeapon.transform.localScale = rangedWeaponPosition.transform.localScale;
            secondaryWeapon.transform.parent = rangedWeaponPosition.transform;
        } else {
            secondaryWeapon = Instantiate(Globals.dickBox.weaponPrefabs[(int)selectedSecondaryWeapon].gameObject, meleeWeaponPosition.transform.position, meleeWeaponPosition.transform.rotation) as GameObject;
            secondaryWeapon.transform.localScale = meleeWeaponPosition.transform.localScale;
            secondaryWeapon.transform.parent = meleeWeaponPosition.transform;
        }

        // The secondary weapon starts hidden, and the primary becomes the active weaponObject.
        // SwitchWeapon alternates between the two later on.
        secondaryWeapon.SetActive(false);
        weaponObject = primaryWeapon;
        weaponScript = primaryWeapon.GetComponent<Weapon>();
        isUsingRangedWeapon = primaryWeapon.GetComponent<Weapon>().isRanged;
        // Each weapon's upgrade rank comes from the saved WeaponStats entry with the same weapon
        // enum. The speed lookups below index speedValues with that rank.
        primaryWeapon.GetComponent<Weapon>().stats.upgradeRank = SaveDataManager.saveData.weapons.Find((WeaponStats weapon) => { return weapon.name == selectedPrimaryWeapon; } ).upgradeRank;
        secondaryWeapon.GetComponent<Weapon>().stats.upgradeRank = SaveDataManager.saveData.weapons.Find((WeaponStats weapon) => { return weapon.name == selectedSecondaryWeapon; } ).upgradeRank;

        // Both weapons receive the character's attack strength, as set from attackValues in
        // LoadStats.
        primaryWeapon.GetComponent<Weapon>().SetTotalDamage(attackStrength);
        secondaryWeapon.GetComponent<Weapon>().SetTotalDamage(attackStrength);

        // The melee and ranged animation speeds are both set from the primary weapon's speed at
        // its upgrade rank.
        GetComponent<Animator>().SetFloat("meleeSpeed", primaryWeapon.GetComponent<Weapon>().stats.speedValues[primaryWeapon.GetComponent<Weapon>().stats.upgradeRank]);
        GetComponent<Animator>().SetFloat("rangedSpeed", primaryWeapon.GetComponent<Weapon>().stats.speedValues[primaryWeapon.GetComponent<Weapon>().stats.upgradeRank]);

        Globals.dickBox.weaponSwitchButton.primaryWeaponIcon.renderer.material.mainTexture = primaryWeapon.GetComponent<Weapon>().weaponIcon;
        Globals.dickBox.weaponSwitchButton.secondaryWeaponIcon.renderer.material.mainTexture = secondaryWeapon.GetComponent<Weapon>().weaponIcon;

        // Clears any attack state left from before the weapon change, so the Animator does not
        // start an attack with the new weapon.
        attackButtonDown = false;
        anim.SetBool("attackButtonDown", attackButtonDown);
    }
        
    /// <summary>
    /// Sends overclock input to the handler for the character type. For any type other than Dozer
    /// and TripleA, no input is read while overclock is active.
    /// </summary>
    void OverclockControls() {
        if(thisPlayerType == Characters.Dozer)
            DozerOverclockControls();
        else if(thisPlayerType == Characters.TripleA)
            TripleAOverclockControls();
    }

    void ActivateOverclock() {
        overclockScript.Activate();
    }

    public void SetOverclockStartAnimFinishedToTrue() {
        overclockStartAnimFinished = true;
    }

    /// <summary>
    /// TripleA keeps its normal controls during overclock. Update skips Move for TripleA, so only
    /// the Animator sees the result.
    /// </summary>
    void TripleAOverclockControls() {
        InputControls();
    }

    public void DozerOverclockControls() {
        // Dozer stays still until the overclock start animation reports it has finished, and also
        // while dead.
        movementVector = Vector3.zero;

        if(!overclockStartAnimFinished)
            return;

        if(isDead)
            return;

        // dozer is omnidirectional, so changed left joystick behaviour
        // change so that left joystick behaves same as right stick when
        // dozer's overclock is activated
        if(runningOnMobile || joystickLeft.useController) {
            // A stick push above 0.1 steers Dozer. Below that threshold Dozer keeps charging along
            // its current forward, so it never stops during overclock.
            if(joystickLeft.joystickAxis.magnitude > 0.1f) {
                directionalVector.x = joystickLeft.joystickAxis.x;
                directionalVector.z = joystickLeft.joystickAxis.y;
            }
            else {
                directionalVector = transform.forward;
            }
        }
        else {
            // On desktop without a controller, Dozer heads toward the point under the mouse on
            // layer 14, up to 100 units away. If the ray misses, the previous direction is kept.
            Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit floorHit;
            int floorMask = 1 << 14;
            if(Physics.Raycast(camRay, out floorHit, 100f, floorMask)) {
                directionalVector.z = floorHit.point.z - transform.position.z;
                directionalVector.x = floorHit.point.x - transform.position.x;
            }
        }

        // Movement always has length 3 in the chosen direction, whatever the input strength. Move
        // then multiplies this by speed, so Dozer travels at three times its normal top speed.
        movementVector.x = (directionalVector.normalized).x;
        movementVector.z = (directionalVector.normalized).z;
        movementVector.x *= 3;
        movementVector.z *= 3;

        // The CharacterController does not apply gravity here, so when airborne the player is
        // pulled toward the layer-14 floor below plus aboveGroundOffset at 8 units per second.
        if(!charController.isGrounded) {
            RaycastHit hit;
            int floorMask = 1 << 14;
            if(Physics.Raycast(transform.position, Vector3.down, out hit, 100, floorMask)) {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, hit.point.y + aboveGroundOffset, transform.position.z), Time.deltaTime * 8);
            }
        }
        attackButtonDown = false;
    }

    public void PlaySound(string soundName) {
        // Only "swordSwipe" is handled; any other name does nothing. The random pitch between 0.8
        // and 1 varies repeated swipes.
        if(soundName == "swordSwipe") {
            swordSwipe.pitch = UnityEngine.Random.Range(0.8f, 1f);
            swordSwipe.Play();
        }
    }

    public void PlayMeleeSwipeSound() {
        swordSwipe.pitch = UnityEngine.Random.Range(0.8f, 1f);
        swordSwipe.Play();
    }

    public void PlaySoundSwordSwipe() {
        swordSwipe.pitch = UnityEngine.Random.Range(0.8f, 1f);
        swordSwipe.Play();
    }

    public void PlayFootstepSound() {
        footStep.PlayFootStepSound(thisPlayerType);
    }

    void SetAnimVars() {
        // Converts world movement to local space, so speedZ means forward or back and speedX means
        // strafing relative to facing. For example, moving (1,0,0) while facing +X gives speedZ 1
        // and speedX 0.
        Vector3 animMovement = transform.InverseTransformDirection (movementVector);
        if(anim == null)
            anim = GetComponent<Animator>();

        anim.SetFloat("speedMag", animMovement.magnitude);
        anim.SetFloat ("speedZ", animMovement.z);
        anim.SetFloat("speedX", animMovement.x);
        anim.SetBool("attackButtonDown", attackButtonDown);
        anim.SetBool("heavyAttackButtonDown", heavyAttackButtonDown);
        anim.SetBool("isDead", isDead);
        anim.SetBool("isHit", isHit);
        anim.SetBool("isUsingRangedWeapon", isUsingRangedWeapon);
        anim.SetBool("overClockEnabled", overclockScript.isEnabled);
    }

    public Vector3 GetMovementVector() {
        return movementVector;
    }
        
    void InputControls() {
        // Movement and aim start from zero each frame, so without input the player stops and is
        // not attacking.
        movementVector = Vector3.zero;
        directionalVector.x = 0;
        directionalVector.z = 0;

        if(isDead)
            return;

        // When the charge is full, the ready effect shows and activation is checked every frame
        // until overclock activates or the charge is reset.
        if(overclockCharge >= overclockMaxAmt) {
            ControlOverclockReady(true);
            CheckEnableOverClock();
        }

        movementVector.x += Input.GetAxis("Horizontal");
        movementVector.z += Input.GetAxis("Vertical");
        
        // Clamps keyboard or gamepad axes to length 1 so diagonals are not faster. For example,
        // (1,1) becomes about (0.71,0.71).
        var V2 = new Vector2(movementVector.x, movementVector.z);
        if(V2.magnitude > 1) {
            V2 = V2.normalized;
            movementVector.x = V2.x;
            movementVector.z = V2.y;
        }

        if(!charController.isGrounded) {
            RaycastHit hit;
            int floorMask = 1 << 14;
            if(Physics.Raycast(transform.position, Vector3.down, out hit, 100, floorMask)) {
                myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(myTransform.position.x, hit.point.y + aboveGroundOffset, myTransform.position.z), Time.deltaTime * 8);
            }
        }
        if(joystickLeft != null) {
            if(runningOnMobile || joystickLeft.useController) {
                // The thumbstick is scaled by 1.7 before the final clamp to length 1. A push of
                // 0.6 gives 1.02, which clamps to full speed, so about 0.59 of travel is enough to
                // run at top speed.
                movementVector.x += joystickLeft.joystickAxis.x * 1.7f;
                movementVector.z += joystickLeft.joystickAxis.y * 1.7f;
            }
        }

        if(movementVector.magnitude > 1) {
            movementVector = movementVector.normalized;
        }

        // Aim comes from the RotateX/RotateY axes plus the right thumbstick. Unlike movement, it
        // is never clamped, because only its direction and whether it is nonzero are used.
        directionalVector.x += Input.GetAxis("RotateX");
        directionalVector.z += Input.GetAxis("RotateY");

        if(joystickRight != null) {
            if(runningOnMobile ||  joystickRight.useController) {
                directionalVector.x += joystickRight.joystickAxis.x;
                directionalVector.z += joystickRight.joystickAxis.y;
            }
        }

        // On the "FallsRedux" level, movement and aim are both mirrored through the origin, which
        // reverses the stick directions there.
        if(Application.loadedLevelName == "FallsRedux") {
            movementVector.x = -movementVector.x;
            movementVector.z = -movementVector.z;
            directionalVector.x = -directionalVector.x;
            directionalVector.z = -directionalVector.z;
        }

        // Any aim input counts as attacking. This is worked out before the mouse aim below
        // replaces directionalVector, so mouse position alone only turns the player and never
        // attacks.
        attackButtonDown = directionalVector.magnitude > 0;

        if(!runningOnMobile) {
            heavyAttackButtonDown = false;

            // Right mouse button or the "B" button starts an AOE attack at most once every 5
            // seconds, counted down by AOETimer in Update. Mobile never reaches this branch.
            if(Input.GetMouseButtonDown(1) || Input.GetButtonDown("B")) {
                if(AOETimer <= 0)
                {
                    AOETimer = 5;
                    ActivateAOEAttack();
                }
                
            }

            if(Input.GetMouseButton(0)) {
                attackButtonDown = true;
            }

            if(joystickLeft != null) {    
                if(!joystickLeft.useController) {
                    // With mouse and keyboard, aim points from the player to the spot under the
                    // cursor on layer 14. This replaces any stick or axis aim from above when the
                    // ray hits.
                    Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit floorHit;
                    int floorMask = 1 << 14;
                    if(Physics.Raycast(camRay, out floorHit, 100f, floorMask)) {
                        directionalVector.z = floorHit.point.z - transform.position.z;
                        directionalVector.x = floorHit.point.x - transform.position.x;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Overclock starts when a touch that began this frame casts a 0.5-radius sphere that hits
    /// something on the "Player" layer, or when the "X" button is pressed.
    /// </summary>
    void CheckEnableOverClock() {
        //overclock button
        if(Input.touchCount > 0) {
            for(int i = 0; i < Input.touchCount; i++) { //check every touch if it was on overclock Button
                if(Input.GetTouch(i).phase == TouchPhase.Began) { //onlyTouches that started this frame
                    Vector3 wp = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 0);
                    int layerMask = 1 << LayerMask.NameToLayer("Player");
                    Ray ray = Camera.main.ScreenPointToRay(wp);
                    if(Physics.SphereCast(ray, 0.5f, Mathf.Infinity, layerMask)) {
                        overclockScript.Activate();
                    }
                }
            }
        }

        if(Input.GetButtonDown("X")) {
            overclockScript.Activate();
        }
    }

    /// <summary>
    /// Keeps the heavy attack flag raised for 0.15 seconds, so the Animator sees it for several
    /// frames before it is cleared.
    /// </summary>
    public IEnumerator ResetAOE() {
        yield return new WaitForSeconds(0.15f);
        heavyAttackButtonDown = false;
    }

    /// <summary>
    /// Runs 2 seconds after ActivateAOEAttack through Invoke. It ends the heavy-attack animator
    /// state and hides the sword swipe trail.
    /// </summary>
    public void EndAOEAttack() {
        GetComponent<Animator>().SetBool("heavyAttacking", false);
        SwordSwipe(0);
    }

    // for AOE
    public void ActivateAOEAttack() {
        // Starts the heavy attack animation, makes the player invincible for 3 seconds and plays
        // the AOE sound. The area effect itself spawns later from SpawnAOEAttack.
        GetComponent<Animator>().SetBool("heavyAttacking", true);
        Invoke("EndAOEAttack", 2);
        heavyAttackButtonDown = true;
        SwordSwipe(0);
        StartCoroutine(ResetAOE());
        healthScript.StartCoroutine(healthScript.CoBeInvincible(3));
        AOESound.Play();
    }

    // Called at end of animation triggered by pressing AOE button
    public void SpawnAOEAttack() {
        // Turns off hitboxes and trails on both weapons before spawning the area prefab at the
        // player's position.
        DisableAttackHitbox();
        DisableWeaponTrail();
        Instantiate(AOEPrefab, transform.position, Quaternion.identity);
    }

    void SwitchWeapon() {
        // Hides the current weapon, swaps to the other of the two loaded weapons, then updates the
        // ranged flag and animation speeds to match. It also clears the switchingWeapon bool and
        // turns off hitboxes and trails.
        weaponObject.SetActive(false);
        //swich weapon objects
        if(weaponObject == primaryWeapon) {
            weaponObject = secondaryWeapon;
        } else {
            weaponObject = primaryWeapon;
        }
        //swich Weapon Scripts
        weaponScript = weaponObject.GetComponent<Weapon>();
        weaponObject.SetActive(true);
        //Change Ranged bool in animator
        isUsingRangedWeapon = weaponObject.GetComponent<Weapon>().isRanged;
        GetComponent<Animator>().SetBool("switchingWeapon", false);
        GetComponent<Animator>().SetFloat("meleeSpeed", weaponObject.GetComponent<Weapon>().stats.speedValues[weaponObject.GetComponent<Weapon>().stats.upgradeRank]);
        GetComponent<Animator>().SetFloat("rangedSpeed", weaponObject.GetComponent<Weapon>().stats.speedValues[weaponObject.GetComponent<Weapon>().stats.upgradeRank]);

        DisableWeaponTrail();
        DisableAttackHitbox();
    }

    void Move() {
        //rotation
        if(directionalVector.magnitude > .1f) {
            // Facing follows aim when there is some, and otherwise follows movement. The body
            // turns at up to 1200 degrees per second. lookVector's limit is in radians
            // (deltaTime*360), so it reaches the new facing within one frame at normal frame
            // rates.
            myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.LookRotation(directionalVector, Vector3.up), Time.deltaTime * 1200);
            lookVector = Vector3.RotateTowards(lookVector, myTransform.rotation * new Vector3(0, 0, 1), Time.deltaTime * 360, 1).normalized;
        }
        else if(movementVector.magnitude > .1f) {
            myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.LookRotation(movementVector, Vector3.up), Time.deltaTime * 1200);
            lookVector = Vector3.RotateTowards(lookVector, myTransform.rotation * new Vector3(0, 0, 1), Time.deltaTime * 360, 1).normalized;
        }
        //movement
        charController.Move(movementVector * speed * Time.deltaTime);
    }

    /// <summary>
    /// Returns at once for ranged weapons and does nothing otherwise. Melee hits come from the
    /// hitbox methods that animation events call.
    /// </summary>
    void Attack() {
        if(isUsingRangedWeapon){
            return;
        }
    }

    void Fire() {
        //spawn a bullet
        weaponScript.ShootProjectile();
    }

    public void TakeDamage(float damageAmt) {
        // Sends the Health component's current values to the HUD first. A red tint, a camera shake
        // and a hurt effect follow only for positive damage while the player is not invincible.
        Globals.dickBox.hudManager.SyncHealth(healthScript.currentHealth, healthScript.maxHealth);

        if(damageAmt > 0 && !GetComponent<Health>().invincible) {
            // The shake strength is the damage squared. For example, 3 damage shakes with 9 and 5
            // damage shakes with 25.
            Globals.dickBox.gameCam.GetComponent<CameraShake>().ShakeCamera(damageAmt * damageAmt);
            playerModel.renderer.material.SetColor("_Emission", Color.red);
            // The hurt effect is destroyed 2 seconds after it spawns.
            GameObject hurtEffect = Instantiate(hurtEffectPrefab, transform.position, Quaternion.identity) as GameObject;
            Destroy(hurtEffect, 2.0f);
        }
    }

    public void GotHit() {
        // isHit stays true for 0.2 seconds, long enough for SetAnimVars to pass it to the Animator
        // before ResetGotHit clears it.
        isHit = true;
        StartCoroutine(ResetGotHit());
    }

    IEnumerator ResetGotHit() {
        yield return new WaitForSeconds(0.2f);
        isHit = false;
    }

    IEnumerator ResetIsDead() {
        // isDead clears 0.01 seconds after respawn, so the Animator can leave the death state on a
        // later frame.
        yield return new WaitForSeconds(0.01f);
        isDead = false;
    }

    public void Die() {
        // Marks the player dead, which makes InputControls and DozerOverclockControls return
        // early. It also clears overclock charge, counts the death in the wave and village totals
        // when a wave controller exists, and drops the multiplier to 1 plus the hacks bonus.
        isDead = true;
        deathSound.PlayDeathSound(thisPlayerType);
        ResetOverclock();
        if(Globals.dickBox.waveController) {
            Globals.dickBox.waveController.GetComponent<WaveController>().incrementNumDeathsInWave();
            Globals.dickBox.waveController.GetComponent<WaveController>().incrementNumDeathsInVillage();
        }
        Globals.dickBox.currentMultiplier = 1 + Globals.dickBox.hacksMultiplier;
    }

    // continue feature
    public void Continue() {
        // Gives back the life that Respawn took away and uses up the one continue, so the next
        // death with one life left ends the game.
        lives += 1;
        SaveDataManager.saveData.session.lives = lives;
        canContinue = false;
        Globals.dickBox.continueMenu.SetActive(false);

        PlayerRespawn();
    }

    public void Respawn() {
        // If lives is 3, it drops to 2 and the player respawns. If lives is 1 and a continue is
        // left, it drops to 0 and the continue menu opens. If lives is 1 and the continue is used,
        // the game ends without another decrement.
        if(lives-1 < 1 && canContinue) {
            lives -= 1;
            SaveDataManager.saveData.session.lives = lives;
            Globals.dickBox.continueMenu.SetActive(true);
        } else if(lives-1 < 1 && !canContinue) {
            Gameover();
        } else {
            lives -= 1;
            SaveDataManager.saveData.session.lives = lives;
            PlayerRespawn();
        }
    }

    public void Gameover() {
        // Saves progress and resets the per-run session values, then shows the end screen and sets
        // the time scale to 0.
        SaveStatsOnDeath();
        Globals.dickBox.victoryScreen.SetActive(true);
        Time.timeScale = 0;
    }

    public void PlayerRespawn() {
        // The respawn effect appears 1 unit above the player. Health is restored, and 3 seconds of
        // invincibility run on the Health component while the model blinks for the same time.
        Instantiate(RespawnFXPrefab, myTransform.position + new Vector3(0, 1, 0), Quaternion.identity);

        //revive
        StartCoroutine(ResetIsDead());
        
        //heal
        healthScript.Heal();

        //invincible and flash for 3 seconds
        healthScript.StartCoroutine(healthScript.CoBeInvincible(3));
        StartCoroutine(FlashInvincible(3));
    }

    IEnumerator FlashInvincible(float duration) {
        // Sends the restored health to the HUD before the blinking starts.
        Globals.dickBox.hudManager.SyncHealth(healthScript.currentHealth, healthScript.maxHealth);
        float startTime = Time.time;
        // need to select on the skinnedMesh render in the player prefab, this is because there are several when adding in the boosters (dictionary)
        SkinnedMeshRenderer playerModelRenderer = this.GetComponentInChildren<SkinnedMeshRenderer>();
        // Toggles the model, the weapon and, in cat mode, the cat every 0.1 seconds. That is about
        // 30 toggles over 3 seconds, and the final visibility depends on where the count stops.
        while((Time.time - startTime) < duration) {
            playerModelRenderer.enabled = !playerModelRenderer.enabled;
            weaponObject.SetActive(!weaponObject.activeSelf);
            if(catRef == 1) {
                catObject.SetActive(!catObject.activeSelf);
            }
            yield return new WaitForSeconds(0.1f);
        }
        //after flash, make we didn't leave it turned off
        playerModelRenderer.enabled = true;
        weaponObject.SetActive(true);
        if(catRef == 1) {
            catObject.SetActive(true);
        }
        if(catRef == 0) {
            catObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the X or Y part of the Joystick's position. Any other axis string returns 0.
    /// </summary>
    float JoyStickInput(Joystick joystick, string axis) {        
        float inputValue = 0;
        if(axis == "X") {
            inputValue = joystick.position.x;
        } else if(axis == "Y") {
            inputValue = joystick.position.y;
        }
        return inputValue;
    }

    public Vector3 GetVelocity() {
        // Returns movement scaled by speed in units per second. For example, (0,0,1) at speed 5
        // gives (0,0,5).
        return movementVector * speed;
    }

    public Vector3 GetLookDirection() {
        return lookVector.normalized;
    }

    public void initLoot() {
        Globals.dickBox.hudManager.UpdateGold(gold);
    }

    public void PickUpLoot(int goldAmt) {
        // Adds the amount to gold and updates the HUD. The total is written to the session only by
        // SaveStats.
        gold += goldAmt;
        Globals.dickBox.hudManager.UpdateGold(gold);
    }

    public void SpeedBoost(int speedBoost) {
        // The boost is a percentage of the current speed. For example, speed 5 with a boost of 50
        // gives 7.5, and a second boost of 50 gives 11.25, which is capped at maxSpeed 10.
        speed += speedBoost * speed / 100;
        if(speed > maxSpeed) {
            speed = maxSpeed;
        }
        // Each boost restarts the reset timer, so speed returns to originalSpeed speedBoostTime
        // seconds after the latest boost.
        CancelInvoke("ResetSpeed");
        Invoke("ResetSpeed", speedBoostTime);
    }

    public void ResetSpeed() {
        speed = originalSpeed;
    }

    public bool IsInvisible() {
        // Counts as invisible whenever an Invisibility component is found on this object or its
        // children.
        return (GetComponentInChildren<Invisibility>()!=null);
    }
        
    //to combat to weapon enabler have custom event that enables/disables the hit boxes
    //needed to enable, then disable, to combat weapon holder prefab enabler
    //code occurs then disable for attack chain
    public void EnableAttackHitbox() {
        // Enables only the active weapon's collider, while DisableAttackHitbox turns off both
        // weapons' colliders, so nothing from the hidden weapon stays on.
        if(weaponObject.GetComponent<Collider>()) {
            weaponObject.GetComponent<Collider>().enabled = true;
        }
    }
        
    public void DisableAttackHitbox() {
        if(primaryWeapon.GetComponent<Collider>()) {
            primaryWeapon.GetComponent<Collider>().enabled = false;
        }

        if(secondaryWeapon.GetComponent<Collider>()) {
            secondaryWeapon.GetComponent<Collider>().enabled = false;
        }
    }

    public void AttackHitbox(int enable) {
        // Only melee weapons respond. An argument of 1 enables the active weapon's collider and
        // any other value disables it.
        if(!isUsingRangedWeapon) {
            if(enable == 1) {
                weaponObject.GetComponent<Collider>().enabled = true;
            } else {
                weaponObject.GetComponent<Collider>().enabled = false;
            }
        }
    }

    public void EnableWeaponTrail() {
        // Only the active weapon's trail is turned on. DisableWeaponTrail turns off trails on both
        // weapons.
        if(weaponObject.GetComponent<Weapon>().weaponTrail != null) {
            weaponObject.GetComponent<Weapon>().weaponTrail.SetActive(true);
        }
    }

    public void DisableWeaponTrail() {
        if(primaryWeapon.GetComponent<Weapon>().weaponTrail != null) {
            primaryWeapon.GetComponent<Weapon>().weaponTrail.SetActive(false);
        }

        if(secondaryWeapon.GetComponent<Weapon>().weaponTrail != null) {
            secondaryWeapon.GetComponent<Weapon>().weaponTrail.SetActive(false);
        }
    }

    public void SwordSwipe(int enable) {
        // Does nothing when no sword swipe trail is assigned. Otherwise, 1 shows the trail and any
        // other value hides it.
        if(null == swordSwipeTrail) {
            return;
        }
        if(enable == 1) {
            swordSwipeTrail.SetActive(true);
        } else {
            swordSwipeTrail.SetActive(false);
        }
    }

    public void chargeOverclock(int amount) {
        // Keeps the charge between 0 and overclockMaxAmt, so negative amounts drain it. With the
        // default maximum of 20, charge 15 plus 10 stops at 20.
        overclockCharge = Mathf.Clamp(overclockCharge + amount, 0, overclockMaxAmt);
        // Redraws both overclock meter circles, passing the charge to Map.map with ranges 0 to
        // overclockMaxAmt and 0 to -92 for the first meter, and -180 to -88 for the second.
        Globals.dickBox.overclockMeter1.GetComponent<CircleRenderer>().ApplyCircle(Map.map(overclockCharge, 0, overclockMaxAmt, 0, -92), 0);
        Globals.dickBox.overclockMeter2.GetComponent<CircleRenderer>().ApplyCircle(-180, Map.map(overclockCharge, 0, overclockMaxAmt, -180, -88));
    }

    public void ResetOverclock() {
        // Zeroes the charge, stops the ready particles and redraws both meters as empty.
        overclockCharge = 0;
        ControlOverclockReady(false);
        chargeOverclock(overclockCharge);
    }

    public void PlayOverclockStartSound() {
        ocStartSound.PlayOverclockStartSound(thisPlayerType);
    }

    public void PlayOverclockLoopSound() {
        ocLoopSound.PlayOverclockLoopSound(thisPlayerType);
    }

    // if not overclock, overclock loop sound is stopped since it is part of the idle2 animation
    public void StopOverclockLoopSound() {
        if(!overclockScript.isEnabled) {
            ocLoopSound.StopOverclockLoopSound();
        }
    }

    public void WeaponAnimation1() {
        // Sets the primary weapon's animation integer, then resets it to 0 after 0.01 seconds, so
        // the value acts as a short trigger. Only the primary weapon is affected, whichever weapon
        // is active.
        if(primaryWeapon.GetComponent<Weapon>().animatedWeapon) {
            primaryWeapon.GetComponent<Weapon>().animator.SetInteger("animation", 1);
            Invoke("ResetWeaponAnimation", 0.01f);
        }
    }

    public void WeaponAnimation2() {
        if(primaryWeapon.GetComponent<Weapon>().animatedWeapon) {
            primaryWeapon.GetComponent<Weapon>().animator.SetInteger("animation", 2);
            Invoke("ResetWeaponAnimation", 0.01f);
        }
    }

    public void ResetWeaponAnimation() {
        if(primaryWeapon.GetComponent<Weapon>().animatedWeapon) {
            primaryWeapon.GetComponent<Weapon>().animator.SetInteger("animation", 0);
        }
    }

    /// <summary>
    /// Plays or stops the particle system on overclockReady and on each of its direct children.
    /// Checking isPlaying keeps running effects from restarting every frame while the charge stays
    /// full.
    /// </summary>
    void ControlOverclockReady(bool value) {
        if(value) {
            if(!overclockReady.particleSystem.isPlaying) {
                overclockReady.particleSystem.Play();
            }
            foreach(Transform child in overclockReady.transform)
            {
                if(!child.particleSystem.isPlaying)
                {
                    child.particleSystem.Play();

                }
            }
        } else {
            if(overclockReady.particleSystem.isPlaying) {
                overclockReady.particleSystem.Stop();
            }
            foreach(Transform child in overclockReady.transform)
            {
                if(child.particleSystem.isPlaying)
                {
                    child.particleSystem.Stop();

                }
            }
        }
    }
}
