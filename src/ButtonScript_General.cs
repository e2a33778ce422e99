/*
 * Handles clicks for the main-menu buttons, with each instance choosing its action from its
 * GameObject's name. Actions move the menu camera with animation clips, update
 * MenuLocation.selectedMenu and toggle panels. A click arrives as the UI click message or, when
 * xboxButton is set, as a controller press polled in Update. Each accepted click plays its sound,
 * locks further clicks for one second, and schedules BackHelpScript.updateHud after zoomTime so
 * the HUD changes once the camera move has played. LevelSelect stores the chosen character for
 * ConfirmMenu, and ToBattle later loads the loading scene.
 */
using System;
using UnityEngine;

public class ButtonScript_General : MonoBehaviour {
	public GameObject menuCamera;
	public GameObject credits_screen;
	public GameObject buttons;
	public GameObject phl_logo;
	public AudioClip goldSound;
	public AudioClip coolantSound;
	public AudioSource audioObj;
	public GameObject help_char;
    public GameObject weapon_equip;
	public GameObject mainMenu;
	public GameObject hud;
    public GameObject levelSelectMenu;
    public ConfirmDialogue confirmDialogue;
    public menuSound sound;
    public MenuSoundManager soundManager;

    private MenuLocation menuLocation;
	private BackHelpScript backHelpScript;
	private WeaponSelectMenu weaponSelectMenu;

	public String xboxButton;
    /// <summary>
    /// Cleared on each accepted click and set again by resetClick one second later, so presses made
    /// within that second are ignored.
    /// </summary>
    private bool canClick = true;
    // Use this for initialization
    void Start () {
		menuLocation = menuCamera.GetComponent<MenuLocation>();
		backHelpScript = hud.GetComponent<BackHelpScript>();
		weaponSelectMenu = mainMenu.GetComponent<WeaponSelectMenu>();
		
		// On load, the handedness button shows the stored choice. A value of 0, which is also what
		// GetInt returns when the key was never saved, shows the right-handed sprite; any other
		// value shows the left-handed one.
		if(name == "Handedness"){
			if(PlayerPrefs.GetInt("handedness")==0){
				gameObject.GetComponent<UISprite>().spriteName="Handed_R";
			}else{
				gameObject.GetComponent<UISprite>().spriteName="Handed_L";
			}	
		}
	}

	void Update(){
		// Only polls when a controller button name is assigned, and routes the press through
		// OnClick so the same one-second lock applies.
		if (xboxButton != String.Empty && Input.GetButtonDown(xboxButton) == true) {
			this.OnClick();
		}
	}

