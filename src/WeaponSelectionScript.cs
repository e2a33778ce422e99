/*
 * Runs the weapon picker. The same component sits on every weapon model and on the EquipL, Primary
 * and Secondary buttons, and NGUI's click message reaches OnClick, which branches on the clicked
 * GameObject's name. A weapon tap sends every other weapon to its rest spot, moves this one to a
 * front spot, fills the name and tagline labels and stores the weapon's number under the
 * PlayerPrefs key selectedW. PlayerPrefs is the only state the instances share, so a weapon must
 * be tapped before Primary or Secondary copies selectedW into primaryWeapon or secondaryWeapon.
 * Each instance keeps its own toggle flags and its own copy of the positions, set up in Start.
 */
using UnityEngine;

public class WeaponSelectionScript : MonoBehaviour {
    /// <summary>
    /// Toggle state of each weapon, with 0 meaning at rest and 1 meaning brought forward. Each
    /// instance matches only one name, so it only ever changes one of these.
    /// </summary>
    private int catapult_forward;
    private int arm_forward;
    private int battleaxe_forward;
    private int flabbybass_forward;
    private int handcannon_forward;
    private int magicStick_forward;
    private int javelinbow_forward;
    private int longsword_forward;
    private int ballchain_forward;
    private int flag10;
    /// <summary>
    /// Front display spot in the parent's local space. weapon_pos2 is the same spot 0.22 lower on y
    /// and is used only by A.R.M and YeOldBallAndChain.
    /// </summary>
    private Vector3 weapon_pos;
    private Vector3 weapon_pos2;
    /// <summary>
    /// Rest spot of each weapon in local coordinates. A weapon is sent here when another weapon
    /// comes forward, when it is tapped a second time, and after Primary or Secondary is chosen.
    /// </summary>
    private Vector3 magicStick_pos;
    private Vector3 arm_pos;
    private Vector3 battleaxe_pos;
    private Vector3 catapult_pos;
    private Vector3 flabbybass_pos;
    private Vector3 handcannon_pos;
    private Vector3 javelinbow_pos;
    private Vector3 longsword_pos;
    private Vector3 ballchain_pos;
    /// <summary>
    /// Equip panel, shown by EquipL and hidden again by Primary and Secondary.
    /// </summary>
    public GameObject weapon_equip;
    public GameObject magicstick;
    public GameObject arm;
    public GameObject battleaxe;
    public GameObject catapult;
    public GameObject flabbybass;
    public GameObject handcannon;
    public GameObject javelinbow;
    public GameObject longsword;
    public GameObject ballchain;
    /// <summary>
    /// weaponMenu and heading must each carry a UILabel, because OnClick fetches it with
    /// GetComponent and writes the weapon name and the tagline into it. fullMenu is switched on by
    /// every forward tap.
    /// </summary>
    public GameObject weaponMenu;
    public GameObject heading;
    public GameObject fullMenu;
    public GameObject blackscreen;
    private int weapon_primary;
    private int weapon_secondary;
    private Weapons weapon_selected;

    /// <summary>
    /// Unity calls this once before the first Update. All flags start at 0, so the first tap on any
    /// weapon takes its forward branch.
    /// </summary>
    void Start () {
        catapult_forward = 0;
        arm_forward = 0;
        battleaxe_forward = 0;
        flabbybass_forward = 0;
        handcannon_forward = 0;
        magicStick_forward = 0;
        javelinbow_forward = 0;
        longsword_forward = 0;
        ballchain_forward = 0;
        flag10 = 0;
        // weapon_pos and weapon_pos2 share x and z and differ only in y, so both front spots sit
        // at the same depth.
        weapon_pos = new Vector3(-0.13f, 0.0f, -2.13f);
        weapon_pos2 = new Vector3(-0.13f, -0.22f, -2.13f);
        magicStick_pos = new Vector3(-0.31f, -0.25f, -1.37f);
        arm_pos = new Vector3(-0.38f, 0.49f, -0.7f);
        battleaxe_pos = new Vector3(0.22f, 0.22f, 0.0f);
        catapult_pos = new Vector3(0.079f, -0.18f, -0.1f);
        flabbybass_pos = new Vector3(0.73f, 0.4f, -0.66f);
        handcannon_pos = new Vector3(-0.05628869f, -0.34f, -0.8995498f);
        javelinbow_pos = new Vector3(0.4178547f, -0.3186111f, 0.0f);
        longsword_pos = new Vector3(0.5905686f, -0.04167635f, 0.0f);
        ballchain_pos = new Vector3(-0.15f, -0.08f, 0.0f);
    }

