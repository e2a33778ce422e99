/*
 * On click, picks a character number from this object's name, stores it under sessionPlayerType
 * and cross-fades the assigned camera's StartGame animation.
 */
using UnityEngine;

public class ToBattleScript : MonoBehaviour {

	public GameObject my_camB;

	// Use this for initialization
	void Start () 
	{


	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnClick () 
	{
		// Exact names ToBattleU, D, B and T store 0, 1, 2 and 3, matching SimpleMainMenu's
		// numbers; any other name does nothing.
		if(this.name == "ToBattleU")
		{
			Debug.Log("battle works U");
			PlayerPrefs.SetInt("sessionPlayerType", 0);
			my_camB.animation.CrossFade("StartGame");
		}
		
		if(this.name == "ToBattleD")
		{
			Debug.Log("battle works D");
			PlayerPrefs.SetInt("sessionPlayerType", 1);
			my_camB.animation.CrossFade("StartGame");
		}
		
		if(this.name == "ToBattleB")
		{
			Debug.Log("battle works B");
			PlayerPrefs.SetInt("sessionPlayerType", 2);
			my_camB.animation.CrossFade("StartGame");
		}
		if(this.name == "ToBattleT")
		{
			Debug.Log("battle works T");
			PlayerPrefs.SetInt("sessionPlayerType", 3);
			my_camB.animation.CrossFade("StartGame");
		}

	}
	

}
