/*
 * Two seconds after Start, loads the MainMenuRedux02 scene in place of this one.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    void Start()
    {
        
        Invoke("SwitchScene", 2f);
    }

    void SwitchScene()
    {
        Application.LoadLevel("MainMenuRedux02");
    }
}