    void OnClick () {
        if(!canClick){
            return;
        }

        canClick = false;
        Invoke("resetClick", 1);

        soundManager.playSound(sound);
        // Delay before the HUD refresh at the end. It stays 0 unless a branch starts a zoom that
        // should finish first, e.g. 1.5 s for Start and 0.66 s for Options.
        var zoomTime = 0f;
		if(name == "Start"){
			// Forward moves set normal speed and rewind to time 0 before cross-fading, so the clip
			// plays from its start even if it last ran backwards.
			menuCamera.animation["Title-Characters"].speed = 1f;
			menuCamera.animation["Title-Characters"].time = 0f;
			menuCamera.animation.CrossFade("Title-Characters");
            zoomTime = 1.5f;
			menuLocation.selectedMenu = MenuLocation.menuType.characters;
		}else if(name == "Options"){
			menuCamera.animation["Title-Options"].speed = 1f;
			menuCamera.animation["Title-Options"].time = 0f;
			menuCamera.animation.CrossFade("Title-Options");
            zoomTime = 0.66f;
			menuLocation.selectedMenu = MenuLocation.menuType.options;
        }else if(name == "Credits"){
			// Credits swaps panels instead of moving the camera, which is why Back from credits
			// only swaps them back and returns to options.
			buttons.SetActive(false);     
			credits_screen.SetActive(true);
			menuLocation.selectedMenu = MenuLocation.menuType.credits;  
		}else if(name == "HackButton"){
			menuCamera.animation["Characters-Hacks"].speed = 1f;
			menuCamera.animation["Characters-Hacks"].time = 0f;
			menuCamera.animation.CrossFade("Characters-Hacks");
			menuLocation.selectedMenu = MenuLocation.menuType.hacks;
		}else if(name == "ArmoryButton"){
			menuCamera.animation["Characters-Armory"].speed = 1f;
			menuCamera.animation["Characters-Armory"].time = 0f;
			menuCamera.animation.CrossFade("Characters-Armory");
			menuLocation.selectedMenu = MenuLocation.menuType.armory;
		}else if(name == "BackArrow"){
			// Back reverses the move that led to the current screen. Each clip gets a negative
			// speed and starts at its end time, so it plays back to its first frame.
			if(menuLocation.selectedMenu == MenuLocation.menuType.options){
				// At a speed of -0.75 the return is slower than the forward move; for example, a
				// 1.5 s clip would take 1.5 / 0.75 = 2 s.
				menuCamera.animation["Title-Options"].speed = -0.75f;
				menuCamera.animation["Title-Options"].time = menuCamera.animation["Title-Options"].length;
				menuCamera.animation.CrossFade("Title-Options");
                zoomTime = 0f;
				menuLocation.selectedMenu = MenuLocation.menuType.title;				
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.credits){
				credits_screen.SetActive(false);
				buttons.SetActive(true);
				menuLocation.selectedMenu = MenuLocation.menuType.options;
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.characters){
				menuCamera.animation["Title-Characters"].speed = -1f;
				menuCamera.animation["Title-Characters"].time = menuCamera.animation["Title-Characters"].length;
				menuCamera.animation.CrossFade("Title-Characters");
                zoomTime = 0f;
				menuLocation.selectedMenu = MenuLocation.menuType.title;				
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.hacks){
				menuCamera.animation["Characters-Hacks"].speed = -1f;
				menuCamera.animation["Characters-Hacks"].time = menuCamera.animation["Characters-Hacks"].length;
				menuCamera.animation.CrossFade("Characters-Hacks");
				
				menuLocation.selectedMenu = MenuLocation.menuType.characters;
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.armory){ 
				// close the equip window.
				if(weapon_equip.activeSelf == true){
					weapon_equip.SetActive(false);	
				}			

				menuCamera.animation["Characters-Armory"].speed = -1f;
				menuCamera.animation["Characters-Armory"].time = menuCamera.animation["Characters-Armory"].length;
				menuCamera.animation.CrossFade("Characters-Armory");
				menuLocation.selectedMenu = MenuLocation.menuType.characters;
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.weaponInspector){
				// The weapon inspector closes through WeaponSelectMenu without a camera clip, and
				// the state steps back to armory.
				weaponSelectMenu.closeWeaponInspector();
				menuLocation.selectedMenu = MenuLocation.menuType.armory;
			}else if(menuLocation.selectedMenu == MenuLocation.menuType.levelSelect) { 
				menuLocation.selectedMenu = MenuLocation.menuType.characters;
                levelSelectMenu.SetActive(false);
			}
		}
		// These checks stand apart from the chain above, but each one tests a different name, so a
		// single button runs at most one action.
		if(name == "Confirm"){
            // The dialogue's coolant flag picks which purchase sound plays.
            if (confirmDialogue.coolant)
            {
                audioObj.clip = coolantSound;
            }
            else
            {
                audioObj.clip = goldSound;
            }
            audioObj.Play();

            // The upgrade that runs depends on the open screen. On characters it is the
            // UpgradeButton stored in ConfirmDialogue; in the weapon inspector it is the weapon
            // currently selected in WeaponSelectMenu.
            if (menuLocation.selectedMenu == MenuLocation.menuType.characters)
            {
                confirmDialogue.getReference().processUpgrade();
            }
            else if (menuLocation.selectedMenu == MenuLocation.menuType.weaponInspector)
            {
                weaponSelectMenu.upgradeWeapon(weaponSelectMenu.selectedWeapon.name);
            }
		    // Hides this button's parent object, closing the panel that holds Confirm; Cancel does
		    // the same without buying anything.
		    transform.parent.gameObject.SetActive(false);
		}
		if(name == "Cancel"){
			transform.parent.gameObject.SetActive(false);
		}
		if(name == "Handedness"){
			if(PlayerPrefs.GetInt("handedness")==0){
				// Flips the stored value between 0 and 1 and switches the sprite to match the new
				// choice.
				PlayerPrefs.SetInt("handedness",1);
				gameObject.GetComponent<UISprite>().spriteName="Handed_L";
			}else{
				PlayerPrefs.SetInt("handedness",0);
				gameObject.GetComponent<UISprite>().spriteName="Handed_R";
			}
		}
        if (name == "LevelSelect")
        {
            // Stores the selected character as the integer of its Characters value under
            // sessionPlayerType, which ConfirmMenu reads back. Any character not listed falls back
            // to Dozer.
            switch (menuLocation.selectedCharacter)
            {
                case MenuLocation.characterType.dozer:
                    PlayerPrefs.SetInt("sessionPlayerType", Convert.ToInt32(Characters.Dozer));
                    break;
                case MenuLocation.characterType.ultraCircuit:
                    PlayerPrefs.SetInt("sessionPlayerType", Convert.ToInt32(Characters.UltraCircuit));
                    break;
                case MenuLocation.characterType.tripleA:
                    PlayerPrefs.SetInt("sessionPlayerType", Convert.ToInt32(Characters.TripleA));
                    break;
                case MenuLocation.characterType.bolts:
                    PlayerPrefs.SetInt("sessionPlayerType", Convert.ToInt32(Characters.Bolts));
                    break;
                default: // default to dozer
                    PlayerPrefs.SetInt("sessionPlayerType", Convert.ToInt32(Characters.Dozer));
                    break;
            }


            menuLocation.selectedMenu = MenuLocation.menuType.levelSelect;
            levelSelectMenu.SetActive(true);

        }
		if(name == "ToBattle"){
            // The HUD is hidden before the Characters-Game camera move, and the scene change waits
            // 5.5 s so that the move can play.
            hud.SetActive(false);
            menuCamera.animation.CrossFade("Characters-Game");
            Invoke("startGame", 5.5F);
		}
        // Runs for every accepted click, even one with no matching name, so the HUD is refreshed
        // against selectedMenu each time.
        Invoke("updateHUD", zoomTime);
	}

	void updateHUD(){
		backHelpScript.updateHud();
	}

    private void resetClick()
    {
        canClick = true;
    }

    private void startGame() {
        Application.LoadLevel("LoadingScreen");
    }
}
