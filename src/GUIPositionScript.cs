/*
 * Pins one HUD object, picked by its name, to a fixed local position computed from the screen size
 * at Start. Each frame the assigned object's name is matched against six known names, and its
 * local position is overwritten with the matching offset. An unknown name leaves it untouched.
 */
using UnityEngine;

public class GUIPositionScript : MonoBehaviour {

    public GameObject myGUIObject;
    private Vector3 gold_pos;
    private Vector3 life_pos;
    private Vector3 weapon_pos;
    private Vector3 health_pos;
    private Vector3 overclock_pos;
    private Vector3 pause_pos;

    // Use this for initialization
    void Start () {
        // Offsets are fractions of the screen size. On an 800x600 screen, gold sits at (-360,
        // 165), lives at (-360, 210), the weapon at (0, -210), health at (0, 270), overclock at
        // (-380, 0) and the pause button at (372, 270).
        float x = Screen.width * 0.45f;
        float y = Screen.height * 0.275f;
        gold_pos = new Vector3 (-x, y, 0);
        float y2 = Screen.height * 0.35f;
        life_pos = new Vector3 (-x, y2, 0);
        float y3 = Screen.height * 0.45f;
        weapon_pos = new Vector3(0,-y2,0);
        health_pos = new Vector3 (0,y3, 0);
        float x2 = Screen.width * 0.475f;
        overclock_pos = new Vector3 (-x2, 0, 0);
        float x3 = Screen.width * 0.465f;
        float y4 = Screen.height * 0.45f;
        pause_pos = new Vector3 (x3, y4, 0);
    }
    
    // Update is called once per frame
    void Update () {
        if (myGUIObject.name == "Gold"){
            myGUIObject.transform.localPosition = gold_pos;
        }

        if (myGUIObject.name == "LifeCounter"){
            myGUIObject.transform.localPosition = life_pos;
        }

        if (myGUIObject.name == "ActiveWeapon"){
            myGUIObject.transform.localPosition = weapon_pos;
        }

        if (myGUIObject.name == "Health"){
            myGUIObject.transform.localPosition = health_pos;
        }

        if (myGUIObject.name == "OverClock"){
            myGUIObject.transform.localPosition = overclock_pos;
        }

        if (myGUIObject.name == "PauseButton"){
            myGUIObject.transform.localPosition = pause_pos;
        }
    }
}
