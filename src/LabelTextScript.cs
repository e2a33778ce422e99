/*
 * Writes the player's gold or lives into this object's UILabel every frame. The object's own name
 * decides which: "GoldLabel" shows gold and "HeartLabel" shows lives. Any other name leaves the
 * label unchanged.
 */
using UnityEngine;

public class LabelTextScript : MonoBehaviour {
    private UISlider _slider;
    private float _maxwidth;
    private UILabel _label;

    public GameObject playerObject;

    private string gold_pts;
    private string lives_pts;
    private int points;
    private int lives;

    void Awake()
    {
        _label = GetComponent<UILabel>();
        if (_label == null) {
            Debug.LogError("Couldnot find the label component");
            return;
        }
    }

	// Use this for initialization
	void Start () {
        playerObject = Globals.dickBox.player;
	}
	
	// Update is called once per frame
	void Update () {
        points = playerObject.GetComponent<Player>().gold;
        lives = playerObject.GetComponent<Player>().lives;
        // D7 pads to seven digits, so 450 gold reads "0000450G", and 3 lives read "X 3".
        gold_pts = points.ToString("D7") + "G";
        lives_pts = "X " + lives.ToString();

        if(gameObject.name == "GoldLabel"){
            UpdateDisplay(gold_pts);
        }

        if (gameObject.name == "HeartLabel"){
            UpdateDisplay(lives_pts);
        }


	}

    void UpdateDisplay (string t)
    {
        _label.text = t;
    }
}
