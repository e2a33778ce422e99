/*
 * Holds three public integers and a fourteen-slot int array set from outside; ouput logs the three
 * integers space-separated on one line.
 */
using UnityEngine;

public class HackMenu : MonoBehaviour {
	
	public int SM;
	public int BH;
	public int SS;
	
	public int[] MhackList = new int[14];

	// Use this for initialization
	void Start () {
		
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	public void ouput(){
		Debug.Log(SM.ToString()+" "+BH.ToString()+" "+SS.ToString());
	}
}
