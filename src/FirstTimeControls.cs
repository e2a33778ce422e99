/*
 * Holds only data for the first-time controls overlay: scene object references, an open flag,
 * oldTimeScale, and a screenState that starts at 1.
 */
using UnityEngine;

public class FirstTimeControls : MonoBehaviour
{
    public GameObject backgroundObject;
    public GameObject controlsImageObject1;
    public GameObject controlsImageObject2;
    public GameObject continueButton;
    private float oldTimeScale;
    public bool open;
    public GameObject HUDObject;
    public GameObject pauseScreen;
    public int screenState = 1;
}
