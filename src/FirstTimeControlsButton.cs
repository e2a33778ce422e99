/*
 * Lets the A or Start controller buttons trigger the same OnClick handler that a UI click reaches.
 */
using UnityEngine;

public class FirstTimeControlsButton : MonoBehaviour
{
    public GameObject firstTimeControlsManager;

    private void Update()
    {
        if (Input.GetButtonDown("A") || Input.GetButtonDown("Start"))
        {
            OnClick();
        }
    }

    private void OnClick()
    {
    }
}
