/*
 * Pressing R at any time erases every saved PlayerPrefs key.
 */
using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour
{
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.R))
        {
            PlayerPrefs.DeleteAll();
        }
	}
}
