/*
 * Logs button clicks and records the Game Center connection state on the assigned object's
 * DataManager. OnGameCenterInit sets loggedInGameCenter to true, and OnGameCenterExit sets it to
 * false.
 */
using UnityEngine;

public class LoginButton : MonoBehaviour {
    public GameObject dataManagerObject;

    DataManager dataManager;
    // Use this for initialization
    void Start () {

	}
	
	void OnClick()
	{
		Debug.Log ("login clicked");
	}
    

    void OnGameCenterInit()
    {
        Debug.Log("Game center initialized");
        dataManagerObject.GetComponent<DataManager>().loggedInGameCenter = true;
    }

    void OnGameCenterExit()
    {
        Debug.Log("Not connected to game center");

        dataManagerObject.GetComponent<DataManager>().loggedInGameCenter = false;


    }

}
