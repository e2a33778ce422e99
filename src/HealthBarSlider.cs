/*
 * Fills a UISprite with the player's health fraction and eases the shown value toward the real
 * one. Each frame it reads currentHealth / maxHealth from the player's Health and lerps by
 * deltaTime * lerpSpeed.
 */
using UnityEngine;

public class HealthBarSlider : MonoBehaviour {

    private UISprite _sprite;
    public Health playerHealthScript;
    private float health;
    private float displayedHealth;
    public float lerpSpeed = 10f;


    void Awake()
    {
        _sprite = GetComponent<UISprite>();
        if (_sprite == null)
        {
            Debug.LogError("Couldnot find the sprite component");
            return;
        }
    }
    
	void Start () {
        playerHealthScript = Globals.dickBox.player.GetComponent<Health>(); 

        health = playerHealthScript.currentHealth / playerHealthScript.maxHealth;
        displayedHealth = health;
	}
	
	void Update () {
        health = playerHealthScript.currentHealth / playerHealthScript.maxHealth;

        Debug.Log("health   " + health);
        Debug.Log("display Health  " + displayedHealth);

        if (displayedHealth != health)
        {
            // With lerpSpeed 10 at 60 fps, each frame closes about a sixth of the gap; for
            // example, 1.0 moving toward 0.5 gives about 0.917.
            displayedHealth = Mathf.Lerp(displayedHealth, health, Time.deltaTime * lerpSpeed);
        }


        _sprite.fillAmount = displayedHealth;
	}
}