    /// <summary>
    /// Empty, because all behaviour runs through OnClick.
    /// </summary>
    void Update () {
    }

    /// <summary>
    /// NGUI calls this on the object that was clicked. name is that GameObject's name, so exactly
    /// one branch runs for a given instance, and an object with any other name does nothing.
    /// </summary>
    void OnClick() {
        if (name == "CatapultJr") {
            // A tap while it is not in front: the other eight weapons are put back at rest before
            // this one moves forward, so whichever weapon was in front before is pushed back.
            if (catapult_forward == 0 || transform.localPosition != weapon_pos) {
                catapult_forward = 1;
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = " CatapultJr";
                heading.GetComponent<UILabel>().text = "A manly man’s weapon despite its petite size";
                fullMenu.SetActive(true);
                weaponMenu.SetActive(true);
                // Stores the catapult's number, 4. The numbers are BallAndChain 0, BattleAxe 1,
                // FlabbyBass 2, HandCannon 3, CatapultJr 4, LongSword 5, MagicStick 6, JavelinBow
                // 7 and A.R.M 8, and Primary or Secondary copies whichever one was written last.
                PlayerPrefs.SetInt("selectedW", 4);
            }
            else if (catapult_forward == 1) {
                // Second tap: only this weapon returns to its rest spot. The labels, fullMenu and
                // selectedW keep the values from the first tap, so Primary or Secondary would
                // still equip it.
                catapult_forward = 0;
                transform.localPosition = catapult_pos;
            }
        }
        if (name == "A.R.M") {
            if (arm_forward == 0 || transform.localPosition != weapon_pos2) {
                arm_forward = 1;
                magicstick.transform.localPosition = magicStick_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                // A.R.M comes forward at the lower spot weapon_pos2 rather than weapon_pos.
                transform.localPosition = weapon_pos2;
                weaponMenu.GetComponent<UILabel>().text = "A.R.M       ";
                heading.GetComponent<UILabel>().text = "A.R.M.ed and dangerous. Ha, get it?";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 8);
            }
            else if (arm_forward == 1) {
                arm_forward = 0;
                transform.localPosition = arm_pos;
            }
        }
        if (name == "BattleAxe") {
            if (battleaxe_forward == 0 || transform.localPosition != weapon_pos) {
                battleaxe_forward = 1;
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "BattleAxe";
                heading.GetComponent<UILabel>().text = "It chops! It dices! It slices! Not really, it's dull just like you";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 1);
            }
            else if (battleaxe_forward == 1) {
                battleaxe_forward = 0;
                transform.localPosition = battleaxe_pos;
            }
        }
        if (name == "FlabbyBass") {
            if (flabbybass_forward == 0 || transform.localPosition != weapon_pos) {
                // Here the flag is set after the other weapons are moved, unlike in CatapultJr.
                // Nothing in between reads it, so the order has no effect.
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                flabbybass_forward = 1;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "FlabbyBass";
                heading.GetComponent<UILabel>().text = "Just for the halibut                     ";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 2);
            }
            else if (flabbybass_forward == 1) {
                flabbybass_forward = 0;
                transform.localPosition = flabbybass_pos;
            }
        }
        if (name == "HandCannon") {
            if (handcannon_forward == 0 || transform.localPosition != weapon_pos) {
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                handcannon_forward = 1;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "HandCannon";
                heading.GetComponent<UILabel>().text = "Light fuse, run away!";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 3);
            }
            else if (handcannon_forward == 1) {
                handcannon_forward = 0;
                transform.localPosition = handcannon_pos;
            }
        }
        if (name == "MagicStick") {
            if (magicStick_forward == 0 || transform.localPosition != weapon_pos) {
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                magicStick_forward = 1;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "MagicStick";
                heading.GetComponent<UILabel>().text = "Get your fairy on!                               ";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 6);
            }
            else if (magicStick_forward == 1) {
                magicStick_forward = 0;
                transform.localPosition = magicStick_pos;
            }
        }
        if (name == "JavelinBow") {
            if (javelinbow_forward == 0 || transform.localPosition != weapon_pos) {
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                longsword.transform.localPosition = longsword_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                javelinbow_forward = 1;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "JavelinBow";
                heading.GetComponent<UILabel>().text = "The crossbow of your dreams equipped with massive extra pointy javelins";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 7);
            }
            else if (javelinbow_forward == 1) {
                javelinbow_forward = 0;
                transform.localPosition = javelinbow_pos;
            }
        }
        if (name == "LongSword") {
            if (longsword_forward == 0 || transform.localPosition != weapon_pos) {
                longsword_forward = 1;
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                ballchain.transform.localPosition = ballchain_pos;
                catapult.transform.localPosition = catapult_pos;
                transform.localPosition = weapon_pos;
                weaponMenu.GetComponent<UILabel>().text = "LongSword";
                heading.GetComponent<UILabel>().text = "Time to get stabby!      ";
                fullMenu.SetActive(true);
                PlayerPrefs.SetInt("selectedW", 5);
            }
            else if (longsword_forward == 1) {
                longsword_forward = 0;
                transform.localPosition = longsword_pos;
            }
        }
        if (name == "YeOldBallAndChain") {
            if (ballchain_forward == 0 || transform.localPosition != weapon_pos2) {
                magicstick.transform.localPosition = magicStick_pos;
                arm.transform.localPosition = arm_pos;
                battleaxe.transform.localPosition = battleaxe_pos;
                flabbybass.transform.localPosition = flabbybass_pos;
                handcannon.transform.localPosition = handcannon_pos;
                javelinbow.transform.localPosition = javelinbow_pos;
                longsword.transform.localPosition = longsword_pos;
                catapult.transform.localPosition = catapult_pos;
                ballchain_forward = 1;
                // The ball and chain also uses the lower front spot weapon_pos2.
                transform.localPosition = weapon_pos2;
                weaponMenu.GetComponent<UILabel>().text = "YeOldBallandChain";
                heading.GetComponent<UILabel>().text = "Don't let her hold you back! Grab a hold and start swinging!";
                fullMenu.SetActive(true);
                // Number 0 is also what PlayerPrefs.GetInt returns when selectedW was never
                // written. Equipping before any weapon tap therefore stores the same value as
                // choosing the ball and chain.
                PlayerPrefs.SetInt("selectedW", 0);
            }
            else if (ballchain_forward == 1) {
                ballchain_forward = 0;
                transform.localPosition = ballchain_pos;
            }
        }
        // Opens the equip panel. The log line shows which weapon number Primary or Secondary would
        // store.
        if (name == "EquipL") {
            weapon_equip.SetActive(true);
            Debug.Log(PlayerPrefs.GetInt("selectedW"));
        }
        if (name == "Primary") {
            Debug.Log(PlayerPrefs.GetInt("selectedW") + "primary weapon");
            // Copies the last tapped weapon's number. For example, tapping BattleAxe writes
            // selectedW 1, and Primary then stores primaryWeapon 1.
            PlayerPrefs.SetInt("primaryWeapon", PlayerPrefs.GetInt("selectedW"));
            // Closes the equip panel and sends all nine weapons to rest, including whichever one
            // was in front.
            weapon_equip.SetActive(false);
            magicstick.transform.localPosition = magicStick_pos;
            arm.transform.localPosition = arm_pos;
            battleaxe.transform.localPosition = battleaxe_pos;
            flabbybass.transform.localPosition = flabbybass_pos;
            handcannon.transform.localPosition = handcannon_pos;
            javelinbow.transform.localPosition = javelinbow_pos;
            longsword.transform.localPosition = longsword_pos;
            ballchain.transform.localPosition = ballchain_pos;
            catapult.transform.localPosition = catapult_pos;
        }
        if (name == "Secondary") {
            Debug.Log(PlayerPrefs.GetInt("selectedW") + "secondary weapon");
            // Same steps as Primary but writes secondaryWeapon. Both keys can hold the same
            // number, because nothing compares them.
            PlayerPrefs.SetInt("secondaryWeapon", PlayerPrefs.GetInt("selectedW"));
            weapon_equip.SetActive(false);
            magicstick.transform.localPosition = magicStick_pos;
            arm.transform.localPosition = arm_pos;
            battleaxe.transform.localPosition = battleaxe_pos;
            flabbybass.transform.localPosition = flabbybass_pos;
            handcannon.transform.localPosition = handcannon_pos;
            javelinbow.transform.localPosition = javelinbow_pos;
            longsword.transform.localPosition = longsword_pos;
            ballchain.transform.localPosition = ballchain_pos;
            catapult.transform.localPosition = catapult_pos;
        }
    }
}
