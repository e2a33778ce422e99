/*
 * Reactivates help_char every frame while this component runs, so disabling it elsewhere lasts at
 * most a frame.
 */
using UnityEngine;

public class HelpButtonScript : MonoBehaviour {
	
	public GameObject help_char;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		help_char.SetActive(true);
	}

}
