/*
 * Sets the time scale back to 1 as soon as the object wakes, undoing any pause.
 */
using UnityEngine;

public class Unpause : MonoBehaviour {
    
    void Awake() {
        Time.timeScale = 1;
    }
}
