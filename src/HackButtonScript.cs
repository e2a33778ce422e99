/*
 * Toggles one gameplay modifier per button. On click it plays a menu sound, then uses the button's
 * own GameObject name to pick which PlayerPrefs flag to flip. The on/off state is read from the
 * sprite name ("Hacks_Off" or "Hacks_On"), not from PlayerPrefs, so the sprite and the flag must
 * stay in step. Switching a modifier on dims and disables the buttons it conflicts with by halving
 * their label and sprite alpha and turning off their collider; switching it off doubles the alpha
 * back and re-enables them. Start clears every flag, so all modifiers read as off whenever a
 * button starts.
 */
using UnityEngine;
using System.Collections.Generic; 

public class HackButtonScript : MonoBehaviour {


	/// <summary>
	/// The sound passed to soundManager.playSound on each click.
	/// </summary>
	public menuSound sound;
    public MenuSoundManager soundManager;

	/// <summary>
	/// Other hack buttons; the ones that conflict with this button's modifier are dimmed and
	/// disabled, or restored, in toggleHack.
	/// </summary>
	public GameObject beerMode;
	public GameObject buffedEne;
	public GameObject ghostMode;
	public GameObject instadeath;
	public GameObject noHUD;
	public GameObject superSpeed;
	public GameObject singleMob;
	public GameObject bigHead;
	public GameObject superSlow;
	public GameObject renderEff;
	public GameObject catMode;
	public GameObject gulMode;
	public GameObject abramsMode;


	private int[] hackList;

	/// <summary>
	/// Multiplied into the button's scale when switched on and divided out when switched off, so an
	/// on/off pair restores the size, e.g. 1 grows to 1.75 and then returns to 1.
	/// </summary>
	float scaleOn = 1.75f;

	private static  Dictionary<string, int> fm;




	// Use this for initialization
	void Start () {
		// PlayerPrefs persists between runs, so these resets make every modifier start off in this
		// scene no matter what was chosen before.
		PlayerPrefs.SetInt("BuffedEnemies", 0);
		PlayerPrefs.SetInt( "BeerGoggles", 0);
		PlayerPrefs.SetInt("GhostMode", 0);
		PlayerPrefs.SetInt("Instadeath", 0);
		PlayerPrefs.SetInt("noHUD", 0);
		PlayerPrefs.SetInt("SuperSpeed", 0);
		PlayerPrefs.SetInt("SingleMob", 0);
		PlayerPrefs.SetInt("BigHead", 0);
		PlayerPrefs.SetInt("SuperSlow", 0);
		PlayerPrefs.SetInt("RenderEffects", 0);
		PlayerPrefs.SetInt("CatMode", 0);
		PlayerPrefs.SetInt("GulliverMode", 0);
		PlayerPrefs.SetInt("AbremsMode", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI calls this on click; the sound plays first, then the toggle.
	/// </summary>
	void OnClick() {
        soundManager.playSound(sound);
		toggleHack();
	}

	// Big Head, Cat Mode and Gulliver each block Ghost Mode; it is free only when none is on.
	bool ghostModeUnblocked() {
		// Each flag is 0 or 1, so the sum counts active blockers, e.g. BigHead 1, CatMode 0 and
		// GulliverMode 0 give 1, which keeps Ghost Mode locked.
		return PlayerPrefs.GetInt("BigHead") + PlayerPrefs.GetInt("CatMode") + PlayerPrefs.GetInt("GulliverMode") == 0;
	}

	/// <summary>
	/// Each case is matched to a button by its exact GameObject name. A button whose name matches
	/// no case only plays its sound when clicked.
	/// </summary>
	void toggleHack() {


		switch (gameObject.name) {
		case "OffBE":

			// The sprite name holds the state: "Hacks_Off" turns the modifier on, and any other
			// sprite name is treated as on and turns it off.
			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("BuffedEnemies", 1);

				// Buffed Enemies and Instadeath exclude each other. Halving alpha dims the
				// Instadeath button, and disabling its collider stops it from receiving clicks.
				instadeath.GetComponent<UILabel>().alpha = instadeath.GetComponent<UILabel>().alpha * .5f;
				instadeath.GetComponentInChildren<UISprite>().alpha = instadeath.GetComponentInChildren<UISprite>().alpha* .5f;
				instadeath.GetComponentInChildren<BoxCollider>().enabled = false;
			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("BuffedEnemies", 0);

				// Doubling undoes the halving above, e.g. 1 to 0.5 and back to 1. The alphas only
				// return to their start values if every halving is matched by exactly one
				// doubling.
				instadeath.GetComponent<UILabel>().alpha = instadeath.GetComponent<UILabel>().alpha * 2;
				instadeath.GetComponentInChildren<UISprite>().alpha = instadeath.GetComponentInChildren<UISprite>().alpha* 2;
				instadeath.GetComponentInChildren<BoxCollider>().enabled = true;

			}

			break;
		// Beer Goggles blocks no other button, so only its own sprite, scale and flag change.
		case "OffBG":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("BeerGoggles", 1);

			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("BeerGoggles", 0);

			}

			break;
		// While Ghost Mode is on it blocks Big Head, Cat Mode and Gulliver. It can only be
		// switched on while all three are off, because each of them disables Ghost Mode's
		// collider.
		case "OffGhM":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("GhostMode", 1);


				bigHead.GetComponent<UILabel>().alpha = bigHead.GetComponent<UILabel>().alpha * .5f;
				bigHead.GetComponentInChildren<UISprite>().alpha = bigHead.GetComponentInChildren<UISprite>().alpha* .5f;
				bigHead.GetComponentInChildren<BoxCollider>().enabled = false;

				catMode.GetComponent<UILabel>().alpha = catMode.GetComponent<UILabel>().alpha * .5f;
				catMode.GetComponentInChildren<UISprite>().alpha = catMode.GetComponentInChildren<UISprite>().alpha* .5f;
				catMode.GetComponentInChildren<BoxCollider>().enabled = false;

				gulMode.GetComponent<UILabel>().alpha = gulMode.GetComponent<UILabel>().alpha * .5f;
				gulMode.GetComponentInChildren<UISprite>().alpha = gulMode.GetComponentInChildren<UISprite>().alpha* .5f;
				gulMode.GetComponentInChildren<BoxCollider>().enabled = false;
				}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("GhostMode", 0);


				// These three are re-enabled with true: while Ghost Mode was on none of them could
				// be switched on, so nothing else can still be blocking them.
				bigHead.GetComponent<UILabel>().alpha = bigHead.GetComponent<UILabel>().alpha * 2;
				bigHead.GetComponentInChildren<UISprite>().alpha = bigHead.GetComponentInChildren<UISprite>().alpha* 2;
				bigHead.GetComponentInChildren<BoxCollider>().enabled = true;

				catMode.GetComponent<UILabel>().alpha = catMode.GetComponent<UILabel>().alpha * 2;
				catMode.GetComponentInChildren<UISprite>().alpha = catMode.GetComponentInChildren<UISprite>().alpha * 2;
				catMode.GetComponentInChildren<BoxCollider>().enabled = true;

				gulMode.GetComponent<UILabel>().alpha = gulMode.GetComponent<UILabel>().alpha * 2;
				gulMode.GetComponentInChildren<UISprite>().alpha = gulMode.GetComponentInChildren<UISprite>().alpha * 2;
				gulMode.GetComponentInChildren<BoxCollider>().enabled = true;


			}

