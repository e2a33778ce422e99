/*
 * Shows the player's remaining lives in this label every frame, once a delayed lookup of the
 * Player component has run.
 */
using UnityEngine;

public class LifeCounter : MonoBehaviour
{
    private UILabel lifeCounter;
    private Player playerScript;
    bool initialized = false;

    // Use this for initialization
    private void Start()
    {
        lifeCounter = gameObject.GetComponent<UILabel>();
        // Waits 0.1 s before looking up the player; until then, Update returns without touching
        // the label.
        Invoke("Initialize", 0.1f);
    }

    void Initialize()
    {
        playerScript = Globals.dickBox.player.GetComponent<Player>();
        initialized = true;   
    }

    // Update is called once per frame
    private void Update()
    {
        if (!initialized) return;

        lifeCounter.text = playerScript.lives.ToString();
    }
}
