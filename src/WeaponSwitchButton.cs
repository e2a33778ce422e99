/*
 * Swaps the player's weapons when the player taps near the bottom centre, presses Q or presses the
 * Y button, and animates the two weapon buttons to match. Each input calls SwitchWeapon. It sets
 * the animator's switch flag, records whether the secondary weapon becomes active, and starts a
 * cooldown. Update counts the cooldown down and eases the buttons toward the slot and scale that
 * record picks.
 */
using UnityEngine;

public class WeaponSwitchButton : MonoBehaviour{
	
	/// <summary>
	/// True when the last swap started from a weapon other than the secondary, so the secondary
	/// button takes the large primary slot.
	/// </summary>
	private bool weaponSwitched;
	private Vector2 center;

	public GameObject primaryWeaponButton;
	public GameObject secondaryWeaponButton;
	public GameObject primaryWeaponButtonPositionObject;
	public GameObject secondaryWeaponButtonPositionObject;
	public GameObject primaryWeaponIcon;
	public GameObject secondaryWeaponIcon;
	private float switchTimer;
	private float switchDelay = 0.5f;

	void Start(){
		// Taken once, so the tap zone keeps the screen size seen at start.
		center = new Vector2 (Screen.width / 2, Screen.height / 2);
	}

	private void SwitchWeapon(){
		// Presses within 0.5 s of the last accepted swap are ignored, because only Update lowers
		// switchTimer.
		if (switchTimer <= 0) {
			Globals.dickBox.player.GetComponent<Animator> ().SetBool ("switchingWeapon", true);
			weaponSwitched = Globals.dickBox.player.GetComponent<Player> ().weaponObject != Globals.dickBox.player.GetComponent<Player> ().secondaryWeapon;
			switchTimer = switchDelay;
		}
	}

	void Update () {
		if (switchTimer > 0) {
			switchTimer -= Time.deltaTime;
		}

		float moveSpeed = 8f;
		if (weaponSwitched) {
			// The factor deltaTime × 8 covers about 13% of the remaining gap per frame at 60 fps,
			// so the buttons slow as they arrive.
			primaryWeaponButton.transform.position = Vector3.Lerp (primaryWeaponButton.transform.position, secondaryWeaponButtonPositionObject.transform.position, Time.deltaTime * moveSpeed);
			secondaryWeaponButton.transform.position = Vector3.Lerp (secondaryWeaponButton.transform.position, primaryWeaponButtonPositionObject.transform.position, Time.deltaTime * moveSpeed);

			primaryWeaponButton.transform.localScale = Vector3.Lerp (primaryWeaponButton.transform.localScale, new Vector3(0.666f, 0.666f, 0.666f), Time.deltaTime * moveSpeed);
			secondaryWeaponButton.transform.localScale = Vector3.Lerp (secondaryWeaponButton.transform.localScale, Vector3.one, Time.deltaTime * moveSpeed);
		} else {
			primaryWeaponButton.transform.position = Vector3.Lerp (primaryWeaponButton.transform.position, primaryWeaponButtonPositionObject.transform.position, Time.deltaTime * moveSpeed);
			secondaryWeaponButton.transform.position = Vector3.Lerp (secondaryWeaponButton.transform.position, secondaryWeaponButtonPositionObject.transform.position, Time.deltaTime * moveSpeed);

			primaryWeaponButton.transform.localScale = Vector3.Lerp (primaryWeaponButton.transform.localScale, Vector3.one, Time.deltaTime * moveSpeed);
			secondaryWeaponButton.transform.localScale = Vector3.Lerp (secondaryWeaponButton.transform.localScale, new Vector3(0.666f, 0.666f, 0.666f), Time.deltaTime * moveSpeed);
		}


		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				// On a 1920×1080 screen the zone is x 806–1114, since integer division gives
				// 1080/7 = 154. It also covers y below 270.
				if (Input.GetTouch(i).position.x > center.x - (Screen.height / 7)) {
					if (Input.GetTouch(i).position.x < center.x + (Screen.height / 7)) {
						if (Input.GetTouch(i).position.y < Screen.height / 4) {
							SwitchWeapon();
						}
					}
				}
			}
		}

		if (Input.GetKeyDown (KeyCode.Q)) {
			SwitchWeapon ();
		}

		if (Input.GetButtonDown ("Y")) {
			SwitchWeapon ();
		}
	}}