			break;
		// Mirrors the Buffed Enemies case: while Instadeath is on, the Buffed Enemies button is
		// dimmed and unclickable.
		case "OffId":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("Instadeath", 1);

				buffedEne.GetComponent<UILabel>().alpha = buffedEne.GetComponent<UILabel>().alpha * .5f;
				buffedEne.GetComponentInChildren<UISprite>().alpha = buffedEne.GetComponentInChildren<UISprite>().alpha* .5f;
				buffedEne.GetComponentInChildren<BoxCollider>().enabled = false;
				}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("Instadeath", 0);

				buffedEne.GetComponent<UILabel>().alpha = buffedEne.GetComponent<UILabel>().alpha * 2;
				buffedEne.GetComponentInChildren<UISprite>().alpha = buffedEne.GetComponentInChildren<UISprite>().alpha * 2;
				buffedEne.GetComponentInChildren<BoxCollider>().enabled = true;

			}

			break;
		// No HUD blocks no other button.
		case "OffnH":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("noHUD", 1);

			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("noHUD", 0);

			}

			break;
		// Super Speed and Super Slow block each other, the same way as the Super Slow case below.
		case "OffSSp":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("SuperSpeed", 1);

				superSlow.GetComponent<UILabel>().alpha = superSlow.GetComponent<UILabel>().alpha * .5f;
				superSlow.GetComponentInChildren<UISprite>().alpha = superSlow.GetComponentInChildren<UISprite>().alpha* .5f;
				superSlow.GetComponentInChildren<BoxCollider>().enabled = false;
				}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("SuperSpeed", 0);

				superSlow.GetComponent<UILabel>().alpha = superSlow.GetComponent<UILabel>().alpha * 2;
				superSlow.GetComponentInChildren<UISprite>().alpha = superSlow.GetComponentInChildren<UISprite>().alpha * 2;
				superSlow.GetComponentInChildren<BoxCollider>().enabled = true;

			}

			break;
		// Single Mob blocks no other button.
		case "OffSM":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("SingleMob", 1);

			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("SingleMob", 0);

			}

			break;
		// Big Head blocks Gulliver and Ghost Mode.
		case "OffBH":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("BigHead", 1);
			
					gulMode.GetComponent<UILabel>().alpha = gulMode.GetComponent<UILabel>().alpha * .5f;
					gulMode.GetComponentInChildren<UISprite>().alpha = gulMode.GetComponentInChildren<UISprite>().alpha* .5f;
					gulMode.GetComponentInChildren<BoxCollider>().enabled = false;

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * .5f;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha* .5f;
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = false;
			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("BigHead", 0);

				// Gulliver is re-enabled with true because Ghost Mode, its only other blocker,
				// could not be on while Big Head was.
				gulMode.GetComponent<UILabel>().alpha = gulMode.GetComponent<UILabel>().alpha * 2;
				gulMode.GetComponentInChildren<UISprite>().alpha = gulMode.GetComponentInChildren<UISprite>().alpha * 2;
				gulMode.GetComponentInChildren<BoxCollider>().enabled = true;

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * 2;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha * 2;
				// Ghost Mode may still be blocked by Cat Mode or Gulliver, so its collider follows
				// ghostModeUnblocked. The BigHead flag is set to 0 above first; checked earlier,
				// it would still read 1 and keep Ghost Mode locked.
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = ghostModeUnblocked();

			}

			break;
		case "OffSS":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("SuperSlow", 1);

				superSpeed.GetComponent<UILabel>().alpha = superSpeed.GetComponent<UILabel>().alpha * .5f;
				superSpeed.GetComponentInChildren<UISprite>().alpha = superSpeed.GetComponentInChildren<UISprite>().alpha* .5f;
				superSpeed.GetComponentInChildren<BoxCollider>().enabled = false;
				}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("SuperSlow", 0);

				superSpeed.GetComponent<UILabel>().alpha = superSpeed.GetComponent<UILabel>().alpha * 2;
				superSpeed.GetComponentInChildren<UISprite>().alpha = superSpeed.GetComponentInChildren<UISprite>().alpha * 2;
				superSpeed.GetComponentInChildren<BoxCollider>().enabled = true;

			}

			break;
		// Render Effects blocks no other button.
		case "OffRE":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("RenderEffects", 1);

			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("RenderEffects", 0);

			}

			break;
		// Cat Mode blocks only Ghost Mode, so it can be on together with Big Head or Gulliver.
		// That is why Ghost Mode cannot simply be re-enabled with true when Cat Mode turns off.
		case "OffCM":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("CatMode", 1);

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * .5f;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha* .5f;
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = false;
			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("CatMode", 0);

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * 2;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha * 2;
				// Reads CatMode after it was set to 0 above, so Ghost Mode unlocks only if Big
				// Head and Gulliver are also off.
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = ghostModeUnblocked();

			}

			break;
		// Gulliver blocks Ghost Mode and Big Head. Unlike the other cases, this button's scale is
		// left unchanged, so only its sprite shows the state.
		case "OffGM":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				
				PlayerPrefs.SetInt("GulliverMode", 1);

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * .5f;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha* .5f;
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = false;

				bigHead.GetComponent<UILabel>().alpha = bigHead.GetComponent<UILabel>().alpha * .5f;
				bigHead.GetComponentInChildren<UISprite>().alpha = bigHead.GetComponentInChildren<UISprite>().alpha* .5f;
				bigHead.GetComponentInChildren<BoxCollider>().enabled = false;
			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				
				PlayerPrefs.SetInt("GulliverMode", 0);

				ghostMode.GetComponent<UILabel>().alpha = ghostMode.GetComponent<UILabel>().alpha * 2;
				ghostMode.GetComponentInChildren<UISprite>().alpha = ghostMode.GetComponentInChildren<UISprite>().alpha * 2;
				// The same ordering as the Cat Mode case: GulliverMode is already 0 when
				// ghostModeUnblocked reads it.
				ghostMode.GetComponentInChildren<BoxCollider>().enabled = ghostModeUnblocked();

				bigHead.GetComponent<UILabel>().alpha = bigHead.GetComponent<UILabel>().alpha * 2;
				bigHead.GetComponentInChildren<UISprite>().alpha = bigHead.GetComponentInChildren<UISprite>().alpha * 2;
				// Big Head is re-enabled with true since Ghost Mode, its other blocker, could not
				// be on while Gulliver was.
				bigHead.GetComponentInChildren<BoxCollider>().enabled = true;

			}

			break;
		// Abrams mode blocks no other button.
		case "OffAM":

			if(this.gameObject.GetComponent<UISprite>().spriteName == "Hacks_Off") {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_On";
				gameObject.transform.localScale = gameObject.transform.localScale * scaleOn;
				PlayerPrefs.SetInt("AbremsMode", 1);

			}
			else {
				this.gameObject.GetComponent<UISprite>().spriteName = "Hacks_Off";
				gameObject.transform.localScale = gameObject.transform.localScale/scaleOn;
				PlayerPrefs.SetInt("AbremsMode", 0);

			}

			break;

		}
	}

}
