/*
 * Copies saved values onto NGUI labels every frame: the GameObject's own name picks which value
 * goes into its UILabel, so one component serves both the gold display and the four characters'
 * attack readouts.
 */
using UnityEngine;

public class FontManagerScript : MonoBehaviour {


	private int myGold = 0;
	private int attackD = 0;
	private int attackU = 0;
	private int attackT = 0;
	private int attackB = 0;


	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		// Keys are reread each frame, so a value saved elsewhere shows up without any event; an
		// unset key reads 0.
		attackD =  PlayerPrefs.GetInt("dozer_attackStrength");
		attackU =  PlayerPrefs.GetInt("ultraCircuit_attackStrength");
		attackT =  PlayerPrefs.GetInt("tripleA_attackStrength");
		attackB =  PlayerPrefs.GetInt("bolts_attackStrength");
		
		myGold = PlayerPrefs.GetInt("bankGold");


		if (gameObject.name == "Gold_TXTD"){
			gameObject.GetComponent<UILabel>().text = myGold.ToString ();
		}

		if (gameObject.name == "ATKD"){
			gameObject.GetComponent<UILabel>().text = attackD.ToString ();
		}
		if (gameObject.name == "ATKU"){
			gameObject.GetComponent<UILabel>().text = attackU.ToString ();
		}
		if (gameObject.name == "ATKT"){
			gameObject.GetComponent<UILabel>().text = attackT.ToString ();
		}
		if (gameObject.name == "ATKB"){
			gameObject.GetComponent<UILabel>().text = attackB.ToString ();
		}
	}
}
