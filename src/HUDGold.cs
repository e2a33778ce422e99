using UnityEngine;

public class HUDGold : MonoBehaviour
{
    private UILabel textLabel;
	private Player playerScript;

    // Use this for initialization
    private void Start()
    {
        textLabel = gameObject.GetComponent<UILabel>();
		playerScript = Globals.dickBox.player.GetComponent<Player>();
    }

    // Update is called once per frame
    private void Update()
    {
		print("GOLD  " + playerScript.gold);
        textLabel.text = playerScript.gold.ToString();
    }
}
